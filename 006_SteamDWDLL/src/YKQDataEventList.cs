/*
 * Keeps the player's scheduled event list. Each entry is an ID with a stack count, plus the type,
 * background flag, day limits and time values filled in from the affair config. SaveEventList
 * replaces the whole list from a server array, AddEvent and DelEvent raise or lower one entry's
 * count, and the typed getters filter by type. GetEventList and GetEvent hand out the stored
 * objects themselves, while the typed getters return deep copies, so only edits made through the
 * first two reach the stored state.
 */
using UnityEngine;
using GameDWDLL;
using System.Collections.Generic;
using GameProtocolClient;

public class YKQDataEventList
{
    /// <summary>
    /// AddEvent keeps one entry per ID by stacking repeats into count. SaveEventList appends one
    /// entry per array element and does not merge repeated IDs.
    /// </summary>
    private List<YKQDataEventListData> eventList = new List<YKQDataEventListData>();

    public YKQDataEventList()
    {

    }

    public void Init()
    {
    }

    public void Clear()
    {
        eventList.Clear();
    }

    //初始化存储事件列表
    public void SaveEventList(AffairInfo[] _data)
    {
        // A null array leaves the current list untouched; an empty array clears it.
        if (_data != null)
        {
            eventList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                YKQDataEventListData data = new YKQDataEventListData();
                data.dayList = new List<int>();
                data.timeList = new List<int>();
                data.ID = _data[i].affairid;
                data.count = _data[i].count;
                // When the config has no entry for the ID, the item is still added with type 0,
                // isBg 0 and empty day and time lists, so none of the typed getters return it.
                ConfigDefYKQ.YKQAffairInfo eventInfo = MyGirl.configMgr.ykq.GetEventInfo(data.ID);
                if (eventInfo != null)
                {
                    data.type = eventInfo.type;
                    data.isBg = eventInfo.isbg;
                    data.dayList = MyGirl.utilString.CutStringToInt(eventInfo.daylimit, ',');
                    // Each number cut from the time limit is a slot index that GetTime turns into
                    // a time value, e.g. "0,3" gives timeList [7, 12].
                    List<int> timeLimitList = MyGirl.utilString.CutStringToInt(eventInfo.timelimit, ',');
                    if (timeLimitList != null && timeLimitList.Count > 0)
                    {
                        for (int j = 0; j < timeLimitList.Count; j++)
                        {
                            data.timeList.Add(GetTime(timeLimitList[j]));
                        }
                    }
                }
                eventList.Add(data);
            }
        }
    }

    //删除事件
    public bool DelEvent(int _ID)
    {
        // Returns true only when the entry was removed; a found entry whose count stays above
        // zero, or a missing ID, gives false. Example: count 2 becomes 1 and returns false, then a
        // second call drops it to 0, removes it and returns true.
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].ID == _ID)
                {
                    eventList[i].count--;
                    if (eventList[i].count <= 0)
                    {
                        // Removing inside the loop does not disturb the iteration because the
                        // method returns at once.
                        eventList.RemoveAt(i);
                        return true;
                    }
                    return false;
                }
            }
        }
        return false;
    }

    //添加事件
    public bool AddEvent(int _ID)
    {
        ConfigDefYKQ.YKQAffairInfo eventInfo = MyGirl.configMgr.ykq.GetEventInfo(_ID);
        // Events with no config, or whose config marks isbg as 1, are refused and give false.
        if (eventInfo != null && eventInfo.isbg != 1 && eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].ID == _ID)
                {
                    // A repeated ID only raises the count and returns false; true means a new
                    // entry was appended with count 1.
                    eventList[i].count++;
                    return false;
                }
            }

            YKQDataEventListData data = new YKQDataEventListData();
            data.dayList = new List<int>();
            data.timeList = new List<int>();
            data.ID = _ID;
            data.count = 1;
            data.type = eventInfo.type;
            data.isBg = eventInfo.isbg;
            data.dayList = MyGirl.utilString.CutStringToInt(eventInfo.daylimit, ',');
            List<int> timeLimitList = MyGirl.utilString.CutStringToInt(eventInfo.timelimit, ',');
            if (timeLimitList != null && timeLimitList.Count > 0)
            {
                for (int j = 0; j < timeLimitList.Count; j++)
                {
                    data.timeList.Add(GetTime(timeLimitList[j]));
                }
            }
            eventList.Add(data);
            return true;
        }
        return false;
    }

    //获取当前事件列表
    public List<YKQDataEventListData> GetEventList()
    {
        // Returns the stored list itself, so a caller that modifies it changes this object's
        // state.
        return eventList;
    }

    //获取当前事件
    public YKQDataEventListData GetEvent(int _ID)
    {
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].ID == _ID)
                {
                    // Returns the stored entry, not a copy; with duplicate IDs from SaveEventList
                    // the first match wins.
                    return eventList[i];
                }
            }
        }
        return null;
    }

    //获取主事件列表
    public List<YKQDataEventListData> GetMainEventList()
    {
        // Builds a new list holding copies of every TYPE_MAIN entry, in stored order; an empty
        // result means none match. The other typed getters below follow the same pattern for their
        // own type.
        List<YKQDataEventListData> list = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_MAIN)
                {
                    list.Add(Copy(eventList[i]));
                }
            }
        }
        return list;
    }

    //获取工作事件列表
    public List<YKQDataEventListData> GetJobEventList()
    {
        List<YKQDataEventListData> list = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_JOB)
                {
                    list.Add(Copy(eventList[i]));
                }
            }
        }
        return list;
    }

    //获取生活事件列表
    public List<YKQDataEventListData> GetLifeEventList()
    {
        List<YKQDataEventListData> list = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_LIFE)
                {
                    list.Add(Copy(eventList[i]));
                }
            }
        }
        return list;
    }

    //获取恋爱事件列表
    public List<YKQDataEventListData> GetLoveEventList()
    {
        List<YKQDataEventListData> list = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_LOVE)
                {
                    list.Add(Copy(eventList[i]));
                }
            }
        }
        return list;
    }

    //获取背景事件列表
    public List<YKQDataEventListData> GetBgEventList()
    {
        List<YKQDataEventListData> list = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_BG)
                {
                    list.Add(Copy(eventList[i]));
                }
            }
        }
        return list;
    }

    //获取早饭事件列表
    public List<YKQDataEventListData> GetBreakfastEventList()
    {
        List<YKQDataEventListData> list = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_BREAKFAST)
                {
                    list.Add(Copy(eventList[i]));
                }
            }
        }
        return list;
    }

    //获取午饭事件列表
    public List<YKQDataEventListData> GetLunchEventList()
    {
        List<YKQDataEventListData> list = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_LUNCH)
                {
                    list.Add(Copy(eventList[i]));
                }
            }
        }
        return list;
    }

    //获取晚饭事件列表
    public List<YKQDataEventListData> GetDinnerEventList()
    {
        List<YKQDataEventListData> list = new List<YKQDataEventListData>();
        if (eventList != null)
        {
            for (int i = 0; i < eventList.Count; i++)
            {
                if (eventList[i].type == YKQDataEvenDef.TYPE_DINNER)
                {
                    list.Add(Copy(eventList[i]));
                }
            }
        }
        return list;
    }

    //拷贝事件数据
    private YKQDataEventListData Copy(YKQDataEventListData _data)
    {
        // Deep copy: fresh day and time lists are filled element by element, so the caller cannot
        // alter the stored lists.
        YKQDataEventListData data = new YKQDataEventListData();
        data.dayList = new List<int>();
        data.timeList = new List<int>();
        data.ID = _data.ID;
        data.count = _data.count;
        data.type = _data.type;
        data.isBg = _data.isBg;
        for (int i = 0; i < _data.dayList.Count; i++)
        {
            data.dayList.Add(_data.dayList[i]);
        }
        for (int i = 0; i < _data.timeList.Count; i++)
        {
            data.timeList.Add(_data.timeList[i]);
        }
        return data;
    }

    //获取时间
    private int GetTime(int _timeType)
    {
        // Maps slot indexes 0 through 8 to 7, 8, 10, 12, 13, 15, 17, 18 and 20; any other index,
        // including negatives, falls through to 0.
        switch (_timeType)
        {
            case 0:
                return 7;
            case 1:
                return 8;
            case 2:
                return 10;
            case 3:
                return 12;
            case 4:
                return 13;
            case 5:
                return 15;
            case 6:
                return 17;
            case 7:
                return 18;
            case 8:
                return 20;
        }
        return 0;
    }
}
