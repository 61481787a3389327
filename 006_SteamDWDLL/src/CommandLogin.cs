/*
 * Builds login-protocol requests and handles the matching server replies. Each request method
 * fills a client-to-server message and hands it to SendCmd. The reply handlers are public methods
 * whose names match the sub-command strings, so CommandBase.Analytical can reach them by
 * reflection. A result of 0 counts as success: the handler stores the returned data in
 * MyGirl.dataMgr and notifies the login or start-and-loading scene if it is loaded. Any other
 * result clears the wait mask, shows a failure message for that result and logs the code.
 */
using UnityEngine;
using LoginProtocolClient;
using SteamDWDLL;

/// <summary>
/// Handler names here must stay identical to the LOGIN sub-command strings in CommandDef, because
/// dispatch looks them up by exact name.
/// </summary>
public class CommandLogin : CommandBase
{
    /// <summary>
    /// The base constructor already runs Init, so nothing more is needed here.
    /// </summary>
    public CommandLogin()
    {

    }

    //初始化数据
    public override void Init()
    {
    }

    /// <summary>
    /// 打开会话
    /// </summary>
    public void SessionOpen()
    {
        // The request carries no fields; the reply is handled later by RtSessionOpen.
        LoginProtocolClient.CS_SESSION_OPEN c = new CS_SESSION_OPEN();
        //发送信息
        SendCmd(c);
    }

    /// <summary>
    /// 打开会话
    /// </summary>
    /// <param name="_buff"></param>
    public void RtSessionOpen(LoginProtocolClient.SC_SESSION_OPEN _buff)
    {
        // A null or empty session ID counts as failure: the stored ID is reset to empty and the
        // login scene is not notified.
        if (!string.IsNullOrEmpty(_buff.sessionId))
        {
            //保存会话ID
            MyGirl.dataMgr.login.SaveLoginSessionID(_buff.sessionId);

            // The scene may not be loaded when the reply arrives, so the ID is saved first and the
            // callback is skipped in that case.
            if (MyGirl.sceneMgr.login != null)//加载登陆界面
            {
                MyGirl.sceneMgr.login.SessionOpen();
            }
        }
        else
        {
            MyGirl.dataMgr.login.SaveLoginSessionID(string.Empty);
        }
    }

    /// <summary>
    /// 登陆
    /// </summary>
    public void Login(string _package, string _userName, string _password, long _version, string _deviceID)
    {
        LoginProtocolClient.CS_Login c = new CS_Login();
        c.packagename = _package;
        c.password = _password;
        c.username = _userName;
        // Here useInfoId carries the device ID, whereas quick, SDK and phone login put the user
        // identifier there and the device ID in deviceId.
        c.useInfoId = _deviceID;
        c.version = _version;
        //发送信息
        SendCmd(c);
    }

    /// <summary>
    /// 用户登陆接收
    /// </summary>
    public void RtLogin(LoginProtocolClient.SC_Login _buff)
    {
        // Result 0 is success; any other value is passed unchanged to the error tip as the failure
        // code.
        if (_buff.result == 0)
        {
            //保存用户游戏列表
            MyGirl.dataMgr.gameList.SaveGameInfoList(_buff.gamelist);

            if (MyGirl.sceneMgr.login != null)//登陆成功
            {
                MyGirl.sceneMgr.login.LoginComplete();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.login != null)//登陆失败
            {
                // The wait mask is cleared only when the login scene exists; otherwise the failure
                // is only logged.
                MyGirl.sceneMgr.waitMask.Clear();
                MyGirl.sceneMgr.login.ui.errorTip.LoginFail(_buff.result);
            }

            Debug.Log("SC_Login : "+_buff.result);
        }
    }

    /// <summary>
    /// 快速登陆
    /// </summary>
    /// <param name="_package"></param>
    /// <param name="_version"></param>
    /// <param name="_deviceID"></param>
    /// <param name="_quickAccount"></param>
    public void QuickLogin(string _package, long _version, string _deviceID, int _channel, string _quickAccount)
    {
        LoginProtocolClient.CS_QuickLogin c = new CS_QuickLogin();
        c.packagename = _package;
        // The quick account, not the device ID, is the user identifier in this request, and the
        // channel goes into the role field.
        c.useInfoId = _quickAccount;
        c.version = _version;
        c.deviceId = _deviceID;
        c.role = _channel;

        //发送信息
        SendCmd(c);
    }

    /// <summary>
    /// 快速登陆
    /// </summary>
    /// <param name="_buff"></param>
    public void RtQuickLogin(LoginProtocolClient.SC_QuickLogin _buff)
    {
        // Same success path as RtLogin; only the log label differs on failure.
        if (_buff.result == 0)
        {
            //保存用户游戏列表
            MyGirl.dataMgr.gameList.SaveGameInfoList(_buff.gamelist);

            if (MyGirl.sceneMgr.login != null)//登陆成功
            {
                MyGirl.sceneMgr.login.LoginComplete();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.login != null)//登陆失败
            {
                MyGirl.sceneMgr.waitMask.Clear();
                MyGirl.sceneMgr.login.ui.errorTip.LoginFail(_buff.result);
            }

            Debug.Log("SC_QuickLogin : "+ _buff.result);
        }
    }

    /// <summary>
    /// sdk登陆
    /// </summary>
    public void SDKLogin(string _package, long _version, string _deviceID, int _channel, string _sdkUnionid, string _token)
    {
        LoginProtocolClient.CS_SDKLogin c = new CS_SDKLogin();
        c.packagename = _package;
        // The SDK union ID serves as the user identifier, and the SDK token is sent alongside it.
        c.useInfoId = _sdkUnionid;
        c.version = _version;
        c.deviceId = _deviceID;
        c.role = _channel;
        c.token = _token;
        //发送信息
        SendCmd(c);
    }

	/// <summary>
	/// 手机登陆
	/// </summary>
	public void PhoneLogin(string _phoneNumber, string _password, string _authcode, string _package, string _deviceID, int _channel, long _version)
	{
		LoginProtocolClient.CS_MobilePhoneLogin c = new CS_MobilePhoneLogin ();
		c.deviceId = _deviceID;
		c.password = _password;
		c.authcode = _authcode;
		c.packagename = _package;
		// The phone number becomes useInfoId, and the auth code travels with the password.
		c.useInfoId = _phoneNumber;
		c.role = _channel;
		c.version = _version;
		SendCmd (c);
	}

    /// <summary>
    /// SDK登陆
    /// </summary>
    /// <param name="_buff"></param>
    public void RtSDKLogin(LoginProtocolClient.SC_SDKLogin _buff)
    {
        // Same success path as RtLogin, but failures are reported through SDKLoginFail.
        if (_buff.result == 0)
        {
            //保存用户游戏列表
            MyGirl.dataMgr.gameList.SaveGameInfoList(_buff.gamelist);

            if (MyGirl.sceneMgr.login != null)//登陆成功
            {
                MyGirl.sceneMgr.login.LoginComplete();
            }
        }
        else
        {
            if (MyGirl.sceneMgr.login != null)//登陆失败
            {
                MyGirl.sceneMgr.waitMask.Clear();
                MyGirl.sceneMgr.login.ui.errorTip.SDKLoginFail(_buff.result);
            }

            Debug.Log("SC_SDKLogin : "+_buff.result);
        }
    }

	/// <summary>
	/// 手机登陆
	/// </summary>
	/// <param name="_buff"></param>
	public void RtPhoneLogin(LoginProtocolClient.SC_MobilePhoneLogin _buff)
	{
		// Same success path as RtLogin, but failures are reported through PhoneLoginFail.
		if (_buff.result == 0)
		{
			//保存用户游戏列表
			MyGirl.dataMgr.gameList.SaveGameInfoList(_buff.gamelist);

			if (MyGirl.sceneMgr.login != null)//登陆成功
			{
				MyGirl.sceneMgr.login.LoginComplete();
			}
		}
		else
		{
			if (MyGirl.sceneMgr.login != null)//登陆失败
			{
                MyGirl.sceneMgr.waitMask.Clear();
				MyGirl.sceneMgr.login.ui.errorTip.PhoneLoginFail(_buff.result);
			}

			Debug.Log("SC_MobilePhoneLogin : "+_buff.result);
		}
	}

    /// <summary>
    /// 选择故事
    /// </summary>
    /// <param name="_gameID"></param>
    public void SelectStroy(int _gameID)
    {
        LoginProtocolClient.CS_SelectGame c = new CS_SelectGame();
        // The reply to this request arrives in RtSelectStroy with the selected game's host, port,
        // sign and resource, download and payment addresses.
        c.gameid = _gameID;
        //发送信息
        SendCmd(c);
    }

    /// <summary>
    /// 确定当前要玩的游戏
    /// </summary>
    /// <param name="_buff"></param>
    public void RtSelectStroy(LoginProtocolClient.SC_SelectGame _buff)
    {
        // All reply fields are stored before SelectComplete runs, so they are already in dataMgr
        // when the scene is notified.
        if (_buff.result == 0)
        {
            //保存游戏IP
            MyGirl.dataMgr.stroy.SaveIP(_buff.host);

            //保存游戏端口
            MyGirl.dataMgr.stroy.SavePort(_buff.port);

            //保存游戏Sign
            MyGirl.dataMgr.stroy.SaveSign(_buff.sign);

            //保存游戏ID
            MyGirl.dataMgr.stroy.SaveStroyID(_buff.gameid);

            //保存资源地址
            MyGirl.dataMgr.loading.SaveResourcesAddress(_buff.resourcepath);

            //保存下载地址
            MyGirl.dataMgr.loading.SaveLoadingAddress(_buff.downloadpath);

            //是否关闭动画条
            MyGirl.dataMgr.loading.SaveIsCloseLoadingBar(_buff.loadingclose);

            //保存充值地址
            MyGirl.dataMgr.charge.SaveChargeAddress(_buff.paypath);
            
            if (MyGirl.sceneMgr.startAndLoading != null)//选择故事成功
            {
                MyGirl.sceneMgr.startAndLoading.SelectComplete();
            }
        }
        else
        {
            // On failure nothing is saved, so values stored by an earlier successful selection
            // stay in dataMgr.
            MyGirl.sceneMgr.startAndLoading.SelectFail();
            Debug.Log("SC_SelectGame : "+_buff.result);
        }
    }
}
