/*
 * Tracks progress on stage nodes, one entry per node ID with its star count and unlock value,
 * filled from server PlayerInstanceInfo arrays. SaveChapterList rebuilds the list, AddChapter
 * updates or appends by node ID, and FinishChapter raises a node's stars after a result.
 * IsUnlockChapter and GetStar map each stored node to its chapter through the yj config's
 * GetChapter, and they skip nodes that have no config row.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class YJDataChapter
{
    private List<YJDataChapterItem> itemList = new List<YJDataChapterItem>();

    public YJDataChapter() { }

    public void Init()
    {
    }

    public void Clear()
    {
        itemList.Clear();
    }
    #region 八色鸟关卡
    /// <summary>
    /// 保存关卡列表
    /// </summary>
    public void SaveChapterList(TalsaTo.PlayerInstanceInfo[] _data)
    {
        // The list is cleared before the null check, so a null array leaves no nodes.
        itemList.Clear();
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                YJDataChapterItem item = new YJDataChapterItem();
                item.nodeID = _data[i].id;
                item.star = _data[i].star;
                item.unlock = _data[i].unlock;
                itemList.Add(item);
            }
        }
    }

    /// <summary>
    /// 添加关卡列表
    /// </summary>
    public void AddChapter(TalsaTo.PlayerInstanceInfo[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                // Works as an upsert by node ID: a match takes the new star and unlock values,
                // otherwise a new entry is appended, so repeats within one array collapse onto one
                // entry.
                bool have = false;
                for (int j = 0; j < itemList.Count; j++)
                {
                    if(itemList[j].nodeID == _data[i].id)
                    {
                        itemList[j].star = _data[i].star;
                        itemList[j].unlock = _data[i].unlock;
                        have = true;
                        break;
                    }
                }
                if(!have)
                {
                    YJDataChapterItem item = new YJDataChapterItem();
                    item.nodeID = _data[i].id;
                    item.star = _data[i].star;
                    item.unlock = _data[i].unlock;
                    itemList.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// 通关关卡
    /// </summary>
    public void FinishChapter(TalsaTo.PlayerInstanceResult _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].nodeID == _data.id)
                {
                    // Keeps the best result: stored 2 with a new 3 becomes 3, while a new 1 leaves
                    // 2. A result for a node not in the list is dropped, not added.
                    if (_data.star > itemList[i].star)
                    {
                        itemList[i].star = _data.star;
                    }
                    break;
                }
            }
        }
    }


    /// <summary>
    /// 根据ID获取关卡
    /// </summary>
    public YJDataChapterItem GetChapterItem(int _nodeID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].nodeID == _nodeID)
            {
                return itemList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 判断是否解锁主线
    /// </summary>
    public bool IsUnlockChapter(int _chapter)
    {
        // A chapter counts as unlocked when any stored node belongs to it; the node's unlock field
        // is not checked.
        for (int i = 0; i < itemList.Count; i++)
        {
            ConfigDefYJ.YJChapter yjchapter = MyGirl.configMgr.yj.GetChapter(itemList[i].nodeID);
            if (yjchapter != null && yjchapter.chapter == _chapter)
            {
                return true;
            }
        }
        return false;
    }

    public int GetStar(int _chapter)
    {
        // Sums stars over every stored node in the chapter: nodes with 3 and 2 stars give 5, and a
        // chapter with no stored nodes gives 0.
        int star = 0;
        for (int i = 0; i < itemList.Count; i++)
        {
            ConfigDefYJ.YJChapter yjchapter = MyGirl.configMgr.yj.GetChapter(itemList[i].nodeID);
            if (yjchapter != null && yjchapter.chapter == _chapter)
            {
                star += itemList[i].star;
            }
        }
        return star;
    }
    #endregion
}
