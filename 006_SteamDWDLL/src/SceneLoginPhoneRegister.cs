/*
 * Panel for registering a phone account. It checks the phone number, verification code and both
 * password fields on the client before asking the server. A valid form records the PHONE_REGISTER
 * route on SceneLogin, then opens a session or, if a session id exists, calls
 * quickLogin.PhoneRegister directly. Its buttons also move the player to the phone login panel or
 * just close this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneLoginPhoneRegister : MonoBehaviour
{
	public InputField phoneText;
	public InputField verificationCodeText;	// 验证码
	public InputField passwordText;	// 密码
	public InputField passwordAgainText;	// 密码2
	public Button registerBtn;
	public Button verificationCodeBtn;	// 验证码按钮
	public Button closeBtn;
	public Button phoneLoginBtn;
	
	
	public SceneLoginPhoneRegister()
	{}
	
	public void Init()
	{
		phoneText.text = string.Empty;
		verificationCodeText.text = string.Empty;
		passwordText.text = string.Empty;
		passwordAgainText.text = string.Empty;
		
		registerBtn.onClick.AddListener(RegisterBtnClick);
		verificationCodeBtn.onClick.AddListener(VerificationCodeBtnClick);
		closeBtn.onClick.AddListener(CloseBtnClick);
		phoneLoginBtn.onClick.AddListener(PhoneLoginBtnClick);
		Hide();
	}
	
	/// <summary>
	/// Unlike the phone login panel, Show never fills in saved data. Every field starts empty.
	/// </summary>
	public void Show()
	{
		phoneText.text = string.Empty;
		verificationCodeText.text = string.Empty;
		passwordText.text = string.Empty;
		passwordAgainText.text = string.Empty;

		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	private void RegisterBtnClick()
	{
		MyGirl.sound.PlayBtnSound();

		// The length checks apply only to non-empty input, so an empty phone field gets past them
		// and reaches the "cannot be empty" branch. A 10-character number is too short, and a
		// 12-character number is too long.
		if(string.IsNullOrEmpty(phoneText.text) == false && phoneText.text.Length < 11)
		{
			MyGirl.sceneMgr.tip.OpenTip("手机号不足11位", true);
		}
		else if(string.IsNullOrEmpty(phoneText.text) == false && phoneText.text.Length > 11)
		{
			MyGirl.sceneMgr.tip.OpenTip("手机号大于11位", true);
		}
		else if(string.IsNullOrEmpty(phoneText.text))
		{
			MyGirl.sceneMgr.tip.OpenTip("手机号不能为空", true);
		}
		else if(string.IsNullOrEmpty(verificationCodeText.text))
		{
			MyGirl.sceneMgr.tip.OpenTip("验证码不能为空", true);
		}
		else if(string.IsNullOrEmpty(passwordText.text))
		{
			MyGirl.sceneMgr.tip.OpenTip("密码不能为空", true);
		}
		else if(string.IsNullOrEmpty(passwordAgainText.text))
		{
			MyGirl.sceneMgr.tip.OpenTip("重复密码不能为空", true);
		}
		else if(string.IsNullOrEmpty(passwordText.text) == false && passwordText.text.Length < 6)
		{
			MyGirl.sceneMgr.tip.OpenTip("密码不能小于6位", true);
		}
		else if(string.IsNullOrEmpty(passwordText.text) == false && passwordText.text.Length > 18)
		{
			MyGirl.sceneMgr.tip.OpenTip("密码不能大于18位", true);
		}
		else if(string.IsNullOrEmpty(passwordText.text) == false && string.IsNullOrEmpty(passwordAgainText.text) == false && passwordText.text != passwordAgainText.text)
		{
			MyGirl.sceneMgr.tip.OpenTip("重复密码不正确", true);
		}
		else if(string.IsNullOrEmpty(phoneText.text) == false && 
		        string.IsNullOrEmpty(verificationCodeText.text) == false &&
		        string.IsNullOrEmpty(passwordText.text) == false && 
		        string.IsNullOrEmpty(passwordAgainText.text) == false && 
		        MyGirl.dataMgr.net.IsConnect() == true)
		{
			// The route is recorded before the session request, so that SceneLogin.SessionOpen
			// later calls the registration.
			MyGirl.sceneMgr.login.LoginTypePhoneRegister();
			if(string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
			{
				MyGirl.sceneMgr.waitMask.Open("注册中");
				MyGirl.commandMgr.login.SessionOpen();
			}
			else
			{
				MyGirl.sceneMgr.login.ui.quickLogin.PhoneRegister();
			}
		}
	}

	private void VerificationCodeBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
	}
	
	private void CloseBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		// Closing only hides this panel. Nothing else is shown in its place.
		Hide();
	}

	private void PhoneLoginBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		Hide();
		MyGirl.sceneMgr.login.ui.phoneLogin.Show();
	}
}
