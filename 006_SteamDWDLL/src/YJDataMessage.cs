/*
 * Keeps per-girl WeiXin and phone conversation progress in two lists, with each record keyed by
 * girl ID. SaveWeiXin and SavePhone rebuild a list from a server story array. AddWeiXin, AddPhone
 * and the two state setters then change it one entry at a time, and an entry is identified by its
 * event ID plus its story ID. A girl first seen through AddWeiXin or AddPhone also gets a row
 * added to the message UI's girl list. The getters return the live lists, so callers see the
 * stored data directly and can change it.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJDataMessage
{
    /// <summary>
    /// Records in this list always have a non-null weiXin list and a null phone list; phoneList
    /// holds the reverse. AddWeiXin and the WeiXin queries depend on this.
    /// </summary>
    private List<YJDataMessageInfo> weiXinList = new List<YJDataMessageInfo>();
    private List<YJDataMessageInfo> phoneList = new List<YJDataMessageInfo>();

	public YJDataMessage() 
    {
	
	}

	public void Init() 
    {
	   
	}

    public void Clear()
    {
        weiXinList.Clear();
        phoneList.Clear();
    }

    /// <summary>
    /// Replaces the whole WeiXin list from server data, and a null array keeps the current list. A
    /// person with a null affair list still gets a record, with an empty conversation list.
    /// </summary>
    public void SaveWeiXin(TalsaTo.StoryList[] _data)
    {
        if (_data != null)
        {
            weiXinList.Clear();

            for (int i = 0; i < _data.Length; ++i)
            {
                YJDataMessageInfo info = new YJDataMessageInfo();
                info.girlID = _data[i].personid;
                info.weiXin = new List<YJDataMessageWeiXin>();

                if (_data[i].affairList != null)
                {
                    for (int j = 0; j < _data[i].affairList.Length; ++j)
                    {
                        YJDataMessageWeiXin wei = new YJDataMessageWeiXin();
                        wei.eventID = _data[i].affairList[j].affairid;
                        wei.stroyID = _data[i].affairList[j].storyid;
                        wei.state = _data[i].affairList[j].finish;
                        wei.stepList = new List<int>();

                        // Each affair's select list becomes the step list, in the same order.
                        for (int k = 0; k < _data[i].affairList[j].selectlist.Length; ++k)
                        {
                            wei.stepList.Add(_data[i].affairList[j].selectlist[k]);
                        }

                        info.weiXin.Add(wei);
                    }
                }

                weiXinList.Add(info);
            }
        }
    }

    /// <summary>
    /// Records one conversation step, checking three cases in order. If the girl already has this
    /// event/story pair, the step is appended. If she exists without it, a new running conversation
    /// is added. If she is new, a whole record is created. A _stepID of 0 adds no step, so a
    /// conversation can be opened with an empty step list.
    /// </summary>
    public void AddWeiXin(int _girlID, int _eventID, int _stroyID, int _stepID)
    {
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].girlID == _girlID)
            {
                for (int j = 0; j < weiXinList[i].weiXin.Count; ++j)
                {
                    if (weiXinList[i].weiXin[j].eventID == _eventID && weiXinList[i].weiXin[j].stroyID == _stroyID)
                    {
                        if (_stepID != 0)
                        {
                            weiXinList[i].weiXin[j].stepList.Add(_stepID);
                        }

                        return;
                    }
                }
            }
        }

        // Reached only when no existing pair matched, so new conversations always start in the
        // running state.
        YJDataMessageWeiXin info = new YJDataMessageWeiXin();
        info.eventID = _eventID;
        info.stroyID = _stroyID;
        info.state = YJDataMessageDef.WEIXIN_STATE_RUNING;
        info.stepList = new List<int>();

        if (_stepID != 0)
        {
            info.stepList.Add(_stepID);
        }

        // This second pass finds the girl's record when she exists without this pair.
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].girlID == _girlID)
            {
                weiXinList[i].weiXin.Add(info);

                return;
            }
        }

        // A girl seen for the first time gets a new record holding this conversation, and the UI
        // is told to show her.
        YJDataMessageInfo girlInfo = new YJDataMessageInfo();
        girlInfo.girlID = _girlID;
        girlInfo.weiXin = new List<YJDataMessageWeiXin>();
        girlInfo.weiXin.Add(info);

        weiXinList.Add(girlInfo);

        MyGirl.sceneMgr.yj.ui.message.girlList.AddWeiXinGirl(_girlID);
    }

    /// <summary>
    /// Sets the state of one existing conversation. Nothing happens if the girl or the event/story
    /// pair is not found.
    /// </summary>
    public void SaveWeiXinState(int _girlID, int _eventID, int _stroyID, int _state)
    {
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].girlID == _girlID)
            {
                for (int j = 0; j < weiXinList[i].weiXin.Count; ++j)
                {
                    if (weiXinList[i].weiXin[j].eventID == _eventID && weiXinList[i].weiXin[j].stroyID == _stroyID)
                    {
                        weiXinList[i].weiXin[j].state = _state;

                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same rebuild as SaveWeiXin, except that phone entries keep no steps. A null array keeps the
    /// current list.
    /// </summary>
    public void SavePhone(TalsaTo.StoryList[] _data)
    {
        if (_data != null)
        {
            phoneList.Clear();

            for (int i = 0; i < _data.Length; ++i)
            {
                YJDataMessageInfo info = new YJDataMessageInfo();
                info.girlID = _data[i].personid;
                info.phone = new List<YJDataMessagePhone>();

                if (_data[i].affairList != null)
                {
                    for (int j = 0; j < _data[i].affairList.Length; ++j)
                    {
                        YJDataMessagePhone phone = new YJDataMessagePhone();
                        phone.eventID = _data[i].affairList[j].affairid;
                        phone.stroyID = _data[i].affairList[j].storyid;
                        phone.state = _data[i].affairList[j].finish;

                        info.phone.Add(phone);
                    }
                }

                phoneList.Add(info);
            }
        }
    }

    /// <summary>
    /// Unlike AddWeiXin, this looks for no existing event/story pair, so calling it twice with the
    /// same pair stores two entries. The caller supplies the state.
    /// </summary>
    public void AddPhone(int _girlID, int _eventID, int _stroyID, int _state)
    {
        YJDataMessagePhone info = new YJDataMessagePhone();
        info.eventID = _eventID;
        info.stroyID = _stroyID;
        info.state = _state;

        for (int i = 0; i < phoneList.Count; ++i)
        {
            if (phoneList[i].girlID == _girlID)
            {
                phoneList[i].phone.Add(info);

                return;
            }
        }

        YJDataMessageInfo girlInfo = new YJDataMessageInfo();
        girlInfo.girlID = _girlID;
        girlInfo.phone = new List<YJDataMessagePhone>();
        girlInfo.phone.Add(info);

        phoneList.Add(girlInfo);

        // Only a girl new to the phone list triggers the UI row.
        MyGirl.sceneMgr.yj.ui.message.girlList.AddPhoneGirl(_girlID);
    }

    public void SavePhoneState(int _girlID, int _eventID, int _stroyID, int _state)
    {
        for (int i = 0; i < phoneList.Count; ++i)
        {
            if (phoneList[i].girlID == _girlID)
            {
                for (int j = 0; j < phoneList[i].phone.Count; ++j)
                {
                    if (phoneList[i].phone[j].eventID == _eventID && phoneList[i].phone[j].stroyID == _stroyID)
                    {
                        phoneList[i].phone[j].state = _state;

                        return;
                    }
                }
            }
        }
    }

    public List<YJDataMessageInfo> GetWeiXinInfo()
    {
        return weiXinList;
    }

    /// <summary>
    /// Returns the girl's live conversation list, or null when she has no WeiXin record.
    /// </summary>
    public List<YJDataMessageWeiXin> GetWeiXinList(int _girlID)
    {
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].girlID == _girlID)
            {
                return weiXinList[i].weiXin;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns true only when the matching conversation has exactly one recorded step. Zero steps,
    /// two or more steps, or no match all give false.
    /// </summary>
    public bool IsFirstWeiXinChat(int _girlID, int _eventID, int _stroyID)
    {
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].girlID == _girlID)
            {
                for (int j = 0; j < weiXinList[i].weiXin.Count; ++j)
                {
                    if (weiXinList[i].weiXin[j].eventID == _eventID && weiXinList[i].weiXin[j].stroyID == _stroyID && weiXinList[i].weiXin[j].stepList.Count == 1)
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true if any conversation of any girl is still in the running state (0).
    /// </summary>
    public bool IsRuningWeiXin()
    {
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            for (int j = 0; j < weiXinList[i].weiXin.Count; ++j)
            {
                if (weiXinList[i].weiXin[j].state == YJDataMessageDef.WEIXIN_STATE_RUNING)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public List<YJDataMessageInfo> GetPhoneInfo()
    {
        return phoneList;
    }

    /// <summary>
    /// Phone counterpart of GetWeiXinList: returns the live list, or null.
    /// </summary>
    public List<YJDataMessagePhone> GetPhoneist(int _girlID)
    {
        for (int i = 0; i < phoneList.Count; ++i)
        {
            if (phoneList[i].girlID == _girlID)
            {
                return phoneList[i].phone;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns true if any stored phone entry has state 0.
    /// </summary>
    public bool IsRuningPhone()
    {
        for (int i = 0; i < phoneList.Count; ++i)
        {
            for (int j = 0; j < phoneList[i].phone.Count; ++j)
            {
                if (phoneList[i].phone[j].state == YJDataMessageDef.WEIXIN_STATE_RUNING)
                {
                    return true;
                }
            }
        }

        return false;
    }
}

/// <summary>
/// Values stored in the state fields: 0 means running and 1 means finished, with the same numbers
/// for WeiXin and phone.
/// </summary>
public class YJDataMessageDef
{
    public const int WEIXIN_STATE_FINISH = 1;
    public const int WEIXIN_STATE_RUNING = 0;
    public const int PHONE_STATE_FINISH = 1;
    public const int PHONE_STATE_RUNING = 0;
}
