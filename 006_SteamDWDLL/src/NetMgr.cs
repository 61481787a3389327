/*
 * Owns the callback queue, the heartbeat timer and the connectivity checker, and drives all three
 * from Run once per call. It points the shared NetService host, port and address family at a
 * server, then starts the socket service. The static NetService.SocketError string is polled to
 * detect failures, and each failure is handled once through check.NetError.
 */
using UnityEngine;
using System;
using System.Net.Sockets;
using SteamDWDLL;

public class NetMgr : MonoBehaviour
{
	
	public delegate void ConnectComplete();
	
	public ConnectComplete connectComplete;
	
	public NetCallBack callBack;
	
	public NetHeart heart;

	public NetCheck check;

	/// <summary>
	/// Advanced by ConnectSuccess, and reset to NULL from outside through SetNetPhase.
	/// </summary>
	private NetDef.NetPhase phase;
	
	/// <summary>
	/// Guards against handling the same socket error twice; it is cleared on close and set again by
	/// a connect or by a Run call that finds no error.
	/// </summary>
	private bool isConnect;

	public NetMgr ()
	{
	}
		
	public void Init ()
	{
		callBack = new NetCallBack ();
		callBack.Init ();
		heart = new NetHeart ();
		heart.Init ();
		check = gameObject.AddComponent<NetCheck> ();
		check.Init ();
		phase = NetDef.NetPhase.NULL;
	}
	
	/// <summary>
	/// While SocketError holds a known failure and isConnect is false, the method returns early, so
	/// queued callbacks are not drained until the error string is cleared.
	/// </summary>
	public void Run (float _time)
	{
		if (heart != null) {
			heart.Run (_time);
		}
		if (check != null) {
			check.Run (_time);
		}
		if (NetService.SocketError == "Write failure" ||  NetService.SocketError == "Read failure" || 
				NetService.SocketError == "Connect failure") {
			if (!isConnect) {
				return;
			}
			isConnect = false;
			// Only the read, write and connect failure branch discards pending callbacks; the
			// refused and unreachable branch keeps them.
			callBack.Clear ();
			Close ();
			check.NetError (NetService.SocketError);
			// Clearing the string after reporting lets the next Run call take the else branch
			// again.
			NetService.SocketError = string.Empty;
		} else if (NetService.SocketError == "Connection refused" || NetService.SocketError == "Network is unreachable") {
			if (!isConnect) {
				return;
			}
			isConnect = false;
			if (NetService.SocketError == "Connection refused") {
				Debug.Log (NetService.SocketError);
			} else if (NetService.SocketError == "Network is unreachable") {
				Debug.Log (NetService.SocketError);
			}
			Close ();
			check.NetError (NetService.SocketError);
			NetService.SocketError = string.Empty;
		} else {
			isConnect = true;
			callBack.CheckParamQueue ();
		}
	}
	
	/// <summary>
	/// Moves NULL to LOGIN and LOGIN to GAME; in GAME the phase stays unchanged, but the callback
	/// is still invoked.
	/// </summary>
	public void ConnectSuccess ()
	{
		if (phase == NetDef.NetPhase.NULL) {
			phase = NetDef.NetPhase.LOGIN;
		} else if (phase == NetDef.NetPhase.LOGIN) {
			phase = NetDef.NetPhase.GAME;
		}
		
		if (connectComplete != null) {
			connectComplete ();
		}
	}
	
	/// <summary>
	/// StopSocket discards the service singleton, so the next connect builds a fresh socket from
	/// the current host and port.
	/// </summary>
	public void Close ()
	{
		isConnect = false;
		NetService.LoginService.CurrentService ().StopSocket ();
	}
	
	/// <summary>
	/// The host and port must be set before StartService, because the service reads them only when
	/// it constructs its socket.
	/// </summary>
	public void ConnectLogin ()
	{
		isConnect = true;
		NetService.host = MyGirl.dataMgr.net.loginIP;
		NetService.port = MyGirl.dataMgr.net.loginPort;
		NetService.ipType = AddressFamily.InterNetwork;
		Debug.Log (NetService.host);
		Debug.Log (NetService.port);
		NetService.LoginService.CurrentService ().StartService ();
	}
	
	public void ConnectStroy ()
	{
		isConnect = true;
		NetService.host = MyGirl.dataMgr.stroy.GetIP ();
		NetService.port = MyGirl.dataMgr.stroy.GetPort ();
		NetService.ipType = AddressFamily.InterNetwork;
		Debug.Log (NetService.host);
		Debug.Log (NetService.port);
		NetService.LoginService.CurrentService ().StartService ();	
	}

	/// <summary>
	/// int.Parse throws on a non-numeric port before anything starts. GetIPv6 is expected to return
	/// "host&amp;&amp;type": for example, "h&amp;&amp;ipv6" selects IPv6 with host h, and any other
	/// type keeps IPv4 but still takes host h. An empty result leaves the previous host unchanged.
	/// </summary>
	public void getIPType (string serverIp, string serverPorts)
	{
		Debug.Log ("getIPType");
		NetService.port = int.Parse (serverPorts);  
		NetService.ipType = AddressFamily.InterNetwork;
		string _ipType = CheckIPV.GetIPv6 (serverIp, serverPorts);
		if (!string.IsNullOrEmpty (_ipType)) {
			string[] info = System.Text.RegularExpressions.Regex.Split (_ipType, "&&");
			if (info != null && info.Length >= 2) {
				string ipType = info [1];
				Debug.Log ("IPType : " + ipType);
				if (ipType == "ipv6") {
					NetService.host = info [0];
					NetService.ipType = AddressFamily.InterNetworkV6;
				} else {
					NetService.host = info [0];
				}
				Debug.Log ("host : " + NetService.host + " , port : " + NetService.port);  
			}     
		}
		NetService.LoginService.CurrentService ().StartService ();
	}
	
	public NetDef.NetPhase GetNetPhase ()
	{
		return phase;
	}
	
	public void SetNetPhase (NetDef.NetPhase _phase)
	{
		phase = _phase;
	}
}
