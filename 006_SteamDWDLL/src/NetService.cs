/*
 * Holds the static host, port and address family that the singleton LoginService reads when it
 * first creates its ClientSocket, plus the SocketError string that NetMgr polls. StopSocket throws
 * away both the socket and the singleton, so the next CurrentService call reconnects with the
 * current settings. Received bytes arrive through AnalySisData and are parsed into callbacks by
 * MyGirl.netMgr.callBack.
 */
using System;
using System.Net.Sockets;
using SteamDWDLL;
using UnityEngine;

using Message = RenveVik.Message;

public class NetService
{
	public static string host;
	public static int port;
	public static AddressFamily ipType;
	
	public static string SocketError = string.Empty;
		
	public class LoginService : NetService, IAnalysisData
	{		
		/// <summary>
		/// Created lazily by CurrentService and set to null by StopSocket.
		/// </summary>
		private static LoginService _loginSer;
		
		public LoginService ()
		{
			if (LoginSocket == null)
				LoginSocket = new ClientSocket (host, port, ipType);
		}
		
		public static LoginService CurrentService ()
		{
			if (_loginSer == null)
				_loginSer = new LoginService ();
			return _loginSer; 
		}
		
		ClientSocket LoginSocket;
		
		public void StartService ()
		{
			LoginSocket.Stop = true;
			LoginSocket.AnalysisHandler = this;
			LoginSocket.ConnectToServer ();
		}
		
		public bool GetServiceState ()
		{
			return LoginSocket.IsConnectionSuccessful;
		}
		
		public void SetServiceStateFalse ()
		{
			LoginSocket.IsConnectionSuccessful = false;
		}
	
		/// <summary>
		/// After this runs, the old instance has no socket, so callers must fetch a new one through
		/// CurrentService.
		/// </summary>
		public void StopSocket ()
		{
			LoginSocket.Stop = true;
			LoginSocket.DownConnect ();
			LoginSocket = null;
			_loginSer = null;
		}
	
		/// <summary>
		/// Parse failures and unparsed leftover bytes are only logged; the exception is not
		/// rethrown.
		/// </summary>
		public void AnalySisData (byte[] data)
		{
			try {
				OutStream os = new OutStream (data);
				MyGirl.netMgr.callBack.ParseMessage (null, os);
				if (os.getRemain () > 0) {
					tools.DebugLog ("parse data error,remains: " + os.getRemain ());
				}
			} catch (System.Exception e) {
				tools.DebugLog ("parse login data errer: " + e.Message); 
			}  
		}	
	
		public void SendCmd (byte[] data)
		{
			LoginSocket.Send (data);
		}
		
		public void SendCmd (Message msg)
		{
			SendCmd (msg.ToBytes ());
		}
    }

	public class tools
	{
		const bool dbgEnabled = true;
		
		public static void DebugLog (string text)
		{
			if (dbgEnabled == true)
				Debug.Log ("log:" + text);
		}
	}
}
