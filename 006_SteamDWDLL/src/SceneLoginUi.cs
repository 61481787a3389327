/*
 * Root of the login UI. Init sets up every sub-panel and creates the error tip component. It also
 * wires the background and cancel-account buttons, sets up the wait mask, and adds a background
 * video when the required assets exist. For channels other than the normal one it swaps the quick
 * panel for the SDK panel. A tap on the background runs CheckLogin, which picks a route by channel
 * and, on the normal channel, by the saved login type. That route either shows a panel or starts a
 * login from saved credentials.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class SceneLoginUi : MonoBehaviour
{
	public Button bgBtn;
	public Button cancelAccountBtn;
	public SceneLoginUiPassword passwordLogin;
	public SceneLoginUiQuick quickLogin;
	public SceneLoginPhoneRegister phoneRegister;
	public SceneLoginPhoneLogin phoneLogin;
	public SceneLoginUiSDK sdkLogin;
	public SceneLoginErrorTip errorTip;

	private MyVideoPlayer videoBg;

	public SceneLoginUi()
	{
	}

	public void Init()
	{
		passwordLogin.Init();
		quickLogin.Init();
		phoneRegister.Init();
		phoneLogin.Init();
		sdkLogin.Init();
		// The error tip is added here at runtime, so it exists only once this Init has run.
		errorTip = gameObject.AddComponent<SceneLoginErrorTip>();
		errorTip.Init();
		bgBtn.onClick.AddListener(BgBtnClick);
		cancelAccountBtn.onClick.AddListener(CancelAccountBtnClick);
		// The cancel-account button is visible only when IsShowTestObj returns true.
		cancelAccountBtn.gameObject.SetActive(MyGirl.dataMgr.gameList.IsShowTestObj());
		
		MyGirl.sceneMgr.tip.Clear();
		MyGirl.sceneMgr.waitMask.SetData(transform, -1);
		
		// The video is created only when the player prefab, the canvas root and the clip are all
		// present. Otherwise there is no background video.
		if(MyGirl.resourcesMgr.lab.myVideoPlayerObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null && MyGirl.sceneMgr.login.resources.bgVideo != null)
		{
			GameObject obj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.myVideoPlayerObj, transform) as GameObject;
			// For a 4:3 scene the prefab keeps its own x and y scale. In other cases it is scaled
			// to the canvas size, so a 1920x1080 canvas gives a scale of (1920, 1080, 1) before
			// Check169Scale adjusts it.
			if(MyGirl.sceneMgr.Is43Scene() == true)
			{
				obj.transform.localScale = new Vector3(obj.transform.localScale.x, obj.transform.localScale.y, 1);
			}
			else
			{
				RectTransform rect = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
				obj.transform.localScale = new Vector3(rect.rect.width, rect.rect.height, 1);
				MyGirl.sceneMgr.Check169Scale(obj);
			}
			obj.transform.localPosition = Vector3.zero;
			// Sibling index 0 makes the video draw behind the other UI children.
			obj.transform.SetSiblingIndex(0);
			
			videoBg = obj.GetComponent<MyVideoPlayer>();
			videoBg.Init(VideoSource.VideoClip);
			videoBg.SetVideoClip(MyGirl.sceneMgr.login.resources.bgVideo, true);
			videoBg.Play();
		}

		if(MyGirl.dataMgr.login.GetChannel() != DataLoginDef.PLATFORM_TYPE_NORMAL)
		{
			quickLogin.Hide();
			sdkLogin.Show();
		}
	}

	private void BgBtnClick()
	{
		CheckLogin();
	}

	private void CancelAccountBtnClick()
	{
		// The quick panel is initialised again after the saved login data is cleared, so it shows
		// the cleared state.
		MyGirl.dataMgr.ClearLoginData();
		quickLogin.Init();
	}

	private void CheckLogin()
	{
		if(MyGirl.dataMgr.login.GetChannel() == DataLoginDef.PLATFORM_TYPE_NORMAL)
		{
			LoginNormal();
		}
		else
		{
			LoginSDK();
		}
	}

	private void LoginNormal()
	{
		// Routes are checked in this priority: the password flag, then quick, WeiXin and phone.
		// Anything else falls back to the quick panel.
		if(MyGirl.sceneMgr.login.IsPasswordLogin())
		{
			passwordLogin.Show();
		}
		else if(MyGirl.dataMgr.login.IsLoginTypeQuick())
		{
			quickLogin.Show();
		}
		else if(MyGirl.dataMgr.login.IsLoginTypeWeiXin())
		{
			WeiXinToken weiXin = MyGirl.dataMgr.account.GetWeiXinToken();
			if(weiXin != null)
			{
				double currentSecond = MyGirl.sceneMgr.login.GetCurrentDaySecond();
				// If the current second minus the token's access_token_expires_in is at least 29
				// days' worth of seconds, the quick panel opens instead. With 86400 seconds per
				// day that is 2,505,600. A null token skips this check.
				if(currentSecond - weiXin.access_token_expires_in >= MyGirl.utilTime.GetOneDaySecond() * 29)
				{
					quickLogin.Show();
					return;
				}
			}

			// Without a connection, the WeiXin route does nothing.
			if(MyGirl.dataMgr.net.IsConnect() == true)
			{
				MyGirl.sceneMgr.login.LoginTypeWeiXinData();
				if(string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
				{
					MyGirl.sceneMgr.waitMask.Open("登录中");
					MyGirl.commandMgr.login.SessionOpen();
				}
				else
				{
					MyGirl.sceneMgr.login.ui.quickLogin.WeiXinDataLogin();
				}
			}
		}
		else if(MyGirl.dataMgr.login.IsLoginTypePhone())
		{
			string number = MyGirl.dataMgr.account.GetPhoneNumber();
			string password = MyGirl.dataMgr.account.GetPhonePassword();
			// Both a saved number and a saved password are needed for the automatic phone login.
			// If either is missing, the quick panel opens.
			if(string.IsNullOrEmpty(number) == false && string.IsNullOrEmpty(password) == false)
			{
				if(MyGirl.dataMgr.net.IsConnect() == true)
				{
					MyGirl.sceneMgr.login.LoginTypePhoneData();
					if(string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
					{
						MyGirl.sceneMgr.waitMask.Open("登录中");
						MyGirl.commandMgr.login.SessionOpen();
					}
					else
					{
						MyGirl.sceneMgr.login.ui.quickLogin.PhoneDataLogin(number, password);
					}
				}
			}
			else
			{
				quickLogin.Show();
			}
		}
		else
		{
			quickLogin.Show();
		}
	}

	private void LoginSDK()
	{
		sdkLogin.SDKLogin();
	}
}
