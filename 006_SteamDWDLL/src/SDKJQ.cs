/*
 * Bridges the JQ Android SDK: outgoing calls go to the Java activity given to Init, and results
 * come back through the JQ...CallBack methods that SDKMgr forwards. A purchase runs in two steps.
 * GetChargeOrder asks the game's charge server to create an order, then the coroutine hands the
 * returned order to the SDK through Pay. isCanPay allows one purchase at a time: it is cleared
 * when an order starts and set again on pay success, on pay failure or when the order request
 * fails.
 */
using UnityEngine;
using System.Collections;

public class SDKJQ : MonoBehaviour 
{
    private AndroidJavaObject currentActivity;
    private bool isInit;
    private bool isCanPay;

	/// <summary>
	/// Must run before Login, Logout, ExitOut, Pay or RoleInfo, since they all dereference
	/// currentActivity; it also resets isInit until the SDK reports back.
	/// </summary>
	public void Init(AndroidJavaObject _currentActivity)
	{
		currentActivity = _currentActivity;
		isInit = false;
		isCanPay = true;
	}

	public void JQInitCallBack()
	{
		Debug.Log("JQ InitCallBack");
		isInit = true;
	}

	public void JQLoginCallBack(string _data)
	{
		Debug.Log("JQ LoginCallBack : " + _data);
		
		MyGirl.sceneMgr.login.ui.sdkLogin.SDKLoginComplete(_data);
	}

	public void JQLogoutCallBack()
	{
		Debug.Log("JQ LogoutCallBack");

		// Reaction depends on the active story: YKQ notifies gameSet, YJ calls QuitGame, and with
		// neither nothing happens.
		if(MyGirl.dataMgr.stroy.IsYKQ())
		{
			MyGirl.sceneMgr.ykq.ui.gameSet.SDKLogoutComplete();
		}
		else if(MyGirl.dataMgr.stroy.IsYJ())
		{
			MyGirl.commandMgr.yj.QuitGame();
		}
	}

	public void JQExitOutCallBack()
	{
		Debug.Log("JQ ExitOutCallBack");

		if(MyGirl.dataMgr.stroy.IsYKQ())
		{
		}
		else if(MyGirl.dataMgr.stroy.IsYJ())
		{
		}
	}

	public void JQPayCallBack()
	{
		Debug.Log("JQ PayCallBack");
		
		isCanPay = true;
	}

	public void JQPayFailCallBack(string _data)
	{
		Debug.Log("JQ PayFailCallBack");

		isCanPay = true;

		// _data must be an integer string, since int.Parse throws otherwise, after isCanPay has
		// already been reset. For example, "5" looks up language SDK(5), and if that is empty the
		// tip shows "5" itself.
		int _errorCode = int.Parse(_data);
		string _errorString = MyGirl.language.SDK(_errorCode);
		if(string.IsNullOrEmpty(_errorString) == true)
		{
			_errorString = _data;
		}
		MyGirl.sceneMgr.tip.OpenTip(_errorString, true);
	}

	public void SDKInit()
	{
	}

	public void Login()
	{
		currentActivity.Call("sdk_login");
	}

	public void Logout()
	{
		currentActivity.Call("sdk_logout");
	}

	public void ExitOut()
	{
		currentActivity.Call("sdk_exit");
	}

	public void Pay(string _orderID, string _productCode, string _amount, string _productName, string _serverID, string _roleName, string _roleLevel, string _extraInfo)
	{
		// The Java method receives order ID, product code, product name, amount, role name, server
		// ID and extra info in that order, which differs from this method's parameter order;
		// _roleLevel is not passed.
		currentActivity.Call("sdk_pay", _orderID, _productCode, _productName, _amount, _roleName, _serverID, _extraInfo);
	}

	public void RoleInfo()
	{
		string _roleName = string.Empty;
		if(MyGirl.dataMgr.stroy.IsYKQ())
		{
			_roleName = MyGirl.sceneMgr.ykq.data.role.myName;
		}
		else if(MyGirl.dataMgr.stroy.IsYJ())
		{

		}
        // Sends the role name with a fixed second argument "1"; for YJ or no story the name is
        // empty.
        currentActivity.Call("sdk_commit", _roleName, "1");
	}

	public bool IsInit()
	{
		return isInit;
	}

	public void GetChargeOrder(string _payID, int _price, float _priceUSD, string _equipName, int _buyID)
	{	
		Debug.Log("JQ_SDK_GetOrder : Start ......");
		Debug.Log("JQ_SDK_isCanPay : " + isCanPay);

		// Guards against overlapping orders; while the flag is false, further requests are dropped
		// without notice.
		if(isCanPay == true)
		{
			isCanPay = false;

			JQChargeOrder _data = new JQChargeOrder();
			_data.price = _price;
			_data.priceUSD = _priceUSD;
			_data.equipName = _equipName;
			_data.buyID = _buyID;
			_data.payID = _payID;
			// Started by name, so renaming JQGetChargeOrder breaks this call without a compile
			// error.
			StartCoroutine("JQGetChargeOrder", _data);
		}
	}

	private IEnumerator JQGetChargeOrder(JQChargeOrder _data)
	{
		if(_data != null)
		{
			string _accountid = string.Empty;
			if(MyGirl.dataMgr.stroy.IsYKQ())
			{
				_accountid = MyGirl.sceneMgr.ykq.data.role.accountID.ToString();
			}
			else if(MyGirl.dataMgr.stroy.IsYJ())
			{
				_accountid = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
			}
			// Example: accountID 1001, buyID 5 and price 30 give
			// account_id=1001&buy_id=5&sp=<package>&amount=30&gameid=<story ID>. priceUSD,
			// equipName and payID are not sent.
			string _url = string.Concat("account_id=", _accountid, "&buy_id=", _data.buyID, "&sp=", MyGirl.dataMgr.login.GetPackageName(), "&amount=", _data.price.ToString(), "&gameid=", MyGirl.dataMgr.stroy.GetStroyID().ToString());
			Debug.Log("JQ_SDK_GetOrder: " + _url);
			Debug.Log("JQ_SDK_GetOrder: " + MyGirl.dataMgr.charge.GetChargeAddress());

			string _payUrl = string.Empty;
			_payUrl = MyGirl.dataMgr.charge.GetChargeAddress() + "/payjq/createorder.php?" + _url;
			Debug.Log("JQ_SDK_GetOrder url : " + _payUrl);
			WWW _www = new WWW(_payUrl);
			yield return _www;
			// Success needs a finished request, no error and a non-empty body; otherwise the pay
			// gate reopens so the player can try again.
			if(_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
			{
				JQPrepayInfo _info = new JQPrepayInfo();
				_info.prepay = new JQPrepay();
				_info = JsonUtility.FromJson<JQPrepayInfo>(_www.text);
				Debug.Log("JQ_SDK_GetOrder : Success ......");
				Debug.Log("JQ_SDK_GetOrder : " + _info.server_order_id);
				Debug.Log("JQ_SDK_GetOrder : " + _info.pay_id);
				if(MyGirl.dataMgr.stroy.IsYKQ())
				{
					// The shop item comes from buy_id in the server reply, not the requested
					// buyID; int.Parse throws if that field is missing or not numeric.
					ConfigDefYKQ.YKQShop _shop = MyGirl.configMgr.ykq.GetShopItem(int.Parse(_info.buy_id));
					if(_shop != null)
					{
						Debug.Log("JQ_SDK_GetOrder : " + _shop.priceUSD);
						Debug.Log("JQ_SDK_GetOrder : " + _shop.title);
						string _roleName = string.Empty;
						if(MyGirl.dataMgr.stroy.IsYKQ())
						{
							_roleName = MyGirl.sceneMgr.ykq.data.role.myName;
						}
						string _extraInfo = MyGirl.dataMgr.login.GetPackageName() + "," + MyGirl.dataMgr.stroy.GetStroyID().ToString();
						// The server order ID becomes the SDK order, pay_id the product code, the
						// shop's USD price the amount and the story ID the server ID; extra info
						// is "<package>,<story ID>".
						Pay(_info.server_order_id, _info.pay_id, _shop.priceUSD.ToString(), _shop.title, MyGirl.dataMgr.stroy.GetStroyID().ToString(), _roleName, "", _extraInfo);
					}
				}
				else if(MyGirl.dataMgr.stroy.IsYJ())
				{
					ConfigDefYJ.YJShop _shop = MyGirl.configMgr.yj.GetShopItem(int.Parse(_info.buy_id));
					Debug.Log("JQ_SDK_GetOrder : " + _shop.priceUSD);
					Debug.Log("JQ_SDK_GetOrder : " + _shop.title);
					string _roleName = string.Empty;
					if(MyGirl.dataMgr.stroy.IsYJ())
					{
						// For YJ the role name comes from data.role.name rather than myName.
						_roleName = MyGirl.sceneMgr.yj.data.role.name;
					}
					string _extraInfo = MyGirl.dataMgr.login.GetPackageName() + "," + MyGirl.dataMgr.stroy.GetStroyID().ToString();
					Pay(_info.server_order_id, _info.pay_id, _shop.priceUSD.ToString(), _shop.title, MyGirl.dataMgr.stroy.GetStroyID().ToString(), _roleName, "", _extraInfo);
				}
			}
			else
			{
				Debug.Log("JQ_SDK_GetOrder error : " + _www.error);
				isCanPay = true;
			}
		}
	}
}

/// <summary>
/// Carries the request values from GetChargeOrder into the coroutine.
/// </summary>
public class JQChargeOrder
{
	public string equipName;
	public string payID;
    public int price;
    public float priceUSD;
    public int buyID;
}

/// <summary>
/// Shape of the order reply; JsonUtility fills the fields whose names match the JSON keys exactly.
/// </summary>
public class JQPrepayInfo
{
	public string buy_id;
	public string pay_id;
	public string server_order_id;
	public JQPrepay prepay;
}

public class JQPrepay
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
