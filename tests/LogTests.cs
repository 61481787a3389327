/*
 * Checks that Debug.LogError output is posted as a form to MyGirl.logTools.logUrl, with the
 * message under error and the login package name under sp.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// Errors are posted to the log server, a listener on this machine here.
[Collection("client")]
public class LogTests
{
    [Fact]
    public void ErrorLogReachesTheLogServerWithThePackageName()
    {
        Client.Start();
        // Port 0 lets the system pick a free loopback port, and the probe is stopped so the
        // HttpListener can bind that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/log/");
        listener.Start();
        MyGirl.logTools.logUrl = "http://127.0.0.1:" + port + "/log/";
        var request = listener.GetContextAsync();

        // Only the first request is read, so a post for this plain log would be the one checked
        // and would fail the asserts.
        Debug.Log("not an error");
        Debug.LogError("config missing");
        Client.Until(() => request.IsCompleted);

        var form = System.Web.HttpUtility.ParseQueryString(new StreamReader(request.Result.Request.InputStream).ReadToEnd());
        Assert.StartsWith("config missing\n", form["error"]);
        Assert.Equal(MyGirl.dataMgr.login.GetPackageName(), form["sp"]);
        request.Result.Response.Close();
    }
}
