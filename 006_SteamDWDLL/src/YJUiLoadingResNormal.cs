/*
 * Progress panel for resource downloads. Open loads the loading background texture at its native
 * size, and SetProgress writes a fraction to both the percentage label and the bar fill. Init and
 * Clear reset both to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiLoadingResNormal : MonoBehaviour
{
    #region ui

    public RawImage bgImg = null;
    public Text progressText = null;
    public Image progressBarBg = null;
    public Image progressBar = null;

    #endregion

    #region Init

    public void Init()
    {
        progressText.text = "正在下载：0%";
        progressBar.fillAmount = 0;

        Close();
    }

    #endregion

    #region public Fun

    public void Clear()
    {
        progressText.text = "正在下载：0%";
        progressBar.fillAmount = 0;
    }

    public void UpdateUi()
    {

    }

    public void Open()
    {
        bgImg.texture = MyGirl.sceneMgr.yj.resources.GetLoadingResBg();
        bgImg.SetNativeSize();

        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    public void SetProgress(float _progress)
    {
        // The percentage text is cut to five characters: 0.123456 becomes 12.3456 and shows 12.34,
        // while 1 shows 100.
        string _str = (_progress * 100).ToString();
        if (_str.Length > 5)
        {
            _str = _str.Substring(0,5);
        }
        progressText.text = "正在下载：" + _str + "%";
        progressBar.fillAmount = _progress;
    }

    public bool IsOpen()
    {
        return this.gameObject.activeSelf;
    }

    #endregion
}
