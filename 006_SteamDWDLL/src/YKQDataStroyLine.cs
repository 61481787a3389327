/*
 * Tracks the current story event, its state and the set of unlocked event IDs. SaveStroyLine
 * replaces all three from the server, AddStroyLine moves to a new current event and adds it to the
 * unlocked set if absent, and IsUnlock checks membership. Init resets only the current ID and
 * state, and Clear resets only the unlocked list.
 */
using UnityEngine;
using GameDWDLL;
using System.Collections.Generic;
using GameProtocolClient;

public class YKQDataStroyLine
{
    private int currentEventID;//当前剧情
    private int currentEventState;//当前剧情状态
    private List<int> unlockEventIDList = new List<int>();//解锁剧情列表

    public YKQDataStroyLine()
    {

    }

    public void Init()
    {
        currentEventID = 0;
        currentEventState = 0;
    }

    public void Clear()
    {
        unlockEventIDList.Clear();
    }

    //存储剧情线
    public void SaveStroyLine(int _currentID, int _currentState, int[] _unlockList)
    {
        currentEventID = _currentID;
        currentEventState = _currentState;
        // Cleared before the null check, so a null array leaves no event unlocked.
        unlockEventIDList.Clear();
        if(_unlockList != null)
        {
            for (int i = 0; i < _unlockList.Length; i++)
            {
                unlockEventIDList.Add(_unlockList[i]);
            }
        }
    }

    //存储剧情线
    public void AddStroyLine(int _currentID, int _currentState)
    {
        currentEventID = _currentID;
        currentEventState = _currentState;
        bool isAdd = false;
        // A linear duplicate check keeps each ID in the list once; e.g. unlocked [3, 5] plus 5
        // stays [3, 5], while plus 7 gives [3, 5, 7].
        for (int i = 0; i < unlockEventIDList.Count; i++)
        {
            if(unlockEventIDList[i] == _currentID)
            {
                isAdd = true;
                break;
            }
            
        }
        if (!isAdd)
        {
            unlockEventIDList.Add(_currentID);
        }
    }

    #region //获取
    public int GetCurrentEventID()
    {
        return currentEventID;
    }

    public int GetCurrentEventState()
    {
        return currentEventState;
    }

    public bool IsUnlock(int _eventID)
    {
        for(int i = 0; i < unlockEventIDList.Count; i++)
        {
            if (unlockEventIDList[i] == _eventID)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

}
