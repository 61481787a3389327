/*
 * Wraps native iOS functions for language lookup and clipboard copy, calling them only on the
 * iPhone player; the IPv6 lookup never calls native code.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class CheckIPV
{
	[DllImport("__Internal")]
	private static extern string getIPv6(string mHost, string mPort);

	public static string GetIPv6(string mHost, string mPort)
	{
		// Tags the host unchanged as IPv4 and ignores the port, e.g. "a.com" becomes
		// "a.com&&ipv4".
		return mHost + "&&ipv4";
	}

	[DllImport("__Internal")]
	private static extern int _GetLocalLanguage();

	public static int GetLocalLanguage()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return CheckIPV._GetLocalLanguage();
		}
		// All other platforms get 0.
		return 0;
	}

	[DllImport("__Internal")]
	private static extern void _CopyTextToClipboard(string text);

	public static void CopyTextToClipboard(string text)
	{
		// On other platforms the call does nothing.
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			CheckIPV._CopyTextToClipboard(text);
		}
	}
}
