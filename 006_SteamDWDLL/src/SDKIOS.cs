/*
 * Declares two native iOS charge functions resolved from the app binary itself through
 * "__Internal"; SDKWeiXin.Pay calls _SdkCharge on iPhone.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class SDKIOS 
{
	[DllImport ("__Internal")]
	public static extern void _SdkChargeInit();
	[DllImport ("__Internal")]
	public static extern void _SdkCharge(string payID, string order, string gameServerUrl, string serverId, string username);
}
