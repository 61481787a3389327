/*
 * Tracks the current story event, its state and the set of unlocked event IDs. SaveStroyLine loads
 * all three from the server. AddStroyLine moves to a new event and unlocks it, and IsUnlock
 * answers whether an ID is in the set.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJDataStroyLine
{
    private int currentEventID;
    private int currentEventState;
    private List<int> unlockEventIDList = new List<int>();

    public YJDataStroyLine()
    {
	
	}

	/// <summary>
	/// Resets only the current event and state and leaves the unlock list as it is; Clear does the
	/// opposite.
	/// </summary>
	public void Init() {
        currentEventID = 0;
        currentEventState = 0;
	}

    public void Clear()
    {
        unlockEventIDList.Clear();
    }

    /// <summary>
    /// Always empties the unlock list first, so a null array leaves no events unlocked. Duplicates
    /// in the input are kept.
    /// </summary>
    public void SaveStroyLine(int _currentID, int _currentState, int[] _unlockList)
    {
        currentEventID = _currentID;
        currentEventState = _currentState;

        unlockEventIDList.Clear();

        if (_unlockList != null)
        {
            for (int i = 0; i < _unlockList.Length; ++i)
            {
                unlockEventIDList.Add(_unlockList[i]);
            }
        }
    }

    /// <summary>
    /// Replaces the current event even when it is already unlocked, and appends the ID only when it
    /// is not already present.
    /// </summary>
    public void AddStroyLine(int _currentID, int _currentState)
    {
        currentEventID = _currentID;
        currentEventState = _currentState;

        bool have = false;

        for (int i = 0; i < unlockEventIDList.Count; ++i)
        {
            if (unlockEventIDList[i] == _currentID)
            {
                have = true;

                break;
            }    
        }

        if (!have)
        {
            unlockEventIDList.Add(_currentID);
        }
    }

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
        for (int i = 0; i < unlockEventIDList.Count; ++i)
        {
            if (unlockEventIDList[i] == _eventID)
            {
                return true;
            }  
        }

        return false;
    }
}

public class YJDataStroyLineDef
{
    public const int STROY_LINE_TYPE_MAIN = 1;
    public const int STROY_LINE_TYPE_OTHER = 2;
}
