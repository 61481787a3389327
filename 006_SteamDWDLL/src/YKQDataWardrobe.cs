/*
 * Tracks integer IDs with two lists. The full list is replaced by SaveVideoList, and the added
 * list is filled only by AddVideo, together with the full list. Added IDs stay flagged by IsNew
 * and IsHaveNew until ClearAddList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQDataWardrobe 
{
    private List<int> videoList = new List<int>();
    private List<int> addList = new List<int>();

    public YKQDataWardrobe()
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
    /// Null input is ignored. Otherwise the full list is rebuilt while the pending new-markers in
    /// addList are kept.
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
    /// Repeating an ID stores it twice in both lists; lookups still report it once.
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
