/*
 * Keeps the player's memorandum tasks, one item per server WorkPlanInfo, each tagged with a page
 * type looked up from the week-task config. SaveMemorandumList rebuilds the list, and
 * UpdateMemorandum patches the state and remaining time of items already present, matched by
 * index. The filtered getter hands out copies for one page, and GetMemorandum indexes into that
 * filtered list, so its index counts positions within one type rather than the stored index field.
 */
using UnityEngine;
using System.Collections.Generic;

public class YKQDataMemorandum
{
    // 备忘录状态，值同 YKQDataMemorandumDef.STATE_* (WorkPlanInfo.state)
    public enum MemoranState
    {
        RUNNING = 0,
        CAN_GET = 1,
        HAVE_GET = 2,
        TIME_OUT = 3,
    }

    // 备忘录分页，值为 YKQWeekTask.type
    public enum MemorandumType
    {
        WORK = 1,
        LOVE = 2,
    }

    private List<YKQDataMemorandumItem> memorandumList = new List<YKQDataMemorandumItem>();//事件列表

    public YKQDataMemorandum()
    {

    }

    public void Init()
    {
        
    }

    public void Clear()
    {
        memorandumList.Clear();
    }

    //存储备忘录
    public void SaveMemorandumList(GameDWDLL.WorkPlanInfo[] _data)
    {
        if(_data != null)
        {
            // A null array keeps the old list; otherwise the list is rebuilt in server order.
            memorandumList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                YKQDataMemorandumItem memorandum = new YKQDataMemorandumItem();
                memorandum.index = _data[i].idx;
                memorandum.ID = _data[i].taskid;
                memorandum.needTime = _data[i].needtime;
                memorandum.finishTime = _data[i].finishtime;
                memorandum.state = _data[i].state;

                ConfigDefYKQ.YKQWeekTask weekTask = MyGirl.configMgr.ykq.GetWeekTask(memorandum.ID);
                // Without a config entry the type stays 0, which matches neither WORK nor LOVE, so
                // the item appears only in the unfiltered list.
                if (weekTask != null)
                {
                    memorandum.type = weekTask.type;
                }
                memorandumList.Add(memorandum);
            }
        }
    }

    //更新备忘录
    public void UpdateMemorandum(GameDWDLL.WorkPlanInfo[] _data)
    {
        if(_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                for (int j = 0; j < memorandumList.Count; j++)
                {
                    // Matches on the idx field, not the task ID. Updates for an idx not in the
                    // list are dropped rather than added, and only state and finishTime change.
                    if (memorandumList[j].index == _data[i].idx)
                    {
                        memorandumList[j].state = _data[i].state;
                        memorandumList[j].finishTime = _data[i].finishtime;
                        break;
                    }
                }
            }
        }
    }

    //获取备忘录
    public List<YKQDataMemorandumItem> GetMemorandumList()
    {
        // Returns the stored list itself, not a copy.
        return memorandumList;
    }

    public List<YKQDataMemorandumItem> GetMemorandumList(int _eventType)
    {
        List<YKQDataMemorandumItem> list = new List<YKQDataMemorandumItem>();
        for (int i = 0; i < memorandumList.Count; i++)
        {
            if (memorandumList[i].type == _eventType)
            {
                YKQDataMemorandumItem memorandum = new YKQDataMemorandumItem();
                memorandum.index = memorandumList[i].index;
                memorandum.ID = memorandumList[i].ID;
                memorandum.needTime = memorandumList[i].needTime;
                memorandum.finishTime = memorandumList[i].finishTime;
                memorandum.state = memorandumList[i].state;
                memorandum.type = memorandumList[i].type;
                list.Add(memorandum);
            }
        }
        return list;
    }

    public YKQDataMemorandumItem GetMemorandum(int _eventType, int _index)
    {
        List<YKQDataMemorandumItem> list = GetMemorandumList(_eventType);
        // Example: with three LOVE items, index 2 returns the third one, while index 3 or -1
        // returns null. Each call rebuilds the filtered list, so the returned item is a copy.
        if (list.Count > _index && _index >= 0)
        {
            return list[_index];
        }
        return null;
    }
}
