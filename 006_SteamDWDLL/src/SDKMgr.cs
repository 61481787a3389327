/*
 * Owns the platform SDK bridge. Init reads the current Android activity through JNI and, depending
 * on the login channel, attaches either an SDKWeiXin or an SDKJQ component to this GameObject. The
 * callback methods forward native results to whichever of the two exists, and Charge starts a
 * purchase on it. On any other channel, callbacks only log and charges do nothing.
 */
using UnityEngine;

public class SDKMgr : MonoBehaviour 
{
    public SDKWeiXin weiXin;
    public SDKJQ jq;

    private AndroidJavaClass unityPlayer;
    private AndroidJavaObject currentActivity;
    private AndroidJavaClass androidCall;

	public void Init()
    {
        // AndroidJavaClass needs an Android player; the activity obtained here is shared with
        // whichever SDK component is created.
        unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        
        if(MyGirl.dataMgr.login.GetChannel() ==  DataLoginDef.PLATFORM_TYPE_NORMAL)
		{
            weiXin =  gameObject.AddComponent<SDKWeiXin>();
            weiXin.Init(currentActivity);
        }
        else if(MyGirl.dataMgr.login.GetChannel() ==  DataLoginDef.PLATFORM_TYPE_JQ_GANG_AO_TAI)
		{
            jq =  gameObject.AddComponent<SDKJQ>();
            jq.Init(currentActivity);
        }
    }

	public void SDKInitCallBack(string _data)
	{
		Debug.Log("SDK InitCallBack : " + _data);
		if(jq != null)
		{
			jq.JQInitCallBack();
		}
	}

    public void LoginCallBack(string _data)
    {
        Debug.Log("SDK LoginCallBack : " + _data);
        // WeChat is checked first, so if both components exist, as after CreateWX on the JQ
        // channel, JQ never receives login or pay results.
        if(weiXin != null)
		{
            weiXin.WeiXinLoginCallBack(_data);
        }
		else if(jq != null)
		{
			jq.JQLoginCallBack(_data);
		}
    }

	public void LogoutCallBack(string _data)
	{
		Debug.Log("SDK LogoutCallBack : " + _data);
		if(jq != null)
		{
			jq.JQLogoutCallBack();
		}
	}

	public void ExitOutCallBack(string _data)
	{
		Debug.Log("SDK ExitOutCallBack : " + _data);
		if(jq != null)
		{
			jq.JQExitOutCallBack();
		}
	}

    public void PayCallBack(string _data)
    {
		Debug.Log("SDK PayCallBack : " + _data);
		if(weiXin != null)
		{
			weiXin.WeiXinPayCallBack(_data);
		}
		else if(jq != null)
		{
			jq.JQPayCallBack();
		}
	}

	public void PayFailCallBack(string _data)
	{
		Debug.Log("SDK PayFailCallBack : " + _data);
		if(jq != null)
		{
			jq.JQPayFailCallBack(_data);
		}
	}

	/// <summary>
	/// Stored whatever the channel, since it does not depend on either SDK component.
	/// </summary>
	public void IosPriceCallBack(string _data)
	{
		Debug.Log("SDK IosPriceCallBack : " + _data);
		MyGirl.dataMgr.charge.SaveIosPrice(_data);
	}

    public void InstalledCallBack(string _data)
    {
		Debug.Log("InstalledCallBack : " + _data);
        if(weiXin != null)
        {
            weiXin.WeiXinInstalledCallBack(_data);
        }
    }

    public void LinkCallBack(string _data)
    {
        if(weiXin != null)
        {
            weiXin.WeiXinLinkCallBack(_data);
        }
    }

    public void ShareCallBack(string _data)
    {
        if(weiXin != null)
        {
            weiXin.WeiXinShareCallBack(_data);
        }
    }

	/// <summary>
	/// Also false on the WeChat channel, since only JQ reports initialisation.
	/// </summary>
	public bool IsSDKInit()
	{
		if(jq != null)
		{
			return jq.IsInit();
		}
		else
		{
			return false;
		}
	}

	public void SDKInit()
	{
		if(jq != null)
		{
			jq.SDKInit();
		}
	}

	public void Charge(string _payID, int _price, float _priceUSD, string _equipName, int _buyID)
	{
		if(weiXin != null)
		{
			// The WeChat order takes no USD price.
			weiXin.GetChargeOrder(_payID, _price, _equipName, _buyID);
		}
		else if(jq != null)
		{
			jq.GetChargeOrder(_payID, _price, _priceUSD, _equipName, _buyID);
		}
	}

	/// <summary>
	/// Adds an SDKWeiXin without calling its Init, so it holds no activity until Init is called on
	/// it.
	/// </summary>
	public void CreateWX()
	{
		weiXin = gameObject.AddComponent<SDKWeiXin>();
	}
}
