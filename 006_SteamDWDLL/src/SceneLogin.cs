/*
 * Runs the login scene and remembers which login route the player chose. Init clears the
 * per-session data managers, starts the SDK if needed, and initialises resources and UI, in that
 * order. The UI panels call one of the LoginType setters before asking for a session. SessionOpen
 * and LoginComplete then branch on that stored type to call the matching panel's request or
 * completion handler. After completion, the game list decides which scene opens next.
 */
using UnityEngine;

public class SceneLogin : MonoBehaviour
{
	/// <summary>
	/// Pending login route. With NULL, neither SessionOpen nor LoginComplete calls any panel on the
	/// normal channel.
	/// </summary>
	private enum LoginType
	{
		NULL = 0,
		PASSWORD = 1,
		QUICK_LOGIN = 2,
		WEI_XIN = 3,
		WEI_XIN_DATA = 4,
		PHONE = 5,
		PHONE_REGISTER = 6,
		PHONE_DATA = 7,
	}
	
	public SceneLoginResources resources;
	public SceneLoginUi ui;
	
	private LoginType loginType;
	private bool isPasswordLogin;
	/// <summary>
	/// Captured once in Init. SceneLoginUi.LoginNormal compares it with the WeiXin token time to
	/// decide whether the saved token is too old to reuse.
	/// </summary>
	private double currentDaySecond;

	public SceneLogin()
	{}

	public void Init()
	{
		currentDaySecond = MyGirl.utilTime.GetSystemSecond();
		// Saved login data is cleared only when the scene is entered by returning to it.
		if(MyGirl.dataMgr.login.IsBackToSceneLogin())
		{
			MyGirl.dataMgr.login.Clear();
		}
		MyGirl.dataMgr.loading.Clear();
		MyGirl.dataMgr.stroy.Clear();
		MyGirl.dataMgr.language.Clear();
		MyGirl.dataMgr.gameList.Clear();
		MyGirl.dataMgr.sound.Clear();

		isPasswordLogin = false;
		loginType = LoginType.NULL;

		// The SDK is initialised at most once, however often the scene is re-entered.
		if(MyGirl.sdkMgr.IsSDKInit() == false)
		{
			MyGirl.sdkMgr.SDKInit();
		}

		resources.Init();
		ui.Init();

		// This has to follow ui.Init, because SceneLoginUi.Init is where errorTip gets created. A
		// nonzero value means an earlier session was closed, and it is shown as a tip.
		sbyte closeType = MyGirl.dataMgr.net.GetSessionCloseType();
		if(closeType != 0)
		{
			MyGirl.sceneMgr.login.ui.errorTip.SessionClose(closeType);
		}
    }

	private void ConnectSuccess()
	{
		MyGirl.dataMgr.net.SetIsConnect(true);
	}

	/// <summary>
	/// The callback is set before connecting so that a finished connection sets the flag every
	/// panel checks with IsConnect before it logs in.
	/// </summary>
	public void Connect()
	{
		MyGirl.netMgr.connectComplete = ConnectSuccess;
		MyGirl.netMgr.ConnectLogin();
    }

    public void Destroy()
    {}

    public void Run(float _time)
	{
	}

	public void SessionOpen()
	{
		// Channels other than the normal one always go through the SDK panel, whatever loginType
		// holds.
		if(MyGirl.dataMgr.login.GetChannel() == DataLoginDef.PLATFORM_TYPE_NORMAL)
		{
			if(loginType == LoginType.PASSWORD)
			{
				ui.passwordLogin.Login();
			}
			else if(loginType == LoginType.QUICK_LOGIN)
			{
				ui.quickLogin.QuickLogin();
			}
			else if(loginType == LoginType.WEI_XIN)
			{
				ui.quickLogin.WeiXinLogin();
			}
			else if(loginType == LoginType.WEI_XIN_DATA)
			{
				ui.quickLogin.WeiXinDataLogin();
			}
			else if(loginType == LoginType.PHONE)
			{
				ui.quickLogin.PhoneLogin();
			}
			else if(loginType == LoginType.PHONE_REGISTER)
			{
				ui.quickLogin.PhoneRegister();
			}
			else if(loginType == LoginType.PHONE_DATA)
			{
				// PHONE_DATA uses the saved phone credentials, not the text in the phone panel's
				// fields.
				string number = MyGirl.dataMgr.account.GetPhoneNumber();
				string password = MyGirl.dataMgr.account.GetPhonePassword();
				ui.quickLogin.PhoneDataLogin(number, password);
			}
		}
		else
		{
			ui.sdkLogin.Login();
		}
	}

	public void LoginComplete()
	{
		// Removes the wait mask the panels open while a session is being requested.
		MyGirl.sceneMgr.waitMask.Clear();
		if(MyGirl.dataMgr.login.GetChannel() == DataLoginDef.PLATFORM_TYPE_NORMAL)
		{
			if(loginType == LoginType.PASSWORD)
			{
				ui.passwordLogin.LoginComplete();
			}
			else if(loginType == LoginType.QUICK_LOGIN)
			{
				ui.quickLogin.QuickLoginComplete();
			}
			else if(loginType == LoginType.WEI_XIN)
			{
				ui.quickLogin.WeiXinLoginComplete();
			}
			else if(loginType == LoginType.WEI_XIN_DATA)
			{
				ui.quickLogin.WeiXinDataLoginComplete();
			}
			else if(loginType == LoginType.PHONE)
			{
				ui.quickLogin.PhoneLoginComplete();
			}
			else if(loginType == LoginType.PHONE_REGISTER)
			{
				ui.quickLogin.PhoneRegisterComplete();
			}
			else if(loginType == LoginType.PHONE_DATA)
			{
				ui.quickLogin.PhoneDataLoginComplete();
			}
		}

		System.Collections.Generic.List<LoginDWDLL.GameInfo> gameList = MyGirl.dataMgr.gameList.GetGameInfoList();
		// A null or empty list leaves the player in this scene. One game opens START_AND_LOADING
		// with that game's id directly. Two or more open STROY_LIST with 0.
		if(gameList != null && gameList.Count > 0)
		{
			if(gameList.Count == 1)
			{
				MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.START_AND_LOADING, gameList[0].gameid);
			}
			else
			{
				MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.STROY_LIST, 0);
			}
		}
	}

	/// <summary>
	/// Init sets this to false. SceneLoginUi.LoginNormal reads it first to choose the password
	/// panel.
	/// </summary>
	public bool IsPasswordLogin()
	{
		return isPasswordLogin;
	}

	public void LoginTypePassword()
	{
		loginType = LoginType.PASSWORD;
	}

	public void LoginTypeQuick()
	{
		loginType = LoginType.QUICK_LOGIN;
	}

	public void LoginTypeWeiXin()
	{
		loginType = LoginType.WEI_XIN;
	}

	public void LoginTypeWeiXinData()
	{
		loginType = LoginType.WEI_XIN_DATA;
	}

	public void LoginTypePhone()
	{
		loginType = LoginType.PHONE;
	}

	public void LoginTypePhoneRegister()
	{
		loginType = LoginType.PHONE_REGISTER;
	}

	public void LoginTypePhoneData()
	{
		loginType = LoginType.PHONE_DATA;
	}

	public double GetCurrentDaySecond()
	{
		return currentDaySecond;
	}
}
