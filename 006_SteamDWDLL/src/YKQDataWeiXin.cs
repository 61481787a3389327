/*
 * Turns an array of StoryInfo entries into YKQDataWeiXinRecord objects held in one list.
 * SaveRecordList replaces the list. SaveRecord copies each entry's storyid and selectlist values
 * into a fresh record with its own List.
 */
using System.Collections.Generic;
using GameDWDLL;

public class YKQDataWeiXin 
{
    private List<YKQDataWeiXinRecord> recordList = new List<YKQDataWeiXinRecord>();

    public YKQDataWeiXin()
    {

    }

    public void Init()
    {

    }

    public void Clear()
    {
        recordList.Clear();
    }

    /// <summary>
    /// A null array keeps the old records. Null elements are skipped, so there can be fewer records
    /// than array entries.
    /// </summary>
    public void SaveRecordList(StoryInfo[] _data)
    {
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
            YKQDataWeiXinRecord record = new YKQDataWeiXinRecord();
            // Created even when selectlist is null, so every record has a non-null, possibly empty
            // list.
            record.selectList = new List<int>();
            record.eventID = _data.storyid;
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

    public List<YKQDataWeiXinRecord> GetRecordList()
    {
        return recordList;
    }
}
