/*
 * Declares native WeChat functions for iOS, linked through "__Internal": login, link, share with a
 * timeline flag, and a check of whether the WeChat app is installed.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class SDKIOSWeiXin 
{
	[DllImport ("__Internal")]
	public static extern void _WXLogin();
	[DllImport ("__Internal")]
	public static extern void _WXLink();
	[DllImport ("__Internal")]
	public static extern void _WXShare(string title, string desc, string url, bool isTimeLine);
	[DllImport ("__Internal")]
	public static extern void _IsWXAppInstalled();
}
