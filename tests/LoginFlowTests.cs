/*
 * Runs the client's login flow against StandInServers on loopback: SDK login, phone registration,
 * password login, reconnecting after a network error, and logging into a chosen story's server.
 * The constructor starts fresh servers on a new temporary folder and places blank login, story
 * list and start scenes on the lab. Dispose closes the network, resets the engine and removes the
 * folder, so no session or game list carries over between tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using Xunit;

// The client as MyGirl starts it, against the stand-in servers on this machine.
[Collection("client")]
public class LoginFlowTests : IDisposable
{
    readonly StandInServers servers;
    readonly ResourcesLab lab;

    public LoginFlowTests()
    {
        // Clears the static log hook, which the heartbeat test sets to its own queue.
        StandInServers.Log = null;
        string folder = Path.Combine(Path.GetTempPath(), "client-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        servers = StandInServers.Start(folder);
        lab = Client.Start();
        MyGirl.dataMgr.net.loginIP = "127.0.0.1";
        MyGirl.dataMgr.net.loginPort = servers.LoginPort;
        lab.sceneLoginObj = Client.Blank<SceneLogin>();
        lab.sceneStroyListObj = Client.Blank<SceneStroyList>();
        lab.sceneStartAndLoadingObj = Client.Blank<SceneStartAndLoading>();
    }

    public void Dispose()
    {
        MyGirl.netMgr.Close();
        EngineHost.Reset();
        servers.Dispose();
        // The folder is deleted only after the servers are disposed, since they were started on
        // it.
        Directory.Delete(servers.Folder, true);
    }

    [Fact]
    public void SDKLoginSavesTheSessionAndTheGameList()
    {
        // Without a device the partner SDK's calls go to a logged bridge.
        Client.Until(() => MyGirl.dataMgr.net.IsConnect());
        MyGirl.sdkMgr.SDKInitCallBack("");
        string called = null;
        // The handler keeps only the bridge line ending in .sdk_login, and it is removed right
        // after the click.
        Application.LogCallback log = (text, stack, type) => { if (text.EndsWith(".sdk_login")) called = text; };
        Application.logMessageReceived += log;
        MyGirl.sceneMgr.login.ui.bgBtn.onClick.Invoke();
        Application.logMessageReceived -= log;
        Assert.Equal("Android call com.unity3d.player.UnityPlayer.currentActivity.sdk_login", called);

        // Completes the login; the servers' reply gives game ids 1 and 2 and the user id jq-user.
        Client.SDKLogin();
        Assert.NotEmpty(MyGirl.dataMgr.login.GetLoginSessionID());
        Assert.Equal(new[] { 1, 2 }, MyGirl.dataMgr.gameList.GetGameInfoList().Select(g => g.gameid));
        Assert.Equal("jq-user", MyGirl.dataMgr.account.GetJQUserID());
    }

    [Fact]
    public void RegisterThenLogInWithAPasswordAndAWrongPasswordSavesNoList()
    {
        // The test channel (1) offers the account, phone and quick logins.
        typeof(DataLogin).GetField("platformType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(MyGirl.dataMgr.login, DataLoginDef.PLATFORM_TYPE_NORMAL);
        Client.Until(() => MyGirl.dataMgr.net.IsConnect());
        SceneLoginPhoneRegister register = MyGirl.sceneMgr.login.ui.phoneRegister;
        register.phoneText.text = "13800138000";
        register.verificationCodeText.text = "1234";
        register.passwordText.text = register.passwordAgainText.text = "secret1";
        register.registerBtn.onClick.Invoke();
        Client.Until(() => MyGirl.sceneMgr.stroyList != null);
        Assert.NotEmpty(MyGirl.dataMgr.login.GetLoginSessionID());

        // A dropped connection goes back to the login scene, which clears the list and connects anew.
        MyGirl.netMgr.check.NetError("test");
        // Pressing the OK button on the tip page that NetError shows is what returns the client to
        // the login scene.
        lab.canvasRoot.GetComponentInChildren<SceneTipPage>().okBtn.onClick.Invoke();
        Client.Until(() => MyGirl.sceneMgr.login != null && MyGirl.dataMgr.net.IsConnect());
        Assert.Empty(MyGirl.dataMgr.gameList.GetGameInfoList());

        SceneLoginUiPassword password = MyGirl.sceneMgr.login.ui.passwordLogin;
        password.userNameText.text = "13800138000";
        password.passwordText.text = "wrong1";
        password.loginBtn.onClick.Invoke();
        Client.Until(() => Client.TipText() != null);
        // The tip carries the server's result code, 1, and a failed login saves no game list.
        Assert.Equal("登录失败：1", Client.TipText());
        Assert.Empty(MyGirl.dataMgr.gameList.GetGameInfoList());

        password.passwordText.text = "secret1";
        password.loginBtn.onClick.Invoke();
        Client.Until(() => MyGirl.sceneMgr.stroyList != null);
        Assert.Equal(new[] { 1, 2 }, MyGirl.dataMgr.gameList.GetGameInfoList().Select(g => g.gameid));
        Assert.Equal("13800138000", MyGirl.dataMgr.account.GetUser());
    }

    /// <summary>
    /// Presses the list button at child gameID - 1, so game 1 is the first child, then presses
    /// start and waits until the start button is hidden.
    /// </summary>
    void StartStory(int gameID)
    {
        Client.SDKLogin();
        MyGirl.sceneMgr.stroyList.listRoot.GetChild(gameID - 1).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        SceneStartAndLoading start = MyGirl.sceneMgr.startAndLoading;
        start.startBtn.onClick.Invoke();
        Client.Until(() => !start.startBtn.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(StandInServers.YKQ)]
    [InlineData(StandInServers.YJ)]
    public void ChoosingAStoryLogsInOnItsServer(int gameID)
    {
        StartStory(gameID);

        Assert.Equal(gameID, MyGirl.dataMgr.stroy.GetStroyID());
        Assert.Equal("127.0.0.1", MyGirl.dataMgr.stroy.GetIP());
        Assert.Equal(servers.StoryPort, MyGirl.dataMgr.stroy.GetPort());
        Assert.NotEmpty(MyGirl.dataMgr.stroy.GetSign());
        Assert.NotEmpty(MyGirl.dataMgr.stroy.GetStroySessionID());
        // The GAME phase shows the client has moved from the login server to the story server at
        // StoryPort.
        Assert.Equal(NetDef.NetPhase.GAME, MyGirl.netMgr.GetNetPhase());
    }

    [Fact]
    public void TheYKQStorySendsAHeartbeatEveryFiveSecondsAndParsesTheReply()
    {
        StartStory(StandInServers.YKQ);
        var heard = new System.Collections.Concurrent.ConcurrentQueue<string>();
        // Server lines are collected only from here, after the story start.
        StandInServers.Log = heard.Enqueue;
        var logs = new System.Collections.Generic.List<string>();
        Application.logMessageReceived += (text, stack, type) => logs.Add(text);

        float start = Time.time;
        Client.Until(() => heard.Any(l => l.Contains("heartbeat")));
        // The first heartbeat must come between 4.9 and 6 seconds of engine time after the start.
        Assert.InRange(Time.time - start, 4.9f, 6f);
        // A never-true condition just runs the engine for 0.3 seconds, so the reply arrives and is
        // parsed without any log line about a parse error.
        EngineHost.RunUntil(() => false, 0.3f);
        Assert.DoesNotContain(logs, l => l.Contains("parse"));
        Assert.True(MyGirl.dataMgr.net.IsConnect());
    }
}
