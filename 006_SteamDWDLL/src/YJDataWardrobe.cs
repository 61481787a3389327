/*
 * Holds the list of owned wardrobe IDs and answers whether a given ID is owned.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJDataWardrobe
{
    private List<int> wardrobeList = new List<int>();

    public YJDataWardrobe() 
    {
	
	}

	public void Init()
    {
	
	}

    public void Clear()
    {
        wardrobeList.Clear();
    }

    /// <summary>
    /// Clears first, so a null or empty array leaves the wardrobe empty; SaveVideoList, by
    /// contrast, keeps its old data on null.
    /// </summary>
    public void SaveWardrobeList(int[] _data)
    {
        Clear();

        if (_data != null && _data.Length > 0)
        {
            for (int i = 0; i < _data.Length; ++i)
            {
                wardrobeList.Add(_data[i]);    
            }   
        }
    }

    /// <summary>
    /// Appends without checking for duplicates; null or empty input does nothing.
    /// </summary>
    public void AddWardrobeList(int[] _data)
    {
        if (_data != null && _data.Length > 0)
        {
            for (int i = 0; i < _data.Length; ++i)
            {
                wardrobeList.Add(_data[i]);
            }
        }
    }

    public bool IsHave(int _ID)
    {
        for (int i = 0; i < wardrobeList.Count; ++i)
        {
            if (wardrobeList[i] == _ID)
            {
                return true;
            }
        }

        return false;
    }
}
