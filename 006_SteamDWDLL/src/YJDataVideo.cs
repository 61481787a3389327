/*
 * Keeps the IDs of owned videos and, separately, the IDs added since ClearAddList was last called,
 * which mark videos as new. SaveVideoList replaces the owned list without touching the new list,
 * while AddVideo appends to both.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJDataVideo
{
    private List<int> videoList = new List<int>();
    private List<int> addList = new List<int>();

	public YJDataVideo() 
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
    /// A null array keeps the current list.
    /// </summary>
    public void SaveVideoList(int[] _data)
    {
        if (_data != null)
        {
            videoList.Clear();

            for (int i = 0; i < _data.Length; ++i)
            {
                videoList.Add(_data[i]);
            }
        }
    }

    /// <summary>
    /// There is no duplicate check, so an ID added twice appears twice in both lists.
    /// </summary>
    public void AddVideo(int[] _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < _data.Length; ++i)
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
        for (int i = 0; i < addList.Count; ++i)
        {
            if (addList[i] == _ID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Looks up each new ID's config entry and matches its videotype against _type. IDs without a
    /// config entry are skipped, and an empty new list gives false.
    /// </summary>
    public bool IsNewType(int _type)
    {
        for (int i = 0; i < addList.Count; ++i)
        {
            ConfigDefYJ.YJVideo info = MyGirl.configMgr.yj.GetVideo(addList[i]);

            if (info != null)
            {
                if (info.videotype == _type)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool IsHave(int _ID)
    {
        for (int i = 0; i < videoList.Count; ++i)
        {
            if (videoList[i] == _ID)
            {
                return true;
            }
        }

        return false;
    }
}

/// <summary>
/// Video type codes compared against videotype in IsNewType.
/// </summary>
public class YJDataVideoDef
{
    public const int TYPE_HY = 1;
    public const int TYPE_FL = 2;
    public const int TYPE_ZJM = 3;
    public const int TYPE_ZC = 4;
    public const int TYPE_DH = 6;
}
