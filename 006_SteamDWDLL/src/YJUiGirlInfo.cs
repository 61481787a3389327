/*
 * Shows the role's favor value: Init sets the text to 0/0, and UpdateUi replaces it with the favor
 * number alone, without the slash.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class YJUiGirlInfo : MonoBehaviour
{
    public RawImage icon;
    public Button iconBtn;
    public Text favorText;

    public void Init()
    {
        iconBtn.onClick.AddListener(IconBtnClick);
        favorText.text = "0/0";
    }

    public void Run(float _time)
    {
    }

    public void Clear()
    {
    }

    public void UpdateUi()
    {
        favorText.text = MyGirl.sceneMgr.yj.data.role.favor.ToString();
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    #region

    void IconBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
    }

    #endregion
}
