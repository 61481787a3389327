/*
 * Panel for username and password login. Show fills the fields from the saved account. The login
 * button records the PASSWORD route, then opens a session or, if a session id already exists,
 * calls Login directly. Login sends the package name, typed user and password, version and device
 * ID. LoginComplete saves the typed credentials once SceneLogin reports success.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneLoginUiPassword : MonoBehaviour
{
	public InputField userNameText;
	public InputField passwordText;
	public Button loginBtn;
	public Button closeBtn;
	
	public SceneLoginUiPassword()
	{}
	
	public void Init()
	{
		userNameText.text = string.Empty;
		passwordText.text = string.Empty;

		loginBtn.onClick.AddListener(LoginBtnClick);
		closeBtn.onClick.AddListener(CloseBtnClick);
		Hide();
	}
	
	public void Show()
	{
		string user = MyGirl.dataMgr.account.GetUser();
		string password = MyGirl.dataMgr.account.GetPassword();

		if(string.IsNullOrEmpty(user) == false)
		{
			userNameText.text = user;
		}
		else
		{
			userNameText.text = string.Empty;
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

	private void CloseBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		Hide();
	}

	private void LoginBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		if(MyGirl.dataMgr.net.IsConnect() == true)
		{
			MyGirl.sceneMgr.login.LoginTypePassword();
			// With no session id, only a session request is sent. SceneLogin.SessionOpen then
			// calls Login for the PASSWORD route.
			if(string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
			{
				MyGirl.commandMgr.login.SessionOpen();
			}
			else
			{
				Login();
			}
		}
	}

	public void Login()
	{
		string loginSessionID = MyGirl.dataMgr.login.GetLoginSessionID();
		// Login sends nothing until a session id exists.
		if(string.IsNullOrEmpty(loginSessionID) == false)
		{
			string packageName = MyGirl.dataMgr.login.GetPackageName();
			string deviceID = MyGirl.dataMgr.login.GetDeviceID();
			long version = MyGirl.dataMgr.login.GetVersion();
			MyGirl.commandMgr.login.Login(packageName, userNameText.text, passwordText.text, version, deviceID);
		}
	}

	public void LoginComplete()
	{
		// Saves whatever the fields hold when completion arrives, so those fields must still
		// contain the credentials that were sent.
		MyGirl.dataMgr.account.SaveAccount(userNameText.text, passwordText.text);
	}
}
