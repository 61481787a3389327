/*
 * Checks that the config manager parses the tables saved through the loader, together with the
 * story bundle, for whichever story id is saved, and that lookups and language strings then come
 * from that story's rows. Each test starts a fresh client in the constructor and resets the engine
 * host in Dispose. Every test saves its tables before calling Analytical, because Analytical reads
 * whatever has been saved up to that point. The first test parses story 1 and then story 2 in
 * turn. The second checks how placeholders are filled and which scenes ignore the page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using Xunit;

// Config tables parsed from the saved config text, then looked up; language rows filled.
[Collection("client")]
public class ConfigTests : IDisposable
{
    /// <summary>
    /// Client.Start resets the host and builds a new MyGirl root, so each test begins from that
    /// state and not from the previous test's managers.
    /// </summary>
    public ConfigTests()
    {
        Client.Start();
    }

    public void Dispose() { EngineHost.Reset(); }

    // Saves each table as the loader does; the tables a test does not read are empty.
    static void Save(string[] names, params (string name, string text)[] tables)
    {
        // Every listed table is saved as an empty object first, and the given tables are saved
        // after them, so for a name in both lists the given text is the last one saved.
        foreach (string n in names) MyGirl.resourcesMgr.load.SaveConfig(n, "{}");
        foreach (var t in tables) MyGirl.resourcesMgr.load.SaveConfig(t.name, t.text);
    }

    // The story bundle: a zip archive of named story tables.
    static AssetBundle Bundle(string name, string text)
    {
        var mem = new MemoryStream();
        // Passing leaveOpen as true keeps mem usable after the archive is disposed. Disposing the
        // archive is what writes its directory, which is why ToArray runs only after both usings
        // have closed.
        using (var zip = new ZipArchive(mem, ZipArchiveMode.Create, true))
        using (var w = new StreamWriter(zip.CreateEntry(name).Open())) w.Write(text);
        return AssetBundle.LoadFromMemory(mem.ToArray());
    }

    /// <summary>
    /// Story 1 parses these tables and story 2 parses the yj_ set below, so each table set must
    /// match the story id saved before it.
    /// </summary>
    static readonly string[] YKQTables = { "basicInfo", "affairInfo", "mainStoryInfo", "itemInfo", "videoInfo", "signinInfo", "weekTaskInfo",
        "shangchengInfo", "storyResInfo", "clothesInfo", "guideInfo", "richangInfo", "richanglineInfo", "languageInfo" };
    static readonly string[] YJTables = { "yj_basic", "yj_affair", "yj_lianai", "yj_video", "yj_storyRes", "yj_item", "yj_shangcheng", "yj_signin",
        "yj_character", "yj_equipment", "yj_cloth", "yj_ccloth", "yj_label", "yj_compose", "yj_level", "yj_mainlevel", "yj_equiplevel",
        "yj_instance", "yj_instanceall", "yj_guide", "yj_language" };

    [Fact]
    public void AnalyticalParsesTheStoryTablesAndLanguageRowsOfTheActiveStory()
    {
        // The saved story id decides which table set Analytical reads; id 1 reads the ykq tables
        // saved next.
        MyGirl.dataMgr.stroy.SaveStroyID(1);
        Save(YKQTables,
            ("signinInfo", "{\"Data\":[{\"week\":1,\"day\":1,\"item\":7},{\"week\":1,\"day\":2,\"item\":8},{\"week\":2,\"day\":2,\"item\":9}]}"),
            ("affairInfo", "{\"Data\":[{\"id\":5,\"tile\":\"雨天\"}]}"),
            ("storyResInfo", "{\"Data\":[{\"name\":\"701\",\"type\":7},{\"name\":\"bg1\",\"type\":2}]}"),
            ("languageInfo", "{\"Data\":[{\"scene\":1,\"page\":0,\"index\":3,\"language\":\"<?>有<?>个\"},{\"scene\":4,\"page\":1,\"index\":3,\"language\":\"背包<?>\"}]}"));
        // The loader downloads the story bundle only while none is held.
        Assert.True(MyGirl.resourcesMgr.load.GetStoryAssetBundle() == null);
        MyGirl.resourcesMgr.load.SaveStoryAssetBundle(Bundle("701", "{\"Data\":[{\"id\":1,\"text\":\"你好\",\"textselect\":[{\"id\":2,\"result\":\"{money=1}\"}]}]}"));

        MyGirl.configMgr.Analytical();

        // GetSign(1, 2) has to match both week and day. It takes the week 1, day 2 row with item
        // 8, not the week 2, day 2 row with item 9.
        Assert.Equal(8, MyGirl.configMgr.ykq.GetSign(1, 2).item);
        Assert.Equal("雨天", MyGirl.configMgr.ykq.GetEventInfo(5).tile);
        ConfigDefYKQ.YKQStory[] story = MyGirl.configMgr.ykq.GetStroyInfo("701");
        Assert.Equal("你好", story[0].text);
        Assert.Equal("{money=1}", story[0].textselect[0].result);
        // The scene 1 row with index 3 is "<?>有<?>个". Each <?> is replaced in turn from the list,
        // so 安 and 3 give 安有3个.
        Assert.Equal("安有3个", MyGirl.language.General(3, new List<string> { "安", "3" }));
        // Scene 4 has only one row with index 3, "背包<?>" on page 1, so filling it with 满 gives
        // 背包满.
        Assert.Equal("背包满", MyGirl.language.ykq.Bag(3, new List<string> { "满" }));

        MyGirl.dataMgr.stroy.SaveStroyID(2);
        Save(YJTables,
            ("yj_signin", "{\"Data\":[{\"week\":1,\"day\":1},{\"week\":2,\"day\":1}]}"),
            ("yj_affair", "{\"Data\":[{\"id\":9,\"tile\":\"初见\"}]}"),
            ("yj_storyRes", "{\"Data\":[{\"name\":\"801\",\"type\":7}]}"),
            ("yj_language", "{\"Data\":[{\"scene\":4,\"page\":16,\"index\":1,\"language\":\"买<?>\"}]}"));
        MyGirl.resourcesMgr.load.SaveStoryAssetBundle(Bundle("801", "{\"Data\":[{\"id\":1,\"text\":\"初次\"}]}"));

        MyGirl.configMgr.Analytical();

        // Only one of the two yj_signin rows has week 2, so GetSignList(2) holds a single entry.
        Assert.Single(MyGirl.configMgr.yj.GetSignList(2));
        Assert.Equal("初见", MyGirl.configMgr.yj.GetEvent(9).tile);
        Assert.Equal("初次", MyGirl.configMgr.yj.GetStroyInfo("801")[0].text);
        // The only yj_language row is scene 4, page 16, index 1, "买<?>"; filling it with 花 gives
        // 买花.
        Assert.Equal("买花", MyGirl.language.yj.Shop(1, new List<string> { "花" }));
        // After the second parse, the story 1 language row for index 3 no longer answers, so
        // General(3) gives an empty string instead of the old text.
        Assert.Equal(string.Empty, MyGirl.language.General(3, new List<string> { "安" }));
    }

    [Fact]
    public void PlaceholdersBeyondTheListStayAndScenesOneAndFiveIgnoreThePage()
    {
        MyGirl.dataMgr.stroy.SaveStroyID(1);
        Save(YKQTables, ("languageInfo", "{\"Data\":[{\"scene\":5,\"page\":3,\"index\":1,\"language\":\"充值\"},{\"scene\":1,\"page\":2,\"index\":1,\"language\":\"通用\"},"
            + "{\"scene\":2,\"page\":1,\"index\":1,\"language\":\"登录\"}]}"));
        MyGirl.configMgr.Analytical();

        // Placeholders are filled left to right from the list. With one value, only the first <?>
        // becomes a, and the later two stay as written.
        Assert.Equal("a<?>b<?>", MyGirl.language.GetString("<?><?>b<?>", new List<string> { "a" }));
        // List values beyond the placeholders are ignored, so the 2 is never used.
        Assert.Equal("x1y", MyGirl.language.GetString("x<?>y", new List<string> { "1", "2" }));
        // SDK is given no page, yet it finds the scene 5 row stored under page 3. General does the
        // same for the scene 1 row on page 2.
        Assert.Equal("充值", MyGirl.language.SDK(1));
        Assert.Equal("通用", MyGirl.language.General(1));
        // Scene 2 does use the page. Login(1) gives an empty string here, while Language(2, 1, 1)
        // reaches the same row by naming page 1.
        Assert.Equal(string.Empty, MyGirl.language.Login(1, null));
        Assert.Equal("登录", MyGirl.language.Language(2, 1, 1, null));
    }
}
