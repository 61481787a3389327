/*
 * Runs sign-in through the jq SDK for any channel other than the normal platform. SDKLogin starts
 * the SDK, SDKLoginComplete stores the returned user ID and token, and Login sends them once a
 * session ID exists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SceneLoginUiSDK : MonoBehaviour
{
	public GameObject clickTip;

	public void Init()
	{
		Hide();
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void SDKLogin()
	{
		if (MyGirl.dataMgr.login.GetChannel() != DataLoginDef.PLATFORM_TYPE_NORMAL)
		{
			if (MyGirl.sdkMgr.jq != null && MyGirl.sdkMgr.jq.IsInit())
			{
				MyGirl.sdkMgr.jq.Login();
			}
		}
	}

	public void SDKLoginComplete(string _data)
	{
		if (MyGirl.dataMgr.login.GetChannel() != DataLoginDef.PLATFORM_TYPE_NORMAL)
		{
			if (MyGirl.sdkMgr.jq != null && MyGirl.sdkMgr.jq.IsInit())
			{
				// Splits the SDK reply on commas: for example, "abc,xyz" saves user ID abc and
				// token xyz. Fewer than two parts saves nothing, and extra parts are ignored.
				List<string> list = MyGirl.utilString.CutString(_data, ',');
				if (list != null && list.Count >= 2)
				{
					MyGirl.dataMgr.account.SaveJQUserID(list[0]);
					MyGirl.dataMgr.account.SaveJQToken(list[1]);
					SDKJQLogin(_data);
				}
			}
		}
	}

	void SDKJQLogin(string _data)
	{
		if (MyGirl.dataMgr.net.IsConnect())
		{
			// Without a session ID, only a session is opened; _data is not used.
			if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
			{
				MyGirl.sceneMgr.waitMask.Open("登录中");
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
        var packageName = MyGirl.dataMgr.login.GetPackageName();
        var deviceID = MyGirl.dataMgr.login.GetDeviceID();
        var version = MyGirl.dataMgr.login.GetVersion();
        var channel = MyGirl.dataMgr.login.GetChannel();
        if (MyGirl.dataMgr.login.GetChannel() != DataLoginDef.PLATFORM_TYPE_NORMAL)
        {
            MyGirl.commandMgr.login.SDKLogin(packageName, version, deviceID, channel, MyGirl.dataMgr.account.GetJQUserID(), MyGirl.dataMgr.account.GetJQToken());
        }
    }
}
