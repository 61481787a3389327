/*
 * Drives the quick-login panel of the login scene. Init wires the four buttons and, unless the
 * scene is in password login, uses the saved login type to choose between a bare tap tip and a
 * full choice panel. The user, weiXin and phone buttons start quick, weiXin or phone sign-in. When
 * no login session ID exists yet, the quick and weiXin paths only request a session and send
 * nothing more here. The *Login methods send a login command with the package, device, version and
 * channel values, and the matching *Complete methods record the result in the login data.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneLoginUiQuick : MonoBehaviour
{
	public GameObject clickTip;
	public Text clickTipText;
	public Image bgImg;
	public Button userBtn;
	public Button weiXinBtn;
	public Button phoneBtn;
	public Button closeBtn;

	public void Init()
	{
		clickTip.gameObject.SetActive(false);
		clickTipText.text = "點擊任意位置登錄";
		bgImg.gameObject.SetActive(false);
		userBtn.onClick.AddListener(UserBtnClick);
		weiXinBtn.onClick.AddListener(WeiXinBtnClick);
		phoneBtn.onClick.AddListener(PhoneBtnClick);
		closeBtn.onClick.AddListener(CloseBtnClick);
		weiXinBtn.gameObject.SetActive(false);
		// In password login the whole panel is hidden and none of the layouts below is applied.
		if (!MyGirl.sceneMgr.login.IsPasswordLogin())
		{
			// Returning to the login scene shows the full choice panel instead of the tap tip.
			if (MyGirl.dataMgr.login.IsBackToSceneLogin())
			{
				clickTip.gameObject.SetActive(false);
				bgImg.gameObject.SetActive(true);
				userBtn.gameObject.SetActive(true);
				weiXinBtn.gameObject.SetActive(true);
				phoneBtn.gameObject.SetActive(true);
				closeBtn.gameObject.SetActive(true);
			}
			else
			{
				if (MyGirl.dataMgr.login.IsLoginTypePhone())
				{
					clickTip.gameObject.SetActive(true);
					bgImg.gameObject.SetActive(false);
					userBtn.gameObject.SetActive(false);
					weiXinBtn.gameObject.SetActive(false);
					phoneBtn.gameObject.SetActive(false);
					closeBtn.gameObject.SetActive(false);
				}
				else
				{
					if (MyGirl.dataMgr.login.IsLoginTypeWeiXin())
					{
						WeiXinToken wxToken = MyGirl.dataMgr.account.GetWeiXinToken();
						// The choice panel appears again once the stored expiry value lags the
						// current day seconds by 29 days or more; if one day is 86400 seconds, the
						// gap must reach 2,505,600. A null token falls through to the tap tip.
						if (wxToken != null && MyGirl.sceneMgr.login.GetCurrentDaySecond() - wxToken.access_token_expires_in >= MyGirl.utilTime.GetOneDaySecond() * 29)
						{
							clickTip.gameObject.SetActive(false);
							bgImg.gameObject.SetActive(true);
							userBtn.gameObject.SetActive(true);
							weiXinBtn.gameObject.SetActive(true);
							phoneBtn.gameObject.SetActive(true);
							closeBtn.gameObject.SetActive(true);
						}
						else
						{
							clickTip.gameObject.SetActive(true);
							bgImg.gameObject.SetActive(false);
							userBtn.gameObject.SetActive(false);
							weiXinBtn.gameObject.SetActive(false);
							phoneBtn.gameObject.SetActive(false);
							closeBtn.gameObject.SetActive(false);
						}
					}
					else
					{
						// Any other saved login type gets the full choice panel.
						clickTip.gameObject.SetActive(false);
						bgImg.gameObject.SetActive(true);
						userBtn.gameObject.SetActive(true);
						weiXinBtn.gameObject.SetActive(true);
						phoneBtn.gameObject.SetActive(true);
						closeBtn.gameObject.SetActive(true);
					}
				}
			}
            Show();
		}
		else
		{
			Hide();
		}
		// Without the weiXin SDK the button is hidden, whatever layout was chosen above.
		if (MyGirl.sdkMgr.weiXin != null)
		{
			MyGirl.sdkMgr.weiXin.IsInstalled();
		}
		else
		{
			weiXinBtn.gameObject.SetActive(false);
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void CloseBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		Hide();
	}

	void UserBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		// Nothing happens while offline, and the login type is set to quick before any request is
		// sent.
		if (MyGirl.dataMgr.net.IsConnect())
		{
			MyGirl.sceneMgr.login.LoginTypeQuick();
			// With no session ID yet, a session is requested and the wait mask stays open;
			// QuickLogin is not called on this path.
			if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
			{
				MyGirl.sceneMgr.waitMask.Open("登录中");
				MyGirl.commandMgr.login.SessionOpen();
			}
			else
			{
				QuickLogin();
			}
		}
	}

	void WeiXinBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		if (MyGirl.dataMgr.net.IsConnect())
		{
			MyGirl.sceneMgr.login.LoginTypeWeiXin();
			if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
			{
				MyGirl.sceneMgr.waitMask.Open("登录中");
				MyGirl.commandMgr.login.SessionOpen();
            }
			else
			{
				WeiXinLogin();
			}
		}
	}

	void PhoneBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		MyGirl.sceneMgr.login.ui.phoneLogin.Show();
		Hide();
	}

	#region quick

	public void QuickLogin()
	{
		// Sends nothing when no session ID exists. Note the argument order here: version comes
		// before deviceID.
		if (!string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
		{
			var packageName = MyGirl.dataMgr.login.GetPackageName();
			var deviceID = MyGirl.dataMgr.login.GetDeviceID();
			var version = MyGirl.dataMgr.login.GetVersion();
			var channel = MyGirl.dataMgr.login.GetChannel();
			var quick = MyGirl.dataMgr.account.GetQuick();
			MyGirl.commandMgr.login.QuickLogin(packageName, version, deviceID, channel, quick);
		}
	}

	public void QuickLoginComplete()
	{
		MyGirl.dataMgr.login.QuickLogin();
	}

	#endregion
	#region weiXin

	public void WeiXinLogin()
	{
		// Without the weiXin SDK nothing happens, not even the wait mask.
		if (MyGirl.sdkMgr.weiXin != null)
		{
			MyGirl.sceneMgr.waitMask.Open("登录中");
			MyGirl.sdkMgr.weiXin.Login();
		}
	}

	public void WeiXinLoginComplete()
	{
		MyGirl.dataMgr.login.WeiXinLogin();
	}

	public void WeiXinDataLogin()
	{
		MyGirl.sceneMgr.waitMask.Open("登录中");
		var packageName = MyGirl.dataMgr.login.GetPackageName();
		var deviceID = MyGirl.dataMgr.login.GetDeviceID();
		var version = MyGirl.dataMgr.login.GetVersion();
		var channel = MyGirl.dataMgr.login.GetChannel();
		var wxUserInfo = MyGirl.dataMgr.account.GetWeiXinUserInfo();
		// Requires the stored weiXin user info to be non-null; only its unionid is sent, with an
		// empty string as the last argument.
		MyGirl.commandMgr.login.SDKLogin(packageName, version, deviceID, channel, wxUserInfo.unionid, string.Empty);
	}

	public void WeiXinDataLoginComplete()
	{
		MyGirl.dataMgr.login.WeiXinLogin();
	}

	#endregion
	#region phone

	public void PhoneLogin()
	{
		MyGirl.sceneMgr.waitMask.Open("登录中");
		string phoneNumber = MyGirl.sceneMgr.login.ui.phoneLogin.phoneText.text;
		string password = MyGirl.sceneMgr.login.ui.phoneLogin.passwordText.text;
		var packageName = MyGirl.dataMgr.login.GetPackageName();
		var deviceID = MyGirl.dataMgr.login.GetDeviceID();
		var version = MyGirl.dataMgr.login.GetVersion();
		var channel = MyGirl.dataMgr.login.GetChannel();
		// A null verification code marks a plain phone login; PhoneRegister uses the same command
		// with the code filled in.
		MyGirl.commandMgr.login.PhoneLogin(phoneNumber, password, null, packageName, deviceID, channel, version);
	}

	public void PhoneLoginComplete()
	{
		// The fields are read again at completion, so the saved phone number and password are
		// whatever the inputs hold at that moment.
		string phoneNumber = MyGirl.sceneMgr.login.ui.phoneLogin.phoneText.text;
		string password = MyGirl.sceneMgr.login.ui.phoneLogin.passwordText.text;
		MyGirl.dataMgr.account.SavePhone(phoneNumber, password);
		MyGirl.dataMgr.login.PhoneLogin();
	}

	public void PhoneRegister()
	{
		MyGirl.sceneMgr.waitMask.Open("注册中");
		string phoneNumber = MyGirl.sceneMgr.login.ui.phoneRegister.phoneText.text;
		string password = MyGirl.sceneMgr.login.ui.phoneRegister.passwordText.text;
		string verificationCode = MyGirl.sceneMgr.login.ui.phoneRegister.verificationCodeText.text;
		var packageName = MyGirl.dataMgr.login.GetPackageName();
		var deviceID = MyGirl.dataMgr.login.GetDeviceID();
		var version = MyGirl.dataMgr.login.GetVersion();
		var channel = MyGirl.dataMgr.login.GetChannel();
		MyGirl.commandMgr.login.PhoneLogin(phoneNumber, password, verificationCode, packageName, deviceID, channel, version);
	}

	public void PhoneRegisterComplete()
	{
		string phoneNumber = MyGirl.sceneMgr.login.ui.phoneRegister.phoneText.text;
		string password = MyGirl.sceneMgr.login.ui.phoneRegister.passwordText.text;
		MyGirl.dataMgr.account.SavePhone(phoneNumber, password);
		MyGirl.dataMgr.login.PhoneLogin();
	}

	/// <summary>
	/// Logs in with the credentials passed in rather than the input fields, and
	/// PhoneDataLoginComplete saves nothing.
	/// </summary>
	public void PhoneDataLogin(string _phoneNumber, string _password)
	{
		MyGirl.sceneMgr.waitMask.Open("登录中");
		var packageName = MyGirl.dataMgr.login.GetPackageName();
		var deviceID = MyGirl.dataMgr.login.GetDeviceID();
		var version = MyGirl.dataMgr.login.GetVersion();
		var channel = MyGirl.dataMgr.login.GetChannel();
		MyGirl.commandMgr.login.PhoneLogin(_phoneNumber, _password, null, packageName, deviceID, channel, version);
	}

	public void PhoneDataLoginComplete()
	{
		MyGirl.dataMgr.login.PhoneLogin();
	}

	#endregion
}
