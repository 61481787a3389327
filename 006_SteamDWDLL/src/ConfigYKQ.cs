/*
 * Holds the game's configuration tables in memory. Analytical reads each table's JSON text from
 * the resource loader and deserializes it with JsonUtility into a ConfigList field. It then loads
 * one story table per type-7 resource entry from the story asset bundle into a dictionary keyed by
 * that entry's name. The getters only query those fields: each single-item lookup scans a table's
 * Data list from the start and returns the first match or null, and each filtered lookup builds a
 * new list. Analytical must run before any getter, since until then each field holds only the
 * ConfigList object created at its declaration.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConfigYKQ
{
    ConfigDef.ConfigList<ConfigDefYKQ.YKQBase> basicInfo = new ConfigDef.ConfigList<ConfigDefYKQ.YKQBase>();//基础表
    ConfigDef.ConfigList<ConfigDefYKQ.YKQAffairInfo> affairInfo = new ConfigDef.ConfigList<ConfigDefYKQ.YKQAffairInfo>();//事件表
    ConfigDef.ConfigList<ConfigDefYKQ.YKQMainStory> mainStory = new ConfigDef.ConfigList<ConfigDefYKQ.YKQMainStory>();//伏笔表
    /// <summary>
    /// Keyed by a storyResInfo entry name. Only Analytical adds to it and nothing in this class
    /// removes entries, so a repeated Analytical keeps the first table loaded under each name.
    /// </summary>
    Dictionary<string, ConfigDef.ConfigList<ConfigDefYKQ.YKQStory>> storyInfo = new Dictionary<string, ConfigDef.ConfigList<ConfigDefYKQ.YKQStory>>();//剧情表
    ConfigDef.ConfigList<ConfigDefYKQ.YKQEquip> equip = new ConfigDef.ConfigList<ConfigDefYKQ.YKQEquip>();//装备表

    ConfigDef.ConfigList<ConfigDefYKQ.YKQVideo> videoInfo = new ConfigDef.ConfigList<ConfigDefYKQ.YKQVideo>();//视频

    ConfigDef.ConfigList<ConfigDefYKQ.YKQSignin> signinInfo = new ConfigDef.ConfigList<ConfigDefYKQ.YKQSignin>();//新手签到
    ConfigDef.ConfigList<ConfigDefYKQ.YKQWeekTask> weekTaskInfo = new ConfigDef.ConfigList<ConfigDefYKQ.YKQWeekTask>();//每周任务

    ConfigDef.ConfigList<ConfigDefYKQ.YKQShop> shopInfo = new ConfigDef.ConfigList<ConfigDefYKQ.YKQShop>();//商城栏
    ConfigDef.ConfigList<ConfigDefYKQ.YKQStoryRes> storyResInfo = new ConfigDef.ConfigList<ConfigDefYKQ.YKQStoryRes>();//资源原表
    ConfigDef.ConfigList<ConfigDefYKQ.YKQWardrobe> wardrobeInfo = new ConfigDef.ConfigList<ConfigDefYKQ.YKQWardrobe>();//衣柜表

    ConfigDef.ConfigList<ConfigDefYKQ.YKQGuide> guideInfo = new ConfigDef.ConfigList<ConfigDefYKQ.YKQGuide>();//引导表
    ConfigDef.ConfigList<ConfigDefYKQ.YKQDaily> dailyInfo = new ConfigDef.ConfigList<ConfigDefYKQ.YKQDaily>();//日常表
    ConfigDef.ConfigList<ConfigDefYKQ.YKQStroyLine> stroyLineInfo = new ConfigDef.ConfigList<ConfigDefYKQ.YKQStroyLine>();//剧情路线表全部剧情表


    public ConfigYKQ()
    {

    }

    public void Init()
    {
    }

    public void Clear()
    {
    }

    /// <summary>
    /// Each assignment replaces the earlier table object as a whole. storyResInfo must be assigned
    /// before the bundle loop below, because the loop walks its entries to decide which story
    /// assets to load.
    /// </summary>
    public void Analytical()
    {
        // The config names passed to GetConfig differ from some field names (itemInfo feeds equip,
        // clothesInfo feeds wardrobeInfo, shangchengInfo feeds shopInfo), so renaming a field does
        // not change which config is read.
        string basic = MyGirl.resourcesMgr.load.GetConfig("basicInfo");
        basicInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQBase>>(basic);

        string affair = MyGirl.resourcesMgr.load.GetConfig("affairInfo");
        affairInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQAffairInfo>>(affair);

        string main = MyGirl.resourcesMgr.load.GetConfig("mainStoryInfo");
        mainStory = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQMainStory>>(main);

        string item = MyGirl.resourcesMgr.load.GetConfig("itemInfo");
        equip = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQEquip>>(item);

        string video = MyGirl.resourcesMgr.load.GetConfig("videoInfo");
        videoInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQVideo>>(video);

        string sign = MyGirl.resourcesMgr.load.GetConfig("signinInfo");
        signinInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQSignin>>(sign);

        string task = MyGirl.resourcesMgr.load.GetConfig("weekTaskInfo");
        weekTaskInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQWeekTask>>(task);

        string shop = MyGirl.resourcesMgr.load.GetConfig("shangchengInfo");
        shopInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQShop>>(shop);


        string res = MyGirl.resourcesMgr.load.GetConfig("storyResInfo");
        storyResInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQStoryRes>>(res);

        string wardrobe = MyGirl.resourcesMgr.load.GetConfig("clothesInfo");
        wardrobeInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQWardrobe>>(wardrobe);

        string guide = MyGirl.resourcesMgr.load.GetConfig("guideInfo");
        guideInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQGuide>>(guide);

        string daily = MyGirl.resourcesMgr.load.GetConfig("richangInfo");
        dailyInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQDaily>>(daily);

        string stroyline = MyGirl.resourcesMgr.load.GetConfig("richanglineInfo");
        stroyLineInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQStroyLine>>(stroyline);


        // Without the bundle the per-story tables are skipped and storyInfo is left unchanged, so
        // on a first run GetStroyInfo returns null for every name.
        AssetBundle ab = MyGirl.resourcesMgr.load.GetStoryAssetBundle();

        if (ab != null)
        {
            foreach (ConfigDefYKQ.YKQStoryRes info in storyResInfo.Data)
            {
                // Only entries with type 7 are loaded as story tables. Each such entry's name is
                // both the asset name inside the bundle and the dictionary key.
                if (info.type == 7)
                {

                    if (info.name.Contains("701"))
                    {
                        Debug.Log(info.name);
                    }
                    Debug.Log(info.name);
                    string data = ab.LoadAsset<TextAsset>(info.name).text;

                    ConfigDef.ConfigList<ConfigDefYKQ.YKQStory> configData = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefYKQ.YKQStory>>(data);
                    // A later entry with a name already present is parsed but dropped, so the
                    // first table stored under a name wins.
                    if (!storyInfo.ContainsKey(info.name))
                        storyInfo.Add(info.name, configData);

                }
            }



    }

    }

    /// <summary>
    /// Linear scan in table order; with duplicate ids the earliest row is returned. Null comes back
    /// both when the id is absent and when the table object or its Data is null.
    /// </summary>
    public ConfigDefYKQ.YKQAffairInfo GetEventInfo(int _ID)
    {
        if (affairInfo != null && affairInfo.Data != null)
        {
            for (int i = 0, imax = affairInfo.Data.Count; i < imax; i++)
            {
                if (affairInfo.Data[i].id == _ID)
                {
                    return affairInfo.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns a fresh array copied from the stored list, so callers can reorder or overwrite its
    /// slots without touching the table, though the story objects inside are the same instances.
    /// For a list of 12 rows, t has length 12 and CopyTo fills indices 0 to 11.
    /// </summary>
    public ConfigDefYKQ.YKQStory[] GetStroyInfo(string _ID)
    {
        if (storyInfo.ContainsKey(_ID) )
        {
            ConfigDefYKQ.YKQStory[] t = new ConfigDefYKQ.YKQStory[storyInfo[_ID].Data.Count];
            storyInfo[_ID].Data.CopyTo(t);
            return t;
        }
        return null;
    }

    /// <summary>
    /// Same first-match scan as GetEventInfo, over the table read from the mainStoryInfo config.
    /// </summary>
    public ConfigDefYKQ.YKQMainStory GetMainStroyInfo(int _ID)
    {
        if (mainStory != null && mainStory.Data != null)
        {
            for (int i = 0, imax = mainStory.Data.Count; i < imax; i++)
            {
                if (mainStory.Data[i].id == _ID)
                {
                    return mainStory.Data[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Same first-match scan, over the table read from the itemInfo config.
    /// </summary>
    public ConfigDefYKQ.YKQEquip GetEquip(int _ID)
    {
        if (equip != null && equip.Data != null)
        {
            for (int i = 0, imax = equip.Data.Count; i < imax; i++)
            {
                if (equip.Data[i].id == _ID)
                {
                    return equip.Data[i];
                }
            }
        }
        return null;
    }


    //输出签到表简单数据
    public List<ConfigDefYKQ.YKQSignin> GetSign(int _week)
    {
        // Returns every row for the given week, in table order. The result is an empty list when
        // the week has no rows but null when the sign-in table is missing, so callers must check
        // for both.
        List<ConfigDefYKQ.YKQSignin> t = new List<ConfigDefYKQ.YKQSignin>();
        if (signinInfo != null && signinInfo.Data != null)
        {
            for (int i = 0, imax = signinInfo.Data.Count; i < imax; i++)
            {
                if (signinInfo.Data[i].week==_week)
                {
                    t.Add(signinInfo.Data[i]);
                }
            }
            return t;
        }
        return null;
    }

    //输出签到表详细数据
    public ConfigDefYKQ.YKQSignin GetSign(int _week, int _day)
    {
        // Both week and day must match; the first row with that pair is returned.
        if (signinInfo != null && signinInfo.Data != null)
        {
            for (int i = 0, imax = signinInfo.Data.Count; i < imax; i++)
            {
                if (signinInfo.Data[i].week == _week&& signinInfo.Data[i].day == _day)
                {
                    return signinInfo.Data[i];
                }
            }
        }
        return null;
    }

    //根据文件名获得视频
    public ConfigDefYKQ.YKQVideo GetVideo(string _name)
    {
        // Names are compared with exact string equality, so case and spacing must match the table.
        if (videoInfo != null && videoInfo.Data != null)
        {
            for (int i = 0, imax = videoInfo.Data.Count; i < imax; i++)
            {
                if (videoInfo.Data[i].name == _name)
                {
                    return videoInfo.Data[i];
                }
            }
        }
        return null;
    }
    //根据ID获得视频
    public ConfigDefYKQ.YKQVideo GetVideo(int _ID)
    {
        if (videoInfo != null && videoInfo.Data != null)
        {
            for (int i = 0, imax = videoInfo.Data.Count; i < imax; i++)
            {
                if (videoInfo.Data[i].id == _ID)
                {
                    return videoInfo.Data[i];
                }
            }
        }
        return null;
    }

    //根据类型获得视频列表
    //根据不同的视频类型，返回相对应的视频
    public List<ConfigDefYKQ.YKQVideo> GetVideoList(int _type)
    {
        // Filters on videotype. As with GetSign, no match gives an empty list and a missing table
        // gives null.
        List<ConfigDefYKQ.YKQVideo> t = new List<ConfigDefYKQ.YKQVideo>();
        if (videoInfo != null && videoInfo.Data != null)
        {
            for (int i = 0, imax = videoInfo.Data.Count; i < imax; i++)
            {
                if (videoInfo.Data[i].videotype == _type)
                {
                    t.Add(videoInfo.Data[i]);
                }
            }

            return t;
        }
        return null;
    }

    //获取视频所有列表
    public List<ConfigDefYKQ.YKQVideo> GetVideoAllList()
    {
        // Hands back the table's Data without filtering. Unlike the scans, it has no null guard,
        // so it relies on Analytical having produced a table.
        return videoInfo.Data;
    }

    public ConfigDefYKQ.YKQWeekTask GetWeekTask(int _ID)
    {
        if (weekTaskInfo != null && weekTaskInfo.Data != null)
        {
            for (int i = 0, imax = weekTaskInfo.Data.Count; i < imax; i++)
            {
                if (weekTaskInfo.Data[i].id == _ID)
                {
                    return weekTaskInfo.Data[i];
                }
            }

        }
        return null;
    }

    public List<ConfigDefYKQ.YKQShop> GetShopList(int _shopType)
    {
        // Groups shop rows by their type column, with the same empty-versus-null rule as GetSign.
        List<ConfigDefYKQ.YKQShop> t = new List<ConfigDefYKQ.YKQShop>();
        if (shopInfo != null && shopInfo.Data != null)
        {
            for (int i = 0, imax = shopInfo.Data.Count; i < imax; i++)
            {
                if (shopInfo.Data[i].type == _shopType)
                {
                    t.Add(shopInfo.Data[i]);
                }
            }
            return t;
        }
        return null;
    }

    public ConfigDefYKQ.YKQShop GetShopItem(int _ID)
    {
        // Searches by id across every shop type, so the first row with that id anywhere in the
        // table is returned.
        if (shopInfo != null && shopInfo.Data != null)
        {
            for (int i = 0, imax = shopInfo.Data.Count; i < imax; i++)
            {
                if (shopInfo.Data[i].id == _ID)
                {
                    return shopInfo.Data[i];
                }
            }
        }
        return null;
    }

    //根据名称寻找原表 
    public ConfigDefYKQ.YKQStoryRes GetRes(string _name)
    {
        // The match is exact, on the same name that keys storyInfo. When the bundle was loaded, a
        // type-7 row found here corresponds to a GetStroyInfo key.
        if (storyResInfo != null && storyResInfo.Data != null)
        {
            for (int i = 0, imax = storyResInfo.Data.Count; i < imax; i++)
            {
                if (storyResInfo.Data[i].name == _name)
                {
                    return storyResInfo.Data[i];
                }
            }
        }
        return null;
    }

    //获得原表资料
    public List<ConfigDefYKQ.YKQStoryRes> GetResAllList()
    {
        // Returns the resource table's Data unfiltered and without a null guard, in table order.
        return storyResInfo.Data;
    }

    //获得衣柜表
    public List<ConfigDefYKQ.YKQWardrobe> GetWardrobeList()
    {
        // Unfiltered Data of the table read from the clothesInfo config, with no null guard.
        return wardrobeInfo.Data;
    }
    //返回衣柜表单个物品
    public ConfigDefYKQ.YKQWardrobe GetWardrobe(int _ID)
    {
        if (wardrobeInfo != null && wardrobeInfo.Data != null)
        {
            for (int i = 0, imax = wardrobeInfo.Data.Count; i < imax; i++)
            {
                if (wardrobeInfo.Data[i].id == _ID)
                {
                    return wardrobeInfo.Data[i];
                }
            }

        }
        return null;
    }

    //返回基础表的单个数据
    public ConfigDefYKQ.YKQBase GetBase(int _stroyID)
    {
        // Matches on storyID rather than on a row id, so the argument is a story identifier.
        if (basicInfo != null && basicInfo.Data != null)
        {
            for (int i = 0, imax = basicInfo.Data.Count; i < imax; i++)
            {
                if (basicInfo.Data[i].storyID == _stroyID)
                {
                    return basicInfo.Data[i];
                }
            }

        }
        return null;
    }

    //返回当前基础表
    public ConfigDefYKQ.YKQBase GetYKQBase()
    {
      

        // Same search as GetBase, but the story id comes from the current story data while the
        // method runs, so the result follows whichever story is active at call time.
        if (basicInfo != null && basicInfo.Data != null)
        {
            for (int i = 0, imax = basicInfo.Data.Count; i < imax; i++)
            {
                if (basicInfo.Data[i].storyID == MyGirl.dataMgr.stroy.GetStroyID())
                {
                    return basicInfo.Data[i];
                }
            }

        }
        return null;
    }

    //获取单个引导表
    public ConfigDefYKQ.YKQGuide GetGuide(int _guide, int _skip)
    {
        // Both guide and skip must match; the first row with that pair is returned.
        if (guideInfo != null && guideInfo.Data != null)
        {
            for (int i = 0, imax = guideInfo.Data.Count; i < imax; i++)
            {
                if (guideInfo.Data[i].guide==_guide && guideInfo.Data[i].skip == _skip)
                {
                    return guideInfo.Data[i];
                }
            }

        }
        return null;
    }

    //获得日常表
    public List<ConfigDefYKQ.YKQDaily> GetDailyList()
    {
        // Unfiltered Data of the table read from the richangInfo config, with no null guard.
        return dailyInfo.Data;
    }

    //获得剧情路线主表
    public List<ConfigDefYKQ.YKQStroyLine> GetStroyLineList()
    {
        // Unfiltered Data of the table read from the richanglineInfo config, with no null guard.
        return stroyLineInfo.Data;
    }

    //获得剧情路线单个情况
    public ConfigDefYKQ.YKQStroyLine GetStroyLine(int _eventID)
    {
        if (stroyLineInfo != null && stroyLineInfo.Data != null)
        {
            for (int i = 0, imax = stroyLineInfo.Data.Count; i < imax; i++)
            {
                // Matches on the capitalized ID column, compared with the argument named as an
                // event id.
                if (stroyLineInfo.Data[i].ID == _eventID)
                {
                    return stroyLineInfo.Data[i];
                }
            }

        }
        return null;
    }

}
