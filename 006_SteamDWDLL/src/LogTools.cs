using UnityEngine;
using System.Collections;

public class LogTools : MonoBehaviour
{
	//日志服务器地址
	public string logUrl = "http://203.0.113.12:100/init/mygirl_log.php";

	public void Init ()
	{
		Application.logMessageReceived += HandleLog;
	}

	/// <summary>
	/// Only errors and exceptions are sent; each one starts its own POST.
	/// </summary>
	private void HandleLog (string logString, string stackTrace, LogType logType)
	{
		//Need to check the log type for an exception.  
		if (logType == LogType.Exception || logType == LogType.Error) {
			string _error = logString + "\n" + stackTrace + "\n";

			StartCoroutine ("PostErrorToServer", _error);
		}
	}
	
	//IEnumerator that handles communication with our PHP file through a POST Request  
	private IEnumerator PostErrorToServer (string _error)
	{
		WWWForm form = new WWWForm ();
		form.AddField ("error", _error);
		//渠道
		form.AddField ("sp", MyGirl.dataMgr.login.GetPackageName ());

		//Post the URL to the site and create a download object to get the result.  
		WWW www = new WWW (logUrl, form);  
		yield return www;  
		if (www.isDone || !string.IsNullOrEmpty (www.error))  
		{  
			Debug.Log ("log request : " + www.text);
		}  
		www.Dispose ();
	}

}
