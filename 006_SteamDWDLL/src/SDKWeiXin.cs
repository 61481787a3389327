/*
 * Drives WeChat login and payment on Android, with an iOS charge path. For login, the native side
 * returns an auth code, which WeiXinLoginGetToken exchanges at the WeChat OAuth endpoint for a
 * token saved in account data. WerXinGetUserInfo then reads that saved token, fetches the user's
 * unionid and starts the game's SDK login with it. For payment, GetChargeOrder asks the game's
 * charge server for an order, and Pay passes the prepay reply to the native payer.
 */
using UnityEngine;
using System.Collections;

public class SDKWeiXin : MonoBehaviour
{
	/// <summary>
	/// Lifetime in days passed to SaveWeiXin with each newly obtained token.
	/// </summary>
	public const int REFRESH_TOKEN_EXPIRES_DAY = 29;

    private AndroidJavaObject currentActivity;
    private const string APP_ID = "YOUR_WECHAT_APP_ID";
    private const string APP_SECRET = "YOUR_WECHAT_APP_SECRET";

	public void Init(AndroidJavaObject _currentActivity)
	{
		currentActivity = _currentActivity;
	}

	public void WeiXinLoginCallBack(string _data)
	{
		// "-1" is treated as no code: the wait mask is cleared and nothing else happens. Any other
		// value is used as the auth code.
		if(_data == "-1")
        {
            MyGirl.sceneMgr.waitMask.Clear();
        }
        else
        {
			StartCoroutine("WeiXinLoginGetToken", _data);
        }
	}

    public void WeiXinPayCallBack(string _data)
    {
		MyGirl.sceneMgr.tip.Clear();
        // "0" shows language entry 31; any other value shows entry 32 followed by the raw value,
        // so "-2" gives <entry 32>：-2.
        if(_data == "0")
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(31), true);
        }
        else
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.General(32) + "：" + _data, true);
        }
    }

    // 获取微信安装情况
    public void WeiXinInstalledCallBack(string _data)
    {
        // Skipped when the login scene is absent; only "1" shows the WeChat button, and any other
        // value hides it.
        if(MyGirl.sceneMgr.login != null)
        {
            if (_data == "1")
            {
                MyGirl.sceneMgr.login.ui.quickLogin.weiXinBtn.gameObject.SetActive(true);
            }
            else
            {
                MyGirl.sceneMgr.login.ui.quickLogin.weiXinBtn.gameObject.SetActive(false);
            }
        }
    }

    public void WeiXinLinkCallBack(string _data)
    {
		
	}

    public void WeiXinShareCallBack(string _data)
    {

    }

    private IEnumerator WeiXinLoginGetToken(string _data)
    {
		string _url = "https://api.weixin.qq.com/sns/oauth2/access_token?appid=" + APP_ID + "&secret=" + APP_SECRET + "&code=" + _data + "&grant_type=authorization_code";
        WWW _www = new WWW(_url);
        yield return _www;
        if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
        {
            WeiXinToken _wxt = new WeiXinToken();
			_wxt = JsonUtility.FromJson<WeiXinToken>(_www.text);
            MyGirl.dataMgr.account.SaveWeiXin(_wxt, REFRESH_TOKEN_EXPIRES_DAY);
			_www.Dispose();
		}

		// Runs even when the exchange fails; user info is then fetched with whatever token account
		// data already holds, or skipped if it holds none.
		StartCoroutine("WerXinGetUserInfo");
    }

    private IEnumerator WerXinGetUserInfo()
    {
        WeiXinToken _wxt = MyGirl.dataMgr.account.GetWeiXinToken();
        if (_wxt != null)
        {
			string _url = "https://api.weixin.qq.com/sns/userinfo?access_token=" + _wxt.access_token + "&openid=" + _wxt.openid;
            WWW _www = new WWW(_url);
            yield return _www;
            if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
            {
                WeiXinUserInfo _wui = new WeiXinUserInfo();
				_wui = JsonUtility.FromJson<WeiXinUserInfo>(_www.text);
                MyGirl.dataMgr.account.SaveWeiXinUserInfo(_wui);
                
				string _packageName = MyGirl.dataMgr.login.GetPackageName();
                string _deviceID = MyGirl.dataMgr.login.GetDeviceID();
                long _version = MyGirl.dataMgr.login.GetVersion();
                int _channel = MyGirl.dataMgr.login.GetChannel();
                // Passes the unionid from the user info reply, with an empty string as the last
                // argument.
                MyGirl.commandMgr.login.SDKLogin(_packageName, _version, _deviceID, _channel, _wui.unionid, string.Empty);
            }
        }
    }

	private IEnumerator WeiXinGetChargeOrder(WeiXinChargeOrder _data)
    {
		Debug.Log("WeiXinGetChargeOrder : " + _data.payID);
		Debug.Log("url : " + MyGirl.dataMgr.charge.GetChargeAddress());
        if (_data != null)
        {
			// Example: accountID 1001, buyID 5, price 30 and equipName gem give
			// account_id=1001&buy_id=5&sp=<package>&amount=30&buy_name=gem. The account always
			// comes from the YKQ role.
			string _url = "account_id=" + MyGirl.sceneMgr.ykq.data.role.accountID.ToString() + "&buy_id=" + _data.buyID + "&sp=" + MyGirl.dataMgr.login.GetPackageName() + "&amount=" + _data.price.ToString() + "&buy_name=" + _data.equipName;
			string _payUrl = string.Empty;
			_payUrl = MyGirl.dataMgr.charge.GetChargeAddress() + "/weixin/createorder.php?" + _url;
			WWW _www = new WWW(_payUrl);
            yield return _www;

			Debug.Log("error : " + _www.error);
			Debug.Log("url : " + _payUrl);

			// On a failed request nothing further happens: WeChat charges have no pay gate to
			// reset and show no tip here.
			if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
			{
				Debug.Log("text : " + _www.text);
				WeiXinPrepayInfo _info = new WeiXinPrepayInfo();
				_info.prepay = new WeiXinPrepay();
				// WeiXinPrepay is marked Serializable, so JsonUtility also fills the nested prepay
				// object that Pay reads.
				_info = JsonUtility.FromJson<WeiXinPrepayInfo>(_www.text);
				Pay(_info);
            }
        }
    }

    public void Login()
    {
        // Each of these methods calls a Java method of the same name on the activity stored by
        // Init.
        currentActivity.Call("_WXLogin");
    }

    public void Link()
    {
        currentActivity.Call("_WXLink");
    }

    public void Share()
    {
        currentActivity.Call("_WXShare");
    }

    public void IsInstalled()
    {
        currentActivity.Call("_IsWXAppInstalled");
    }

	public void GetChargeOrder(string _payID, int _price, string _equipName, int _buyID)
	{
		WeiXinChargeOrder _data = new WeiXinChargeOrder();
        _data.price = _price;
        _data.equipName = _equipName;
		_data.payID = _payID;
		_data.buyID = _buyID;
        // Started by name, so the coroutine method must keep the name WeiXinGetChargeOrder.
        StartCoroutine("WeiXinGetChargeOrder", _data);
    }

    private void Pay(WeiXinPrepayInfo _info)
	{
		// On iPhone the native charge gets pay_id, server order ID, charge address, package name
		// as serverId and YKQ account ID as username. Elsewhere, Java _WXPay gets prepayid,
		// noncestr, sign and timestamp in that order.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
			SDKIOS._SdkCharge(_info.pay_id, _info.server_order_id, MyGirl.dataMgr.charge.GetChargeAddress(), MyGirl.dataMgr.login.GetPackageName(), MyGirl.sceneMgr.ykq.data.role.accountID.ToString());
        }
        else
        {
            string _appStr = _info.prepay.prepayid;
            string _noncestrStr = _info.prepay.noncestr;
            string _signStr = _info.prepay.sign;
            string _timestampStr = _info.prepay.timestamp;
            currentActivity.Call("_WXPay", _appStr, _noncestrStr, _signStr, _timestampStr);
        }
	}
}

/// <summary>
/// Filled from the OAuth reply by exact JSON key name; keys not present in the reply leave the
/// default values.
/// </summary>
public class WeiXinToken
{
    public string openid;
    public string access_token;
    public int access_token_expires_in;
    public string refresh_token;
    public int refresh_token_expires_in;
}

public class WeiXinUserInfo
{
    public string nickname;
    public string unionid;
}

public class WeiXinChargeOrder
{
	public string equipName;
	public string payID;
    public int price;
    public int buyID;
}

/// <summary>
/// Charge server reply; prepay holds the values Pay forwards on Android.
/// </summary>
public class WeiXinPrepayInfo
{
	public string buy_id;
	public string pay_id;
	public string server_order_id;
	public WeiXinPrepay prepay;
}

[System.Serializable]
public class WeiXinPrepay
{
	public bool success; 
	public string noncestr;
    public string prepayid;
    public string appid;
    public string package;
    public string partnerid;
    public string timestamp;
    public string sign;
    public string return_msg;
}
