/*
 * Stores the latest billboard message from the server: a type code, start and end values, a
 * description and a URL. SaveInfo copies every field from a non-null message, Clear resets them to
 * 0 and empty strings, and the Is methods test the type code, 2 for IsLiving and 1 for IsPreview.
 */
using UnityEngine;
using GameDWDLL;
using GameProtocolClient;

public class YKQDataLive
{
    private long startTime;//活动开始时间
    private long endTime;//活动结束时间
    /// <summary>
    /// 活动类型 0关闭 1预告 2直播
    /// </summary>
    private int liveType;//活动类型 0关闭 1预告 2直播
    private string desc;//描述，是直播的话跑马灯，是预告的话就是预告
    private string url;//直播时才有，这个是连接地址

    public YKQDataLive()
    {

    }

    public void Init()
    {
    }

    public void Clear()
    {
        liveType = 0;
        desc = string.Empty;
        url = string.Empty;
        startTime = 0;
        endTime = 0;
    }

    public void SaveInfo(SC_BillBoard _data)
    {
        if(_data != null)
        {
            this.startTime = _data.start;
            this.endTime = _data.end;
            this.liveType = _data.type;
            this.url = _data.url;
            this.desc = _data.desc;
        }
    }

    public bool IsLiving()
    {
        if(liveType == 2)
        {
            return true;
        }
        return false;
    }

    public bool IsPreview()
    {
        if (liveType == 1)
        {
            return true;
        }
        return false;
    }

    public System.DateTime GetStartTime()
    {
        // The stored long is taken as DateTime ticks, so a value of 0 gives DateTime.MinValue.
        return new System.DateTime(startTime);
    }

    public System.DateTime GetEndTime()
    {
        return new System.DateTime(endTime);
    }

    public string GetUrl()
    {
        return url;
    }

    public string GetDesc()
    {
        return desc;
    }

    public int GetLiveType()
    {
        return liveType;
    }
}
