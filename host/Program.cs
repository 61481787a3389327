// The start: does the engine's part. The engine creates the object the first scene holds (a
// ResourcesLab and a MyGirl) and runs frames; the scene prefabs are engine assets and stay empty.
// The login server's address is a setting: an argument or LOGIN_IP/LOGIN_PORT, this machine by
// default; errors are reported to LOG_URL, this machine by default.
using System;
using System.Threading;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        string loginIP = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("LOGIN_IP") ?? "127.0.0.1";
        int loginPort = int.Parse(args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("LOGIN_PORT") ?? "22000");

        GameObject root = new GameObject("MyGirl");
        root.AddComponent<ResourcesLab>();
        root.AddComponent<MyGirl>();
        MyGirl.dataMgr.net.loginIP = loginIP;
        MyGirl.dataMgr.net.loginPort = loginPort;
        MyGirl.logTools.logUrl = Environment.GetEnvironmentVariable("LOG_URL") ?? "http://127.0.0.1:22080/log";

        Console.WriteLine("MyGirl started, login server " + loginIP + ":" + loginPort + "; running frames, Ctrl+C stops");
        bool stop = false;
        Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop = true; };
        while (!stop)
        {
            EngineHost.Frame(1f / 30f);
            Thread.Sleep(33);
        }
        MyGirl.netMgr.Close();
    }
}
