/*
 * Keeps the player's characters, built from server PlayerCharacterInfo records, each with level,
 * exp, unlock flag, skins, an equipment list and a derived list of label IDs. SaveCharacter
 * rebuilds the whole list, while AddCharacter only refreshes characters already present. Both
 * derive labels the same way: config labels for the character come first, then labels granted by
 * levelled equipment, and CheckLabelList then keeps one label per type. LevelUpCharacter and
 * ChangeSkin patch fields by ID, and reads are linear scans returning the first ID match.
 */
using UnityEngine;
using System.Collections.Generic;
public class YJDataCharacter
{
    private List<YJDataCharacterItem> itemList = new List<YJDataCharacterItem>();

    public YJDataCharacter() { }

    public void Init()
    {
    }

    public void Clear()
    {
        itemList.Clear();
    }

    #region 人物
    /// <summary>
    /// 保存人物列表
    /// </summary>
    public void SaveCharacter(TalsaTo.PlayerCharacterInfo[] _data)
    {
        // Clear runs first, so a null or empty array leaves no characters.
        Clear();
        if (_data != null && _data.Length > 0)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                YJDataCharacterItem item = new YJDataCharacterItem();
                item.ID = _data[i].persionid;
                item.level = _data[i].level;
                item.exp = _data[i].exp;
                item.isUnlock = _data[i].unlock;
                item.skin = _data[i].skin;
                item.videoSkin = _data[i].idle;
                item.equipList = new List<YJDataCharacterItemEquip>();
                // Equipment is read only when all three slots are present; if any slot is null,
                // the character gets an empty equipment list and no equipment labels.
                if (_data[i].equip1 != null && _data[i].equip2 != null && _data[i].equip3 != null)
                {
                    YJDataCharacterItemEquip equip = new YJDataCharacterItemEquip();
                    equip.ID = _data[i].equip1.equipid;
                    equip.exp = _data[i].equip1.equipexp;
                    equip.level = _data[i].equip1.equiplevel;
                    item.equipList.Add(equip);

                    equip = new YJDataCharacterItemEquip();
                    equip.ID = _data[i].equip2.equipid;
                    equip.exp = _data[i].equip2.equipexp;
                    equip.level = _data[i].equip2.equiplevel;
                    item.equipList.Add(equip);

                    equip = new YJDataCharacterItemEquip();
                    equip.ID = _data[i].equip3.equipid;
                    equip.exp = _data[i].equip3.equipexp;
                    equip.level = _data[i].equip3.equiplevel;
                    item.equipList.Add(equip);
                }
                item.labelList = new List<int>();
                // Config labels for the character go in first, skipping 0 entries, so they win
                // over equipment labels of the same type in the later filter.
                ConfigDefYJ.YJCharacter configChara = MyGirl.configMgr.yj.GetCharacter(item.ID);
                if (configChara != null && configChara.labelList != null && configChara.labelList.Count > 0)
                {
                    for (int i1 = 0; i1 < configChara.labelList.Count; i1++)
                    {
                        if (configChara.labelList[i1] != 0)
                        {
                            item.labelList.Add(configChara.labelList[i1]);
                        }
                    }
                }
                for (int i2 = 0; i2 < item.equipList.Count; i2++)
                {
                    // Only equipment above level 0 adds labels, and the list looked up depends on
                    // both ID and level, so a level change can change the labels.
                    if (item.equipList[i2].level > 0)
                    {
                        List<int> labelList = MyGirl.configMgr.yj.GetGirlEquipLabelList(item.equipList[i2].ID, item.equipList[i2].level);
                        if (labelList != null)
                        {
                            item.labelList.AddRange(labelList);
                        }
                    }
                }
                // Replaces the raw list with the type-filtered copy from CheckLabelList.
                item.labelList = CheckLabelList(item.labelList);
                itemList.Add(item);
            }
        }

    }

    /// <summary>
    /// 增加人物列表
    /// </summary>
    public void AddCharacter(TalsaTo.PlayerCharacterInfo[] _data)
    {
        // Only updates characters already in the list; a record whose ID is not stored is ignored,
        // so new characters arrive only through SaveCharacter. Each match is rebuilt with the same
        // equipment and label steps as SaveCharacter.
        if (_data != null && _data.Length > 0 && itemList != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                // Each record scans the whole stored list, so the work grows with records times
                // stored characters.
                for (int j = 0; j < itemList.Count; j++)
                {
                    if (itemList[j].ID == _data[i].persionid)
                    {
                        itemList[j].ID = _data[i].persionid;
                        itemList[j].level = _data[i].level;
                        itemList[j].exp = _data[i].exp;
                        itemList[j].isUnlock = _data[i].unlock;
                        itemList[j].skin = _data[i].skin;
                        itemList[j].videoSkin = _data[i].idle;
                        // A fresh equipment list replaces the old one, so a record with a missing
                        // slot wipes the previous equipment.
                        itemList[j].equipList = new List<YJDataCharacterItemEquip>();
                        if (_data[i].equip1 != null && _data[i].equip2 != null && _data[i].equip3 != null)
                        {
                            YJDataCharacterItemEquip equip = new YJDataCharacterItemEquip();
                            equip.ID = _data[i].equip1.equipid;
                            equip.exp = _data[i].equip1.equipexp;
                            equip.level = _data[i].equip1.equiplevel;
                            itemList[j].equipList.Add(equip);

                            equip = new YJDataCharacterItemEquip();
                            equip.ID = _data[i].equip2.equipid;
                            equip.exp = _data[i].equip2.equipexp;
                            equip.level = _data[i].equip2.equiplevel;
                            itemList[j].equipList.Add(equip);

                            equip = new YJDataCharacterItemEquip();
                            equip.ID = _data[i].equip3.equipid;
                            equip.exp = _data[i].equip3.equipexp;
                            equip.level = _data[i].equip3.equiplevel;
                            itemList[j].equipList.Add(equip);
                        }
                        itemList[j].labelList = new List<int>();
                        ConfigDefYJ.YJCharacter configChara = MyGirl.configMgr.yj.GetCharacter(itemList[j].ID);
                        if (configChara != null && configChara.labelList != null && configChara.labelList.Count > 0)
                        {
                            for (int i1 = 0; i1 < configChara.labelList.Count; i1++)
                            {
                                if (configChara.labelList[i1] != 0)
                                {
                                    itemList[j].labelList.Add(configChara.labelList[i1]);
                                }
                            }
                        }
                        for (int i2 = 0; i2 < itemList[j].equipList.Count; i2++)
                        {
                            if (itemList[j].equipList[i2].level > 0)
                            {
                                List<int> labelList = MyGirl.configMgr.yj.GetGirlEquipLabelList(itemList[j].equipList[i2].ID, itemList[j].equipList[i2].level);
                                if (labelList != null)
                                {
                                    itemList[j].labelList.AddRange(labelList);
                                }
                            }
                        }
                        itemList[j].labelList = CheckLabelList(itemList[j].labelList);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets exp and level to the given values instead of adding to them; an unknown ID changes
    /// nothing.
    /// </summary>
    public void LevelUpCharacter(int _ID, int _exp, int _level)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                itemList[i].exp = _exp;
                itemList[i].level = _level;
                break;
            }
        }
    }

    /// <summary>
    /// Overwrites both skin strings of the first matching character; an unknown ID changes nothing.
    /// </summary>
    public void ChangeSkin(int _ID, string _skin, string _videoSkin)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                itemList[i].skin = _skin;
                itemList[i].videoSkin = _videoSkin;
                break;
            }
        }
    }

    /// <summary>
    /// 获取人物列表
    /// </summary>
    public List<YJDataCharacterItem> GetCharacterList()
    {
        return itemList;
    }

    /// <summary>
    /// 获取人物
    /// </summary>
    public YJDataCharacterItem GetCharacter(int _ID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                return itemList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the character whose ID equals heroineID from the yj config's base settings, which are
    /// read again on every loop step. Returns null when that character is not stored.
    /// </summary>
    public YJDataCharacterItem GetHeroineCharacter()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == MyGirl.configMgr.yj.GetBase().heroineID)
            {
                return itemList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 判断人物是否解锁
    /// </summary>
    public bool IsUnlockCharacter(int _ID)
    {
        // Returns true only when the stored flag is exactly 1; any other value, or an ID that is
        // not stored, gives false.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                if (itemList[i].isUnlock == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Keeps labels in order and drops any label whose type is already taken. The first label is
    /// always kept without a config lookup. Later labels are kept only if GetLabel finds them and
    /// no kept label has that type. Example: labels 10 (type 1), 20 (type 2) and 30 (type 1) give
    /// 10 and 20.
    /// </summary>
    private List<int> CheckLabelList(List<int> _labelList)
    {
        List<int> tempList = new List<int>();
        if (_labelList != null)
        {
            for (int i = 0; i < _labelList.Count; i++)
            {
                if (tempList.Count == 0)
                {
                    tempList.Add(_labelList[i]);
                }
                else
                {
                    ConfigDefYJ.YJLabel label = MyGirl.configMgr.yj.GetLabel(_labelList[i]);
                    if (label != null && !IsHaveSameLabelType(tempList, label.type))
                    {
                        tempList.Add(_labelList[i]);
                    }
                }
            }
        }
        return tempList;
    }

    /// <summary>
    /// Kept labels that have no config row match no type, so they never block a later label.
    /// </summary>
    private bool IsHaveSameLabelType(List<int> _labelList, int _type)
    {
        for (int i = 0; i < _labelList.Count; i++)
        {
            ConfigDefYJ.YJLabel label = MyGirl.configMgr.yj.GetLabel(_labelList[i]);
            if (label != null && label.type == _type)
            {
                return true;
            }
        }
        return false;
    }

    #endregion
}
