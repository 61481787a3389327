/*
 * Confirm dialog for buying one memory video. Show stores the video ID and the text, OK sends the
 * purchase command with that ID, and both buttons play a sound and hide the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGalleryBuyPage : MonoBehaviour
{
    public Button okBtn;
    public Button cancelBtn;
    public Text tipText;

    /// <summary>
    /// Set by Show. It is read by OkBtnClick, so Show must be called before OK is pressed.
    /// </summary>
    private int momeryID;

    public void Init()
    {
        tipText.text = string.Empty;

        okBtn.onClick.AddListener(OkBtnClick);
        cancelBtn.onClick.AddListener(CancelBtnClick);

        Hide();
    }

    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // 購買回憶影片
        MyGirl.commandMgr.ykq.BuyMomeryVideo(momeryID);

        // The dialog hides right away without waiting for any reply.
        Hide();
    }
    private void CancelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Hide();
    }

    public void Show(int _ID, string _tip)
    {
        momeryID = _ID;
        tipText.text = _tip;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
