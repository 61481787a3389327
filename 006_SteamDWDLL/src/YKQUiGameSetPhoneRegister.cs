/*
 * Drives the phone-linking panel. Init fills the fixed labels and placeholders from localized
 * strings, hooks up the three buttons and leaves the panel hidden. When the link button is
 * pressed, local checks run in order on phone length, required fields, password length and
 * password match; each press either shows one tip or sends a LinkPhone command. The result comes
 * back through one of two methods. LinkPhoneComplete saves the credentials still held in the input
 * fields and logs in. LinkPhoneFail wipes the fields and passes the code to the error tip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class YKQUiGameSetPhoneRegister : MonoBehaviour
{
    public Text                 bgTitleText;
    public Text                 bgPhoneText;
    public Text                 bgVerificationCodeText;
    public Text                 bgPasswordText;
    public Text                 bgPasswordAgainText;

    public InputField           phoneText;
    public InputField           verificationCodeText;
    public InputField           passwordText;
    public InputField           passwordAgainText;

    public Button               linkBtn;
    public Button               verificationCodeBtn;
    public Button               closeBtn;

    /// <summary>
    /// Must run only once, because each call adds the click listeners again and a second call would
    /// make every handler fire twice per click.
    /// </summary>
    public void Init()
    {
        bgTitleText.text            = MyGirl.language.General(9);
        bgPhoneText.text            = MyGirl.language.General(5);
        bgVerificationCodeText.text = MyGirl.language.General(8);
        bgPasswordText.text         = MyGirl.language.General(6);
        bgPasswordAgainText.text    = MyGirl.language.General(7);

        Text ts = null;

        // The placeholder is relabelled only when it carries a Text component; otherwise the
        // content set in the editor stays.
        ts = phoneText.placeholder.GetComponent<Text>();
        if(ts != null)
        {
            ts.text = MyGirl.language.General(10);
        }

        ts = verificationCodeText.placeholder.GetComponent<Text>();
        if(ts != null)
        {
            ts.text = MyGirl.language.General(11);
        }

        ts = passwordText.placeholder.GetComponent<Text>();
        if(ts != null)
        {
            ts.text = MyGirl.language.General(12);
        }

        ts = passwordAgainText.placeholder.GetComponent<Text>();
        if(ts != null)
        {
            ts.text = MyGirl.language.General(13);
        }

        closeBtn.onClick.AddListener(CloseBtnClick);
        linkBtn.onClick.AddListener(LinkBtnClick);
        verificationCodeBtn.onClick.AddListener(VerificationCodeBtnClick);

        Hide();
    }


    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Hide();
    }

    void VerificationCodeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
    }

    void LinkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // The checks run top to bottom, and only the first one that fails shows a tip. The phone
        // must be exactly 11 characters: a 10-character entry hits GameSet(9) and a 12-character
        // one hits GameSet(10). The length tests require non-empty text, so an empty phone falls
        // through to GameSet(11).
        if(!string.IsNullOrEmpty(phoneText.text) && phoneText.text.Length < 11)
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(9));
        }
        else if(!string.IsNullOrEmpty(phoneText.text) && phoneText.text.Length > 11)
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(10));
        }
        else if(string.IsNullOrEmpty(phoneText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(11));
        }
        else if(string.IsNullOrEmpty(verificationCodeText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(12));
        }
        else if(string.IsNullOrEmpty(passwordText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(13));
        }
        else if(string.IsNullOrEmpty(passwordAgainText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(14));
        }
        else if(!string.IsNullOrEmpty(passwordText.text) && passwordText.text.Length < 6)
        {
            // This is reached only when all four fields are filled; a password shorter than 6
            // characters, for example 3, stops here.
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(15));
        }
        else if(!string.IsNullOrEmpty(passwordText.text) && passwordText.text.Length> 18)
        {
            // This is the upper bound: 19 or more characters stops here, so accepted lengths are 6
            // to 18.
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(16));
        }
        else if(!string.IsNullOrEmpty(passwordText.text) && 
                !string.IsNullOrEmpty(passwordAgainText.text) &&
                passwordText.text != passwordAgainText.text)
        {
            // Only the first password's length is checked; the confirmation must equal it exactly,
            // so any difference, including letter case, rejects it.
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(17));
        }
        else if(!string.IsNullOrEmpty(phoneText.text) && 
                !string.IsNullOrEmpty(verificationCodeText.text) && 
                !string.IsNullOrEmpty(passwordText.text) && 
                !string.IsNullOrEmpty(passwordAgainText.text))
        {
            // Every field is non-empty by this point. The arguments go in the order code, phone,
            // password, and the fields are left as they are so LinkPhoneComplete can read them
            // back.
            MyGirl.commandMgr.ykq.LinkPhone(verificationCodeText.text, phoneText.text, passwordText.text);
        }
    }


    public void Show()
    {
        // Clearing on every open means no earlier entry survives when the panel is reopened.
        phoneText.text              = string.Empty;
        verificationCodeText.text   = string.Empty;
        passwordText.text           = string.Empty;
        passwordAgainText.text      = string.Empty;
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }


    public void LinkPhoneComplete()
    {
        // This reads the live input fields, so they must still hold the submitted phone and
        // password; clearing or editing them before this callback arrives would save other values.
        MyGirl.dataMgr.account.SavePhone(phoneText.text, passwordText.text);
        MyGirl.dataMgr.login.PhoneLogin();
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(18));
        Hide();
    }

    public void LinkPhoneFail(int _result)
    {
        // Wiping all four fields forces a full re-entry after any failed link; the error tip
        // decides what the failure code means.
        phoneText.text              = string.Empty;
        verificationCodeText.text   = string.Empty;
        passwordText.text           = string.Empty;
        passwordAgainText.text      = string.Empty;
        MyGirl.sceneMgr.ykq.ui.errorTip.LinkPhoneFail(_result);
    }
}
