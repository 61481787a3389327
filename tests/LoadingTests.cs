using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// The story server's resource list for a served folder is downloaded, then loading finishes.
[Collection("client")]
public class LoadingTests : IDisposable
{
    /// <summary>
    /// A new Guid in each folder name keeps every test's folders apart, since each test gets its
    /// own instance.
    /// </summary>
    readonly string folder = Path.Combine(Path.GetTempPath(), "client-res-" + Guid.NewGuid().ToString("N"));
    readonly string persistent = Path.Combine(Path.GetTempPath(), "client-data-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Stays null until a test starts the servers, which is why Dispose uses a null check.
    /// </summary>
    StandInServers servers;

    // A bundle as the resource server serves it: a zip archive holding one named asset.
    void Bundle(string path, string asset, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
        using (StreamWriter w = new StreamWriter(zip.CreateEntry(asset).Open())) w.Write(text);
    }

    public LoadingTests()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", persistent);
        // Each table is its own archive under AndroidConfig, named after the table with no
        // extension and holding one entry of the same name.
        foreach (string table in new[] { "basicInfo", "affairInfo", "mainStoryInfo", "itemInfo", "videoInfo", "signinInfo", "weekTaskInfo",
            "shangchengInfo", "clothesInfo", "guideInfo", "richangInfo", "richanglineInfo" })
            Bundle(Path.Combine(folder, "AndroidConfig", table), table, "{}");
        Bundle(Path.Combine(folder, "AndroidConfig", "storyResInfo"), "storyResInfo", "{\"Data\":[{\"name\":\"701\",\"type\":7}]}");
        Bundle(Path.Combine(folder, "AndroidConfig", "languageInfo"), "languageInfo", "{\"Data\":[{\"scene\":1,\"page\":0,\"index\":7,\"language\":\"欢迎<?>\"}]}");
        // The story bundle's entry is named 701, the story that storyResInfo lists with type 7.
        Bundle(Path.Combine(folder, "AndroidRes", "storyconfig"), "701", "{\"Data\":[{\"id\":1,\"text\":\"你好\"}]}");
        Directory.CreateDirectory(Path.Combine(folder, "Video"));
        File.WriteAllBytes(Path.Combine(folder, "Video", "intro.mp4"), new byte[] { 1, 2, 3 });
    }

    public void Dispose()
    {
        MyGirl.netMgr.Close();
        EngineHost.Reset();
        servers?.Dispose();
        // Clearing the variable keeps later code from pointing at a folder that is about to be
        // deleted.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", null);
        Directory.Delete(folder, true);
        // The persistent folder exists only if something was written there, and Directory.Delete
        // throws on a missing folder, so it is checked first.
        if (Directory.Exists(persistent)) Directory.Delete(persistent, true);
    }

    [Fact]
    public void TheServedListIsDownloadedThenLoadingFinishes()
    {
        var heard = new System.Collections.Concurrent.ConcurrentQueue<string>();
        // The wait below searches the lines collected here for "loading finish".
        StandInServers.Log = heard.Enqueue;
        // Only the YKQ game is served, so SDK login opens the start scene and not the story list.
        servers = StandInServers.Start(folder, games: new[] { StandInServers.YKQ });
        ResourcesLab lab = Client.Start();
        MyGirl.dataMgr.net.loginIP = "127.0.0.1";
        MyGirl.dataMgr.net.loginPort = servers.LoginPort;
        // Blank prefabs stand in for the scenes that the login flow opens.
        lab.sceneLoginObj = Client.Blank<SceneLogin>();
        lab.sceneStartAndLoadingObj = Client.Blank<SceneStartAndLoading>();
        Client.SDKLogin();
        SceneStartAndLoading start = MyGirl.sceneMgr.startAndLoading;
        // Pressing start is what begins downloading the served resource list.
        start.startBtn.onClick.Invoke();

        Client.Until(() => heard.Any(l => l.Contains("loading finish")));
        // A full bar of 1 shows that loading ran to the end.
        Assert.Equal(1f, start.barImg.fillAmount);
        // 16 matches the files the constructor writes: 12 empty tables, storyResInfo,
        // languageInfo, storyconfig and intro.mp4.
        Assert.Equal(16, MyGirl.dataMgr.loading.GetLoadingInfoList().Count);
        Assert.Contains("欢迎", MyGirl.resourcesMgr.load.GetConfig("languageInfo"));
        // The languageInfo row for scene 1, index 7 is 欢迎<?>, and 你 fills the placeholder.
        Assert.Equal("欢迎你", MyGirl.language.General(7, new System.Collections.Generic.List<string> { "你" }));
        Assert.Equal("你好", MyGirl.configMgr.ykq.GetStroyInfo("701")[0].text);
        // The video is stored as a file at the path GetVideo gives, with the served bytes
        // unchanged.
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(MyGirl.resourcesMgr.load.GetVideo("intro")));
    }

    [Fact]
    public void AMissingFileReportsFailure()
    {
        StandInServers.Log = null;
        // No games are passed and the client never logs in. Instead, the test supplies the
        // resource address and the list to load itself.
        servers = StandInServers.Start(folder);
        Client.Start();
        bool failed = false, complete = false;
        // Either callback ends the wait, and the assertion then checks that it was the failure
        // callback that fired.
        MyGirl.loadingMgr.loadingFail = () => failed = true;
        MyGirl.loadingMgr.loadingComplete = () => complete = true;
        MyGirl.dataMgr.loading.SaveResourcesAddress(servers.ResourceAddress(StandInServers.YKQ));
        // Of the three entries, only languageInfo exists on the server; lostvideo and missing do
        // not.
        MyGirl.dataMgr.loading.SaveLoadingInfo(1, "languageInfo", 1);
        MyGirl.dataMgr.loading.SaveLoadingInfo(5, "lostvideo", 1);
        MyGirl.dataMgr.loading.SaveLoadingInfo(1, "missing", 1);

        MyGirl.loadingMgr.StartLoading();
        Client.Until(() => failed || complete);
        Assert.True(failed);
        // languageInfo, which the server has, stays saved even though the list as a whole fails.
        Assert.NotNull(MyGirl.resourcesMgr.load.GetConfig("languageInfo"));
        // The absent video leaves its PlayerPrefs entry unset, so reading it gives the default 0.
        Assert.Equal(0, PlayerPrefs.GetInt("lostvideo", 0));
    }
}
