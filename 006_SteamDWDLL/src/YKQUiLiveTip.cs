/*
 * Fills the live-stream tip popup: it shows the live description and, only while live, a go button
 * that opens the stream's address.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiLiveTip : MonoBehaviour
{
    public Text tipText;

    public Image goImg;
    public Button closeBtn;
    public Button goBtn;

    public void Init()
    {
        tipText.text = MyGirl.sceneMgr.ykq.data.live.GetDesc();

        // When not live, a static image takes the go button's place.
        if (MyGirl.sceneMgr.ykq.data.live.IsLiving())
        {
            goImg.gameObject.SetActive(false);
            goBtn.gameObject.SetActive(true);
        }
        else
        {
            goImg.gameObject.SetActive(true);
            goBtn.gameObject.SetActive(false);
        }

        closeBtn.onClick.AddListener(CloseBtnClick);
        goBtn.onClick.AddListener(GoBtnClick);
    }

    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.live.CloseTip();
    }
    void GoBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The command is sent first, and an empty or null address skips opening the URL.
        MyGirl.commandMgr.ykq.LiveBtnClick();
        string str = MyGirl.sceneMgr.ykq.data.live.GetUrl();
        if (!string.IsNullOrEmpty(str))
        {
            Application.OpenURL(str);
        }
    }
}
