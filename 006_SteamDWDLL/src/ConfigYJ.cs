/*
 * Reads a fixed set of JSON tables through MyGirl.resourcesMgr.load.GetConfig, deserializes each
 * with JsonUtility into a ConfigList wrapper, and then answers lookups over the loaded records.
 * Analytical fills every table and must run before the getters return loaded data; until then each
 * field holds the ConfigList built by its initializer. Some tables get a second pass right after
 * loading (AniCharacter, AniGirlEquip, AniChapter, AniChapterMain) that splits packed string
 * columns into lists stored back on the same records. Story scripts come from an asset bundle,
 * keyed by resource name. Local videos register a streaming-assets path and store a version in
 * PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using static ConfigDef;

/// <summary>
/// YJ相关的配置文件处理
/// </summary>
public class ConfigYJ
{
    /// <summary>
    /// Maps a story resource name to the story records parsed from the bundle asset of that name.
    /// Only Analytical adds to it, nothing in this class removes entries, and the first entry added
    /// under a name is kept.
    /// </summary>
    private Dictionary<string, ConfigDef.ConfigList<ConfigDefYJ.YJStory>> storyInfo = new Dictionary<string, ConfigDef.ConfigList<ConfigDefYJ.YJStory>>();
    /// <summary>
    /// Only the first record of this table is ever read, through GetBase.
    /// </summary>
    private ConfigDef.ConfigList<ConfigDefYJ.YJBase> basicInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJBase>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJEventInfo> eventInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJEventInfo>();
    /// <summary>
    /// Holds the story-line table; GetStroyLineList hands out its list directly and GetStroyLine
    /// scans it by ID.
    /// </summary>
    private ConfigDef.ConfigList<ConfigDefYJ.YJStroyLine> stroyLineInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJStroyLine>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJVideo> videoInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJVideo>();
    /// <summary>
    /// Besides the lookups, this table drives story loading: Analytical walks it to decide which
    /// bundle assets to parse into storyInfo.
    /// </summary>
    private ConfigDef.ConfigList<ConfigDefYJ.YJStoryRes> storyResInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJStoryRes>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJEquip> equip = new ConfigDef.ConfigList<ConfigDefYJ.YJEquip>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJShop> shopInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJShop>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJSign> signInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJSign>();
    /// <summary>
    /// AniCharacter sorts this list and fills its derived fields, so the order seen through
    /// GetCharacterList is by quality, not file order.
    /// </summary>
    private ConfigDef.ConfigList<ConfigDefYJ.YJCharacter> characterInfo = new ConfigDef.ConfigList<ConfigDefYJ.YJCharacter>();
    /// <summary>
    /// After AniGirlEquip, each record carries labelList and levelUpList, which are parsed from its
    /// label and levelup strings.
    /// </summary>
    private ConfigDef.ConfigList<ConfigDefYJ.YJGirlEquip> girlEquip = new ConfigDef.ConfigList<ConfigDefYJ.YJGirlEquip>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJWardrobe> wardrobe = new ConfigDef.ConfigList<ConfigDefYJ.YJWardrobe>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJCharacterWardrobe> characterWardrobe = new ConfigDef.ConfigList<ConfigDefYJ.YJCharacterWardrobe>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJLabel> label = new ConfigDef.ConfigList<ConfigDefYJ.YJLabel>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJCompose> compose = new ConfigDef.ConfigList<ConfigDefYJ.YJCompose>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJLevel> level = new ConfigDef.ConfigList<ConfigDefYJ.YJLevel>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJMainLevel> mainLevel = new ConfigDef.ConfigList<ConfigDefYJ.YJMainLevel>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJEquipLevel> equipLevel = new ConfigDef.ConfigList<ConfigDefYJ.YJEquipLevel>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJChapter> chapter = new ConfigDef.ConfigList<ConfigDefYJ.YJChapter>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJChapterMain> chapterMain = new ConfigDef.ConfigList<ConfigDefYJ.YJChapterMain>();
    private ConfigDef.ConfigList<ConfigDefYJ.YJGuide> guide = new ConfigDef.ConfigList<ConfigDefYJ.YJGuide>();
    public ConfigYJ()
    {


    }
    public void Init()
    {
    }
    public void Clear()
    {
    }
    #region 脚本解析
    /// <summary>
    /// The order matters. Each Ani* pass runs right after its own table is assigned because it
    /// rewrites that table's records. Story parsing needs storyResInfo, and AniVideoLocal needs
    /// videoInfo. An exception in any step, such as a parse failure, stops the steps after it. On a
    /// repeat call every table is replaced, but storyInfo keeps names it already holds and does not
    /// take the new text for them.
    /// </summary>
    public void Analytical()
    {
        //基础数据
        string strJsonFile = MyGirl.resourcesMgr.load.GetConfig("yj_basic");
        // Each FromJson call builds a new ConfigList and replaces the one from the field
        // initializer, so records from a previous call are dropped.
        basicInfo = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJBase>>(strJsonFile);
        //事件数据
        string strJsonFile_Event = MyGirl.resourcesMgr.load.GetConfig("yj_affair");
        eventInfo = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJEventInfo>>(strJsonFile_Event);
        //剧情线
        string strJsonFile_Stroy = MyGirl.resourcesMgr.load.GetConfig("yj_lianai");
        stroyLineInfo = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJStroyLine>>(strJsonFile_Stroy);
        //视频
        string strJsonFile_Video = MyGirl.resourcesMgr.load.GetConfig("yj_video");
        videoInfo = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJVideo>>(strJsonFile_Video);
        //资源
        string strJsonFile_Res = MyGirl.resourcesMgr.load.GetConfig("yj_storyRes");
        storyResInfo = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJStoryRes>>(strJsonFile_Res);
        //装备
        string strJsonFile_Equip = MyGirl.resourcesMgr.load.GetConfig("yj_item");
        equip = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJEquip>>(strJsonFile_Equip);
        //商城
        string strJsonFile_Shop = MyGirl.resourcesMgr.load.GetConfig("yj_shangcheng");
        shopInfo = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJShop>>(strJsonFile_Shop);
        //签到
        string strJsonFile_Sign = MyGirl.resourcesMgr.load.GetConfig("yj_signin");
        signInfo = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJSign>>(strJsonFile_Sign);
        //女友配置
        string strJsonFile_Character = MyGirl.resourcesMgr.load.GetConfig("yj_character");
        characterInfo = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJCharacter>>(strJsonFile_Character);
        // AniCharacter reads characterInfo, so it must follow the assignment above. Calling it
        // before that would process the old or empty table.
        AniCharacter();
        //女友装备
        string strJsonFile_GirlEquip = MyGirl.resourcesMgr.load.GetConfig("yj_equipment");
        girlEquip = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJGirlEquip>>(strJsonFile_GirlEquip);
        // Parses the packed label and levelup columns of the equipment records just loaded.
        // GetGirlEquipLabelList depends on the labelList it builds.
        AniGirlEquip();
        //换装
        string strJsonFile_Wardrobe = MyGirl.resourcesMgr.load.GetConfig("yj_cloth");
        wardrobe = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJWardrobe>>(strJsonFile_Wardrobe);
        string strJsonFile_CWardrobe = MyGirl.resourcesMgr.load.GetConfig("yj_ccloth");
        characterWardrobe = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJCharacterWardrobe>>(strJsonFile_CWardrobe);
        //词条
        string strJsonFile_Label = MyGirl.resourcesMgr.load.GetConfig("yj_label");
        label = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJLabel>>(strJsonFile_Label);
        //合成
        string strJsonFile_Compose = MyGirl.resourcesMgr.load.GetConfig("yj_compose");
        compose = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJCompose>>(strJsonFile_Compose);
        //居住等级
        string strJsonFile_Level = MyGirl.resourcesMgr.load.GetConfig("yj_level");
        level = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJLevel>>(strJsonFile_Level);
        //主角等级
        string strJsonFile_MainLevel = MyGirl.resourcesMgr.load.GetConfig("yj_mainlevel");
        mainLevel = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJMainLevel>>(strJsonFile_MainLevel);
        //装备等级
        string strJsonFile_EquipLevel = MyGirl.resourcesMgr.load.GetConfig("yj_equiplevel");
        equipLevel = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJEquipLevel>>(strJsonFile_EquipLevel);
        //章节单个怪物数据
        string strJsonFile_Chapter = MyGirl.resourcesMgr.load.GetConfig("yj_instance");
        chapter = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJChapter>>(strJsonFile_Chapter);
        // Fills labelTypeList and scoreList on each chapter node record.
        AniChapter();
        //章节数据
        string strJsonFile_ChapterMain=MyGirl.resourcesMgr.load.GetConfig("yj_instanceall");
        chapterMain = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJChapterMain>>(strJsonFile_ChapterMain);
        // Fills nodeList on each chapter record from its order column.
        AniChapterMain();
        //引导
        string strJsonFile_Guide = MyGirl.resourcesMgr.load.GetConfig("yj_guide");
        guide = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJGuide>>(strJsonFile_Guide);

        
        //对剧情的解析
        AssetBundle assetBundle = MyGirl.resourcesMgr.load.GetStoryAssetBundle();
        // Only resource entries whose type equals 7 are loaded here. Each such name is used both
        // as the asset name inside the story bundle and as the storyInfo key.
        foreach (ConfigDefYJ.YJStoryRes res in storyResInfo.Data)
        {
            if(res.type == 7)
            {
                // LoadAsset returns null for a name missing from the bundle, and reading .text
                // then throws. That aborts Analytical before AniVideoLocal runs.
                string strConfig = assetBundle.LoadAsset<TextAsset>(res.name).text;
                ConfigList<ConfigDefYJ.YJStory> info = JsonUtility.FromJson<ConfigList<ConfigDefYJ.YJStory>>(strConfig);
                // When two type-7 entries share a name, the second is still loaded and parsed, but
                // its result is dropped and the first one stays.
                if (!storyInfo.ContainsKey(res.name))
                {
                    storyInfo.Add(res.name, info);
                }
                
            }
        }

        // Runs last, after videoInfo is loaded, and writes PlayerPrefs as a side effect.
        AniVideoLocal();
    }
    #endregion
    #region 数据获取
    /// <summary>
    /// 获取游戏基础数据
    /// </summary>
    /// <returns></returns>
    public ConfigDefYJ.YJBase GetBase()
    {
        // Returns the first record only. A missing table, a null list or an empty list all give
        // null.
        if(basicInfo!=null&& basicInfo.Data != null)
        {
            if(basicInfo.Data.Count>0)
                return basicInfo.Data[0];
        }
        return null;
    }
    /// <summary>
    /// 获取事件
    /// </summary>
    /// <param name="_eventID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJEventInfo GetEvent(int _eventID)
    {
        // Linear scan returning the first record with a matching id. Duplicate ids after the first
        // are unreachable here, and no match gives null.
        if (eventInfo != null && eventInfo.Data != null)
        {
            for(int i = 0; i < eventInfo.Data.Count; i++)
            {
                if(eventInfo.Data[i].id == _eventID)
                {
                    return eventInfo.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取剧情线
    /// </summary>
    /// <returns></returns>
    public List<ConfigDefYJ.YJStroyLine> GetStroyLineList()
    {
        // Returns the stored list itself, so adding, removing or reordering items through it
        // changes the table that GetStroyLine scans.
        return stroyLineInfo.Data;
    }
    /// <summary>
    /// The parameter is compared with the record's ID field. Its name does not change what is
    /// matched.
    /// </summary>
    public ConfigDefYJ.YJStroyLine GetStroyLine(int _eventID)
    {
        if (stroyLineInfo != null && stroyLineInfo.Data != null)
        {
            for (int i = 0; i < stroyLineInfo.Data.Count; i++)
            {
                if (stroyLineInfo.Data[i].ID == _eventID)
                {
                    return stroyLineInfo.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取剧情内容根据id
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJStory[] GetStroyInfo(string _ID)
    {
        // ContainsKey is case-sensitive because the dictionary uses the default string comparer,
        // so the key must match the resource name exactly.
        if (storyInfo.ContainsKey(_ID))
        {
            // Copies the stored records into a new array, so callers can replace or clear array
            // slots without altering the list held in storyInfo.
            ConfigDefYJ.YJStory[] array = new ConfigDefYJ.YJStory[storyInfo[_ID].Data.Count];
            storyInfo[_ID].Data.CopyTo(array);
            return array;
        }
        return null;
    }
    /// <summary>
    /// 获取视频集
    /// </summary>
    /// <returns></returns>
    public List<ConfigDefYJ.YJVideo> GetVideoList(int _type)
    {
        // Builds a new list on each call. No matching videotype gives an empty list, while null
        // means the video table itself is missing.
        if (videoInfo != null && videoInfo.Data != null)
        {
            List<ConfigDefYJ.YJVideo> list = new List<ConfigDefYJ.YJVideo>();
            for (int i = 0; i < videoInfo.Data.Count; i++)
            {
                if(videoInfo.Data[i].videotype == _type)
                {
                    list.Add(videoInfo.Data[i]);
                }
            }
            return list;
        }
        return null;
    }
    /// <summary>
    /// 获取视频
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJVideo GetVideo(int _ID)
    {
        // Returns the first video whose id matches; no match gives null.
        if (videoInfo != null && videoInfo.Data != null)
        {
            for (int i = 0; i < videoInfo.Data.Count; i++)
            {
                if (videoInfo.Data[i].id == _ID)
                {
                    return videoInfo.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取视频
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJVideo GetVideo(string _name)
    {
        // Name comparison uses string equality, which is ordinal and case-sensitive, so "Intro"
        // does not match "intro".
        if (videoInfo != null && videoInfo.Data != null)
        {
            for (int i = 0; i < videoInfo.Data.Count; i++)
            {
                if (videoInfo.Data[i].name == _name)
                {
                    return videoInfo.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取所有视频
    /// </summary>
    /// <returns></returns>
    public List<ConfigDefYJ.YJVideo> GetAllVideoList()
    {
        if (videoInfo != null && videoInfo.Data != null)
        {
            // Returns the stored list, not a copy, so changes through it are seen by every other
            // video getter.
            return videoInfo.Data;
        }
        return null;
    }
    /// <summary>
    /// 获取资源
    /// </summary>
    /// <param name="_name"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJStoryRes GetRes(string _name)
    {
        // Returns the first resource whose name matches exactly, or null.
        if (storyResInfo != null && storyResInfo.Data != null)
        {
            for (int i = 0; i < storyResInfo.Data.Count; i++)
            {
                if (storyResInfo.Data[i].name == _name)
                {
                    return storyResInfo.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取剧情资源
    /// </summary>
    /// <returns></returns>
    public List<ConfigDefYJ.YJStoryRes> GetResAllList()
    {
        // Returns the stored resource list directly, the same list Analytical walked to load story
        // scripts.
        return storyResInfo.Data;
    }
    /// <summary>
    /// 获取装备数据
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJEquip GetEquip(int _ID)
    {
        // First equipment record with a matching id, or null.
        if (equip != null && equip.Data != null)
        {
            for (int i = 0; i < equip.Data.Count; i++)
            {
                if (equip.Data[i].id == _ID)
                {
                    return equip.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 通过女友id获取女友碎片
    /// </summary>
    /// <param name="_characterID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJEquip GetCharacterPieceEquip(int _characterID)
    {
        if (equip != null && equip.Data != null)
        {
            for (int i = 0; i < equip.Data.Count; i++)
            {
                // Both conditions must hold: the item's type must be 5 and its typevalue must
                // equal the given character id. Only the first such item is returned.
                if (equip.Data[i].type == 5 && equip.Data[i].typevalue == _characterID)
                {
                    return equip.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 解析女友装备
    /// </summary>
    private void AniGirlEquip()
    {
        // Rebuilds labelList and levelUpList for every equipment record. Because each list is
        // replaced with a new one rather than appended to, running this pass twice does not
        // duplicate entries.
        if (girlEquip != null && girlEquip.Data != null)
        {
            for (int i = 0; i < girlEquip.Data.Count; i++)
            {
                //词条等级
                girlEquip.Data[i].labelList = new List<ConfigDefYJ.YJGirlEquipLabel>();
                // The label column is split on ';' into entries, and each entry is then split on
                // ',' into integers. The first integer is the level and the rest are label ids.
                List<string> tempStrlabelLevel = MyGirl.utilString.CutString(girlEquip.Data[i].label, ';');
                if (tempStrlabelLevel != null)
                {
                    for (int j = 0; j < tempStrlabelLevel.Count; j++)
                    {
                        List<int> list = MyGirl.utilString.CutStringToInt(tempStrlabelLevel[j], ',');
                        // An entry that yields fewer than two integers is skipped. For example, an
                        // entry yielding [2, 101, 105] becomes level 2 with label ids 101 and 105,
                        // while one yielding [2] is dropped.
                        if (list != null && list.Count >= 2)
                        {
                            ConfigDefYJ.YJGirlEquipLabel girlEquipLabelLevel = new ConfigDefYJ.YJGirlEquipLabel();
                            girlEquipLabelLevel.level = list[0];
                            girlEquipLabelLevel.labelIDList = new List<int>();
                            for (int k = 1; k < list.Count; k++)
                            {
                                girlEquipLabelLevel.labelIDList.Add(list[k]);
                            }
                            girlEquip.Data[i].labelList.Add(girlEquipLabelLevel);
                        }
                    }
                }
                //升级相关影响
                girlEquip.Data[i].levelUpList = new List<ConfigDefYJ.YJGirlEquipLevelUp>();
                // The levelup column uses the same ';' then ',' layout. Each entry needs at least
                // four integers: level, acting, talent, exert.
                List<string> tempStrLevelUp = MyGirl.utilString.CutString(girlEquip.Data[i].levelup, ';');
                if (tempStrLevelUp != null)
                {
                    for (int j = 0; j < tempStrLevelUp.Count; j++)
                    {
                        List<int> list = MyGirl.utilString.CutStringToInt(tempStrLevelUp[j], ',');
                        // For example, [3, 10, 20, 30] gives level 3, acting 10, talent 20 and
                        // exert 30. Integers after the fourth are ignored, and entries shorter
                        // than four are dropped.
                        if (list != null && list.Count >= 4)
                        {
                            ConfigDefYJ.YJGirlEquipLevelUp girlEquipLevelUp = new ConfigDefYJ.YJGirlEquipLevelUp();
                            girlEquipLevelUp.level = list[0];
                            girlEquipLevelUp.acting = list[1];
                            girlEquipLevelUp.talent = list[2];
                            girlEquipLevelUp.exert = list[3];
                            girlEquip.Data[i].levelUpList.Add(girlEquipLevelUp);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 获取女友装备
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJGirlEquip GetGirlEquip(int _ID)
    {
        // First equipment record whose ID matches, or null. This looks at the ID field, not the id
        // field used by the equip table.
        if (girlEquip != null && girlEquip.Data != null)
        {
            for (int i = 0; i < girlEquip.Data.Count; i++)
            {
                if (girlEquip.Data[i].ID == _ID)
                {
                    return girlEquip.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取女友装备词条
    /// </summary>
    /// <param name="_ID"></param>
    /// <param name="_level"></param>
    /// <returns></returns>
    public List<int> GetGirlEquipLabelList(int _ID, int _level)
    {
        // Returns a new list, so callers may change it freely. The result is null when no record
        // has this ID with a non-null labelList, and empty when the record is found but none of
        // its levels match.
        if (girlEquip != null && girlEquip.Data != null)
        {
            List<int> list = new List<int>();
            for (int i = 0; i < girlEquip.Data.Count; i++)
            {
                if (girlEquip.Data[i].ID == _ID && girlEquip.Data[i].labelList != null)
                {
                    for (int j = 0; j < girlEquip.Data[i].labelList.Count; j++)
                    {
                        if (girlEquip.Data[i].labelList[j].level == _level)
                        {
                            // Only the first labelList entry at the requested level is used.
                            // Another entry with the same level is ignored because of the break.
                            list.AddRange(girlEquip.Data[i].labelList[j].labelIDList) ;
                            break;
                        }
                    }
                    // Returns as soon as the first record with this ID is handled, whether or not
                    // the level was found, so later records with the same ID are never consulted.
                    return list;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取商城物品列表
    /// </summary>
    /// <param name="_shopType"></param>
    /// <returns></returns>
    public List<ConfigDefYJ.YJShop> GetShopList(int _shopType)
    {
        // Filters by type into a new list. An empty list means no items of that type, while null
        // means the shop table is missing.
        if (shopInfo != null && shopInfo.Data != null)
        {
             List<ConfigDefYJ.YJShop> list = new List<ConfigDefYJ.YJShop>();
            for (int i = 0; i < shopInfo.Data.Count; i++)
            {
                if (shopInfo.Data[i].type == _shopType)
                {
                    list.Add(shopInfo.Data[i]);
                }
            }
            return list;
        }
        return null;
    }
    /// <summary>
    /// 获取商城物品数据
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJShop GetShopItem(int _ID)
    {
        // First shop record whose id matches, or null.
        if (shopInfo != null && shopInfo.Data != null)
        {
            for (int i = 0; i < shopInfo.Data.Count; i++)
            {
                if (shopInfo.Data[i].id == _ID)
                {
                    return shopInfo.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取签到列表
    /// </summary>
    /// <param name="_week"></param>
    /// <returns></returns>
    public List<ConfigDefYJ.YJSign> GetSignList(int _week)
    {
        // Collects every sign-in record for the given week into a new list, in table order. The
        // result is empty when none match and null when the table is missing.
        if (signInfo != null && signInfo.Data != null)
        {
            List<ConfigDefYJ.YJSign> list = new List<ConfigDefYJ.YJSign>();
            for (int i = 0; i < signInfo.Data.Count; i++)
            {
                if (signInfo.Data[i].week == _week)
                {
                    list.Add(signInfo.Data[i]);
                }
            }
            return list;
        }
        return null;
    }
    /// <summary>
    /// 解析女友信息
    /// </summary>
    private void AniCharacter()
    {
        if (characterInfo != null && characterInfo.Data != null)
        {
            // Sorts ascending by quality. List.Sort is not stable, so characters with equal
            // quality may not keep their file order.
            characterInfo.Data.Sort(delegate (ConfigDefYJ.YJCharacter _c1, ConfigDefYJ.YJCharacter _c2) 
            {
                return _c1.quality.CompareTo(_c2.quality);
            });
            for (int i = 0; i < characterInfo.Data.Count; i++)
            {
                //属性
                // label and equip are ';'-separated ids, as CutStringToInt returns them.
                characterInfo.Data[i].labelList = MyGirl.utilString.CutStringToInt(characterInfo.Data[i].label,';');
                //装备
                characterInfo.Data[i].equipList = MyGirl.utilString.CutStringToInt(characterInfo.Data[i].equip, ';');

                //升级
                characterInfo.Data[i].levelUplist = new List<ConfigDefYJ.YJCharacterLevelUp>();
                // maxlevel starts at 0 and is raised to the highest level among the valid levelup
                // entries. It stays 0 when there are none.
                characterInfo.Data[i].maxlevel = 0;
                // Each levelup entry must split into at least eight comma fields: level, icon,
                // videoIcon, acting, talent, exert, minTotal, maxTotal. Entries with fewer fields
                // are skipped.
                List<string> list = MyGirl.utilString.CutString(characterInfo.Data[i].levelup, ';');
                if (list != null)
                {
                    for (int j = 0; j < list.Count; j++)
                    {
                        List<string> fields = MyGirl.utilString.CutString(list[j], ',');
                        if (fields != null && fields.Count >= 8)
                        {
                            ConfigDefYJ.YJCharacterLevelUp cLevelUp = new ConfigDefYJ.YJCharacterLevelUp();
                            // int.Parse throws on any non-numeric text in a numeric field. That
                            // exception leaves AniCharacter and aborts the rest of Analytical.
                            cLevelUp.level = int.Parse(fields[0]);
                            cLevelUp.icon = fields[1];
                            cLevelUp.videoIcon = fields[2];
                            cLevelUp.acting = int.Parse(fields[3]);
                            cLevelUp.talent = int.Parse(fields[4]);
                            cLevelUp.exert = int.Parse(fields[5]);
                            cLevelUp.minTotal = int.Parse(fields[6]);
                            cLevelUp.maxTotal = int.Parse(fields[7]);
                            characterInfo.Data[i].levelUplist.Add(cLevelUp);
                            // maxlevel does not depend on entry order. Entries at levels 1, 3 and
                            // 2 give maxlevel 3, and levelUplist keeps them in the order 1, 3, 2.
                            if(cLevelUp.level > characterInfo.Data[i].maxlevel)
                            {
                                characterInfo.Data[i].maxlevel = cLevelUp.level;
                            }
                        }
                    }
                }

                //微信事件
                characterInfo.Data[i].weiXinEventList = new List<ConfigDefYJ.YJCharacterWeiXinPhoneEvent>();
                // The weixin column holds ';'-separated "level,eventID" pairs. The list variable
                // from the levelup step is reused here.
                list = MyGirl.utilString.CutString(characterInfo.Data[i].weixin, ';');
                if (list != null)
                {
                    for (int j = 0; j < list.Count; j++)
                    {
                        List<string> fields = MyGirl.utilString.CutString(list[j], ',');
                        // Pairs with fewer than two fields are skipped, and fields after the
                        // second are ignored.
                        if (fields != null&& fields.Count >= 2)
                        {
                            ConfigDefYJ.YJCharacterWeiXinPhoneEvent characterEvent = new ConfigDefYJ.YJCharacterWeiXinPhoneEvent();
                            characterEvent.level = int.Parse(fields[0]);
                            characterEvent.eventID = int.Parse(fields[1]);
                            characterInfo.Data[i].weiXinEventList.Add(characterEvent);
                        }
                    }  
                }
                //电话事件
                characterInfo.Data[i].phoneEventList = new List<ConfigDefYJ.YJCharacterWeiXinPhoneEvent>();
                // The phone column uses the same "level,eventID" pair layout and skip rules as the
                // weixin column, and fills its own separate list.
                list = MyGirl.utilString.CutString(characterInfo.Data[i].phone, ';');
                if (list != null)
                {
                    for (int j = 0; j < list.Count; j++)
                    {
                        List<string> fields = MyGirl.utilString.CutString(list[j], ',');
                        if (fields != null && fields.Count >= 2)
                        {
                            ConfigDefYJ.YJCharacterWeiXinPhoneEvent characterEvent = new ConfigDefYJ.YJCharacterWeiXinPhoneEvent();
                            characterEvent.level = int.Parse(fields[0]);
                            characterEvent.eventID = int.Parse(fields[1]);
                            characterInfo.Data[i].phoneEventList.Add(characterEvent);
                        }
                    }             
                }
            }
        }
    }
    /// <summary>
    /// 获取女友信息
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJCharacter GetCharacter(int _ID)
    {
        // Searches the quality-sorted list and returns the first character whose id matches, or
        // null.
        if (characterInfo != null && characterInfo.Data != null)
        {
            for (int i = 0; i < characterInfo.Data.Count; i++)
            {
                if (characterInfo.Data[i].id == _ID)
                {
                    return characterInfo.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取女友列表
    /// </summary>
    ///  /// <returns></returns>
    public List<ConfigDefYJ.YJCharacter> GetCharacterList()
    {
        // Returns the stored list, already sorted by quality, so callers see that order and share
        // the same instances.
        return characterInfo.Data;
    }
    /// <summary>
    /// 获取换装列表
    /// </summary>
    /// <returns></returns>
    public List<ConfigDefYJ.YJWardrobe> GetWardrobeList()
    {
        // Returns the stored wardrobe list directly, without a copy.
        return wardrobe.Data;
    }
    /// <summary>
    /// 通过资源名获取换装
    /// </summary>
    /// <param name="_resname"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJCharacterWardrobe GetCharacterWardrobe(string _resname)
    {
        // Matches by exact resname string; the first match is returned.
        if (characterWardrobe != null && characterWardrobe.Data != null)
        {
            for (int i = 0; i < characterWardrobe.Data.Count; i++)
            {
                if (characterWardrobe.Data[i].resname == _resname)
                {
                    return characterWardrobe.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 通过换装id获取换装
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJCharacterWardrobe GetCharacterWardrobe(int _ID)
    {
        // This overload matches by id instead of resname. Both overloads scan the same table.
        if (characterWardrobe != null && characterWardrobe.Data != null)
        {
            for (int i = 0; i < characterWardrobe.Data.Count; i++)
            {
                if (characterWardrobe.Data[i].id == _ID)
                {
                    return characterWardrobe.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取词条
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJLabel GetLabel(int _ID)
    {
        // First label whose id matches, or null.
        if (label != null && label.Data != null)
        {
            for (int i = 0; i < label.Data.Count; i++)
            {
                if (label.Data[i].id == _ID)
                {
                    return label.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 通过词条类型获取词条属性
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJLabel GetLabelByType(int _type)
    {
        // Returns only the first label of the given type. Other labels that share that type cannot
        // be reached through this method.
        if (label != null && label.Data != null)
        {
            for (int i = 0; i < label.Data.Count; i++)
            {
                if (label.Data[i].type == _type)
                {
                    return label.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取居住等级
    /// </summary>
    /// <param name="_level"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJLevel GetLevel(int _level)
    {
        // Matches the table's lv field against the requested level.
        if (level != null&&level.Data!=null)
        {
            for(int i = 0; i < level.Data.Count; i++)
            {
                if(level.Data[i].lv== _level)
                {
                    return level.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取主角等级
    /// </summary>
    /// <param name="_level"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJMainLevel GetMainLevel(int _level)
    {
        // First main-level record whose lv equals the requested level, or null when no record
        // matches.
        if (mainLevel != null && mainLevel.Data != null)
        {
            for (int i = 0; i < mainLevel.Data.Count; i++)
            {
                if (mainLevel.Data[i].lv == _level)
                {
                    return mainLevel.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取主角等级配置的最大值
    /// </summary>
    /// <returns></returns>
    public int GetMainLevelMax()
    {
        // Starts at 0, so a missing or empty table, or one whose lv values are all 0 or below,
        // returns 0. For example, lv values 1, 50 and 20 return 50.
        int result = 0;
        if (mainLevel != null && mainLevel.Data != null)
        {
            for (int i = 0; i < mainLevel.Data.Count; i++)
            {
                if (mainLevel.Data[i].lv>result)
                {
                    result = mainLevel.Data[i].lv;
                }
            }
        }
        return result;
    }
    /// <summary>
    /// 获取装备等级
    /// </summary>
    /// <param name="_level"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJEquipLevel GetEquipLevel(int _level)
    {
        // First equipment-level record whose lv matches, or null.
        if (equipLevel != null && equipLevel.Data != null)
        {
            for (int i = 0; i < equipLevel.Data.Count; i++)
            {
                if (equipLevel.Data[i].lv == _level)
                {
                    return equipLevel.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取章节单个信息
    /// </summary>
    /// <param name="_nodeID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJChapter GetChapter(int _nodeID)
    {
        // Matches a single node by id across all chapters.
        if (chapter != null && chapter.Data != null)
        {
            for (int i = 0; i < chapter.Data.Count; i++)
            {
                if (chapter.Data[i].id == _nodeID)
                {
                    return chapter.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取章节所有的节点
    /// </summary>
    /// <param name="_chapter"></param>
    /// <returns></returns>
    public List<ConfigDefYJ.YJChapter> GetChapterList(int _chapter)
    {
        // Collects every node whose chapter field equals the argument, in table order. Unlike
        // GetChapter, this can return many records.
        if (chapter != null && chapter.Data != null)
        {
            List<ConfigDefYJ.YJChapter> temp = new List<ConfigDefYJ.YJChapter>();
            for (int i = 0; i < chapter.Data.Count; i++)
            {
                if (chapter.Data[i].chapter == _chapter)
                {
                    temp.Add(chapter.Data[i]);
                }
            }
            return temp;
        }
        return null;
    }
    /// <summary>
    /// 获取章节节点配置
    /// </summary>
    /// <returns></returns>
    public List<ConfigDefYJ.YJChapterMain> GetChapterMainList()
    {
        // Returns the stored chapter list directly, and each record already has nodeList filled by
        // AniChapterMain.
        return chapterMain.Data;
    }
    /// <summary>
    /// 单个章节配置
    /// </summary>
    /// <param name="_chapter"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJChapterMain GetChapterMain(int _chapter)
    {
        // Returns the first chapter record whose chapter field matches, or null.
        if (chapterMain != null && chapterMain.Data != null)
        {
            for (int i = 0; i < chapterMain.Data.Count; i++)
            {
                if (chapterMain.Data[i].chapter == _chapter)
                {
                    return chapterMain.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 解析章节
    /// </summary>
    private void AniChapter()
    {
        // Both chapter columns are split on ',' only, with no ';' level. Each therefore becomes
        // one flat integer list per node.
        if (chapter != null && chapter.Data != null)
        {
            for (int i = 0; i < chapter.Data.Count; i++)
            {
                //类型列表
                chapter.Data[i].labelTypeList = MyGirl.utilString.CutStringToInt(chapter.Data[i].labeltype, ',');
                //分数线列表
                chapter.Data[i].scoreList = MyGirl.utilString.CutStringToInt(chapter.Data[i].star, ',');
            }
        }
    }
    /// <summary>
    /// 解析章节
    /// </summary>
    private void AniChapterMain()
    {
        // Each chapter record's order column is split on ',' into integers stored as nodeList,
        // which replaces any earlier list.
        if (chapterMain != null && chapterMain.Data != null)
        {
            for (int i = 0; i < chapterMain.Data.Count; i++)
            {
                chapterMain.Data[i].nodeList= MyGirl.utilString.CutStringToInt(chapterMain.Data[i].order, ',');
            }
        }
    }
    /// <summary>
    /// 解析视频本地资源
    /// </summary>
    private void AniVideoLocal()
    {
        // For every video marked local == 1, registers a path under
        // Application.streamingAssetsPath and records its version. Videos with any other local
        // value are left alone.
        if (videoInfo != null && videoInfo.Data != null)
        {
            foreach(ConfigDefYJ.YJVideo video in videoInfo.Data)
            {
                if(video.local == 1)
                {
                    // The path is the video name plus ".mp4". For example, the name intro gives
                    // streamingAssetsPath/intro.mp4.
                    string strUri = Path.Combine(Application.streamingAssetsPath, video.name+".mp4");
                    Debug.Log(video.name);
                    Debug.Log(strUri);
                    //存储本地连接
                    MyGirl.resourcesMgr.load.SaveVideo(video.name, strUri);
                    //存储视频版本号
                    PlayerPrefs.SetInt(video.name, video.version);
                }
            }
            // Flushes PlayerPrefs once after the loop rather than per video. This runs even when
            // no video is local.
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// 获取合成
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJCompose GetCompose(int _ID)
    {
        // Matches on the compose record's ID field; the first match is returned, or null.
        if (compose != null && compose.Data != null)
        {
            for (int i = 0; i < compose.Data.Count; i++)
            {
                if (compose.Data[i].ID == _ID)
                {
                    return compose.Data[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取引导
    /// </summary>
    /// <param name="_ID"></param>
    /// <returns></returns>
    public ConfigDefYJ.YJGuide GetGuide(int _ID,int _skip)
    {
        // Both the id and the skip value must match, so one id can have separate guide records for
        // different skip values. A mismatch on either one gives null.
        if (guide != null && guide.Data != null)
        {
            for (int i = 0; i < guide.Data.Count; i++)
            {
                if (guide.Data[i].id == _ID&& guide.Data[i].skip==_skip)
                {
                    return guide.Data[i];
                }
            }
        }
        return null;
    }
    #endregion
}
