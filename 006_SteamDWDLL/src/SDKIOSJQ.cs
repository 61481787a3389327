/*
 * Declares native JQ SDK entry points linked into the iOS binary through "__Internal" for init,
 * login, logout and product purchase. The purchase call takes all of its values as strings.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class SDKIOSJQ 
{
	[DllImport ("__Internal")]
	public static extern void JQ_SDKInit();
    [DllImport("__Internal")]
    public static extern void JQ_Login();
    [DllImport("__Internal")]
    public static extern void JQ_Logout();
    [DllImport("__Internal")]
	public static extern void JQ_BuyProduct(string _orderID, string _productCode, string _amount, string _productName, string _serverID, string _roleName, string _roleLevel, string _extraInfo);
}
