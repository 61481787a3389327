/*
 * Keeps two lists of integer IDs. The full list is replaced by SaveVideoList and appended to by
 * AddVideo. The added list grows only through AddVideo, so IsHaveNew, IsNew and IsNewType can flag
 * recent IDs until ClearAddList empties it. Each query is a linear scan, and IsNewType resolves
 * each added ID through the config manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQDataVideo 
{
    private List<int> videoList = new List<int>();
    private List<int> addList = new List<int>();

    public YKQDataVideo()
    {

    }

    public void Init()
    {

    }

    public void Clear()
    {
        videoList.Clear();
        addList.Clear();
    }

    public void ClearAddList()
    {
        addList.Clear();
    }

    /// <summary>
    /// A null array leaves the list unchanged and an empty array empties it. addList is not
    /// touched, so new-markers survive a full reload.
    /// </summary>
    public void SaveVideoList(int[] _data)
    {
        if (_data != null)
        {
            videoList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                videoList.Add(_data[i]);
            }
        }
    }

    /// <summary>
    /// No duplicate check is made: calling AddVideo([5]) twice stores 5 twice in both lists.
    /// </summary>
    public void AddVideo(int[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                videoList.Add(_data[i]);
                addList.Add(_data[i]);
            }
        }
    }

    /// <summary>
    /// Returns the stored list itself, so changes made by the caller alter this object's state.
    /// </summary>
    public List<int> GetList()
    {
        return videoList;
    }

    public List<int> GetAddList()
    {
        return addList;
    }

    public bool IsHaveNew()
    {
        if (addList.Count > 0)
        {
            return true;
        }
        return false;
    }

    public bool IsNew(int _ID)
    {
        for (int i = 0; i < addList.Count; i++)
        {
            if (addList[i] == _ID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True if any newly added ID has a config entry whose videotype equals _type. IDs with no
    /// config entry are skipped.
    /// </summary>
    public bool IsNewType(int _type)
    {
        for (int i = 0; i < addList.Count; i++)
        {
            ConfigDefYKQ.YKQVideo video = MyGirl.configMgr.ykq.GetVideo(addList[i]);
            if (video != null && video.videotype == _type)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsHave(int _ID)
    {
        for (int i = 0; i < videoList.Count; i++)
        {
            if (videoList[i] == _ID)
            {
                return true;
            }
        }
        return false;
    }
}
