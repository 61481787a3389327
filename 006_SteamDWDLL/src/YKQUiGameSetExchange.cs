/*
 * Redeem-code dialog. Init sets the input placeholder text and hides the panel. The exchange
 * button opens a wait mask and sends the typed text through PlayerKey. ExchangeComplete or
 * ExchangeFail then clears the mask: on success the dialog closes; on failure the fields reset and
 * the error display is left to errorTip.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGameSetExchange : MonoBehaviour {
    public Text titleText;
    public Text tipText;
    public InputField input;
    public Button closeBtn;
    public Button exchengeBtn;

    public void Init()
    {
        titleText.text = string.Empty;
        tipText.text = string.Empty;
        Text inputText = input.placeholder.GetComponent<Text>();
        if (inputText != null)
        {
            inputText.text = MyGirl.language.ykq.GameSet (5, null);
        }
        closeBtn.onClick.AddListener(CloseBtnClick);
        exchengeBtn.onClick.AddListener(ExchangeBtnClick);
        Hide ();
    }

    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        Hide ();
    }

    void ExchangeBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        MyGirl.sceneMgr.waitMask.Open (string.Empty);
        // The text is sent as typed, including when it is empty.
        MyGirl.commandMgr.ykq.PlayerKey (input.text);
    }

    public void Show()
    {
        titleText.text = MyGirl.language.ykq.GameSet (5, null);
        tipText.text = string.Empty;
        input.text = string.Empty;
        gameObject.SetActive (true);
    }

    public void Hide()
    {
        gameObject.SetActive (false);
    }

    public void ExchangeComplete()
    {
        MyGirl.sceneMgr.waitMask.Clear ();
        Hide ();
    }

    /// <summary>
    /// The dialog stays open with cleared input so another code can be tried.
    /// </summary>
    public void ExchangeFail(sbyte _result)
    {
        titleText.text = MyGirl.language.ykq.GameSet (5, null);
        tipText.text = string.Empty;
        input.text = string.Empty;
        MyGirl.sceneMgr.waitMask.Clear ();
        MyGirl.sceneMgr.ykq.ui.errorTip.ExchangeFail (_result);
    }
}
