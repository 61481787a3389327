/*
 * Stores named float temporaries, which the if-parser reads through IsTemp and GetTemp. Register
 * keeps the first value given for a key, ChangeTemp updates only existing keys, and GetTemp
 * returns 0 for an unknown key.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZL_StringCodeTemp
{

    private Dictionary<string, float> tempDic = new Dictionary<string, float>();
    public ZL_StringCodeTemp()
    {

    }
    public void Init()
    {

    }
    public void Clear()
    {
        tempDic.Clear();
    }
    public void Register( string _key, float _value )
    {
        if (!tempDic.ContainsKey(_key))
        {
            tempDic.Add(_key, _value);
        }
    }
    public void ChangeTemp( string _key, float _value )
    {
        if (tempDic.ContainsKey(_key))
        {
            tempDic[_key] = _value;
        }
    }
    public bool IsTemp( string _key )
    {
        return tempDic.ContainsKey(_key);
    }
    public float GetTemp( string _key )
    {
        if (tempDic.ContainsKey(_key))
        {
            return tempDic[_key];
        }
        return 0;
    }
    /// <summary>
    /// Returns the live dictionary, so any edit the caller makes changes the store.
    /// </summary>
    public Dictionary<string , float> GetTemp()
    {
        return tempDic;
    }
}
