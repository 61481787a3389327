/*
 * Panel for logging in with a saved or typed phone number and password. Show fills the fields from
 * the saved account. The login button records the PHONE route on SceneLogin, then either opens a
 * session or, if a session id already exists, calls quickLogin.PhoneLogin directly. The register
 * and close buttons switch to the registration panel or the quick login panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneLoginPhoneLogin : MonoBehaviour
{
	public InputField phoneText;
	public InputField passwordText;
	public Button closeBtn;
	public Button loginBtn;
	public Button registerBtn;
	public Button forgetBtn;
	
	
	public SceneLoginPhoneLogin()
	{}
	
	public void Init()
	{
		phoneText.text = string.Empty;
		passwordText.text = string.Empty;

		// Every call adds another listener to each button, so Init is meant to run once per panel.
		registerBtn.onClick.AddListener(RegisterBtnClick);
		forgetBtn.onClick.AddListener(ForgetBtnClick);
		closeBtn.onClick.AddListener(CloseBtnClick);
		loginBtn.onClick.AddListener(LoginBtnClick);
		// The forgot-password button stays hidden.
		forgetBtn.gameObject.SetActive(false);
		Hide();
	}
	
	public void Show()
	{
		string number = MyGirl.dataMgr.account.GetPhoneNumber();
		string password = MyGirl.dataMgr.account.GetPhonePassword();

		if(string.IsNullOrEmpty(number) == false)
		{
			phoneText.text = number;
		}
		else
		{
			phoneText.text = string.Empty;
		}

		if(string.IsNullOrEmpty(password) == false)
		{
			passwordText.text = password;
		}
		else
		{
			passwordText.text = string.Empty;
		}

		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}

	private void RegisterBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		Hide();
		MyGirl.sceneMgr.login.ui.phoneRegister.Show();
	}

	private void LoginBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		// When not connected, the click only plays the sound.
		if(MyGirl.dataMgr.net.IsConnect() == true)
		{
			// The route is recorded before the session request, so that SceneLogin.SessionOpen
			// later calls the phone login.
			MyGirl.sceneMgr.login.LoginTypePhone();
			// With no session id yet, a session is opened behind the wait mask. Otherwise the
			// login request goes out at once.
			if(string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
			{
				MyGirl.sceneMgr.waitMask.Open("登录中");
				MyGirl.commandMgr.login.SessionOpen();
			}
			else
			{
				MyGirl.sceneMgr.login.ui.quickLogin.PhoneLogin();
			}
		}
	}

	private void ForgetBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
	}

	private void CloseBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		MyGirl.sceneMgr.login.ui.quickLogin.Show();
		Hide();
	}
}
