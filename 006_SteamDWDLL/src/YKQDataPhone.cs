/*
 * Holds phone story records taken from server StoryInfo entries; each record keeps a story ID and
 * a copy of its selection list. SaveRecordList clears and rebuilds the list through SaveRecord,
 * and GetRecordList returns the stored list itself.
 */
using UnityEngine;
using GameDWDLL;
using System.Collections.Generic;
using GameProtocolClient;

public class YKQDataPhone
{
    private List<YKQDataPhoneRecord> recordList = new List<YKQDataPhoneRecord>();

    public YKQDataPhone()
    {
    }

    public void Init()
    {
    }

    public void Clear()
    {
        recordList.Clear();
    }

    //初始化存储手机记录
    public void SaveRecordList(StoryInfo[] _data)
    {
        // A null array keeps the existing records.
        if (_data != null)
        {
            recordList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                SaveRecord(_data[i]);
            }
        }
    }

    private void SaveRecord(StoryInfo _data)
    {
        if (_data != null)
        {
            YKQDataPhoneRecord record = new YKQDataPhoneRecord();
            record.selectList = new List<int>();
            record.eventID = _data.storyid;
            // A null selection array yields an empty list, never a null one.
            if (_data.selectlist != null)
            {
                for (int i = 0; i < _data.selectlist.Length; i++)
                {
                    record.selectList.Add(_data.selectlist[i]);
                }
            }
            recordList.Add(record);
        }
    }

    public List<YKQDataPhoneRecord> GetRecordList()
    {
        return recordList;
    }
}
