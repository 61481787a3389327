/*
 * Stores the sign-in day and sign type last passed to SaveSign, and returns them through two
 * getters.
 */
using UnityEngine;

public class YJDataSign
{
    private int day;
    private int signType;

    public YJDataSign() 
    {
	
	}

	public void Init() {
	
	}

    public void Clear()
    {
        
    }

    public void SaveSign(int _day, int _signType)
    {
        day = _day;
        signType = _signType;
    }

    public int GetDay()
    {
        return day;
    }

    public int GetSignType() 
    {
        return signType;
    }
}

/// <summary>
/// Sign type codes; a fresh instance reports 0, which equals TYPE_NOT_SIGN.
/// </summary>
public class YJDataSignDef
{
    public const int TYPE_NOT_SIGN = 0;
    public const int TYPE_ALREADY_SIGN = 1;
    public const int TYPE_ALL_SIGN = 2;
}
