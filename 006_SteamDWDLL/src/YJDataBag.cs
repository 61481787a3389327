/*
 * Keeps the bag as a list of item ID and count pairs built from server ItemInfo arrays.
 * SaveEquipList replaces the whole list, and AddEquip merges counts into it. DelEquip subtracts
 * counts and then drops entries that reach zero or below. CheckAdd and CheckDel each touch only
 * the first entry with the ID. GetItemList returns the live list, and GetItemCount gives 0 for an
 * ID not held.
 */
using UnityEngine;
using System.Collections.Generic;
public class YJDataBag
{
    private List<YJDataBagItem> itemList = new List<YJDataBagItem>();

    public YJDataBag() { }

    public void Init()
    {
    }

    public void Clear()
    {
        itemList.Clear();
    }

    #region 装备
    /// <summary>
    /// 保存装备列表
    /// </summary>
    public void SaveEquipList(TalsaTo.ItemInfo[] _data)
    {
        // A null array keeps the old list, but an empty array clears it.
        if (_data != null)
        {
            itemList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                YJDataBagItem equipItem = new YJDataBagItem();
                equipItem.equipID = _data[i].itemid;
                equipItem.count = _data[i].itemcount;
                itemList.Add(equipItem);
            }
        }
    }

    /// <summary>
    /// 添加装备列表
    /// </summary>
    public void AddEquip(TalsaTo.ItemInfo[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                // Repeats stack onto one entry: two records for ID 7 with counts 2 and 3 give a
                // single entry of 5.
                if (!CheckAdd(_data[i]))
                {
                    YJDataBagItem equipItem = new YJDataBagItem();
                    equipItem.equipID = _data[i].itemid;
                    equipItem.count = _data[i].itemcount;
                    itemList.Add(equipItem);
                }
            }
        }
    }

    private bool CheckAdd(TalsaTo.ItemInfo _data)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].equipID == _data.itemid)
            {
                itemList[i].count += _data.itemcount;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 删除装备列表
    /// </summary>
    public void DelEquip(TalsaTo.ItemInfo[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                CheckDel(_data[i]);
            }
            // The loop walks backwards so RemoveAt cannot shift an unvisited entry into the
            // current index. With 3 held, deleting 3 or 5 leaves 0 or -2, and the entry is removed
            // either way.
            for (int i = itemList.Count - 1; i >= 0; i--)
            {
                if (itemList[i].count <= 0)
                {
                    itemList.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// An ID not in the bag is skipped without error.
    /// </summary>
    private void CheckDel(TalsaTo.ItemInfo _data)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].equipID == _data.itemid)
            {
                itemList[i].count -= _data.itemcount;
                break;
            }
        }
    }

    /// <summary>
    /// 获取装备列表
    /// </summary>
    public List<YJDataBagItem> GetItemList()
    {
        return itemList;
    }

    /// <summary>
    /// 获取物品数量
    /// </summary>
    public int GetItemCount(int _equipID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].equipID == _equipID)
            {
                return itemList[i].count;
            }
        }
        return 0;
    }
    #endregion
}
