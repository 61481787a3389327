/*
 * When the application gains focus and checking is enabled, pings a host each second and, if no
 * reply arrives in time, tears down the connection and offers a return to the login scene. Start
 * and End toggle the timer that Run resets every 180 seconds.
 */
using UnityEngine;
using System.Collections;

public class NetCheck : MonoBehaviour
{

	private bool isCheck;
	private bool isStart;
	private float startTime;
	private Ping ping;

	public NetCheck ()
	{
	}

	public void Init ()
	{
		isCheck = false;
		isStart = false;
		startTime = 0;
	}

	void OnApplicationFocus ()
	{
		CheckConnect ();
	}

	public void Run (float _time)
	{
		if (isStart && _time - startTime >= 180f) {
			startTime = _time;
		}
	}
	
	private void CheckConnect ()
	{
		if (isCheck) {	
			StartCoroutine ("PingConnect");
		}
	}

	/// <summary>
	/// The counter is checked before it is incremented, so the error fires on the twelfth
	/// one-second wait: after waits 1 to 11 it reaches 11, and the check after wait 12 sees 11 &gt;
	/// 10.
	/// </summary>
	private IEnumerator PingConnect ()
	{
		ping = new Ping ("www.baidu.com");
	
		int _outTime = 0;
		while (!ping.isDone) {
			yield return new WaitForSeconds (1f);	
			if (_outTime > 10) {
				NetError ("超时");
				yield break;
			}
			_outTime ++;	
		}	

		if (ping.isDone) {
			yield return ping.time;
		}
	}

	/// <summary>
	/// Stops this checker, the heartbeat and the socket, resets the phase to NULL, clears the
	/// session and connection flag, then shows a tip whose OK button calls BackToLogin.
	/// </summary>
	public void NetError (string _tip)
	{
		End ();
		MyGirl.sceneMgr.waitMask.Clear ();
		MyGirl.netMgr.heart.End ();
		MyGirl.netMgr.SetNetPhase (NetDef.NetPhase.NULL);
		MyGirl.netMgr.Close ();
		MyGirl.dataMgr.login.ClearLoginSessionID ();
		MyGirl.dataMgr.net.SetIsConnect (false);
		MyGirl.sceneMgr.tip.okBtnClickFun = BackToLogin;
		MyGirl.sceneMgr.tip.OpenTip ("网络异常：" + _tip + ",请检查你的网络并点击确定重新连接", true);
	}
	
	/// <summary>
	/// Ends the YKQ guide only when that scene exists, then opens the login scene.
	/// </summary>
	void BackToLogin ()
	{
		MyGirl.sceneMgr.waitMask.Clear ();
		if (MyGirl.dataMgr.stroy.IsYKQ () && MyGirl.sceneMgr.ykq != null) {
			MyGirl.sceneMgr.ykq.ui.guide.EndGuide ();
		}
		MyGirl.sceneMgr.OpenScene (SceneDef.SceneType.LOGIN, 0);
	}

	public void Start ()
	{
		startTime = Time.time;
		isStart = true;
	}
	
	public void End ()
	{
		isStart = false;
	}
}
