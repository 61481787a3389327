/*
 * Holds the player's profile values as plain public fields. SaveRoleInfo overwrites every field
 * from a server PlayerInfo, and StroySettlement adds a story reward on top. Init and Clear leave
 * the fields untouched.
 */
using UnityEngine;

public class YJDataRole
{
    public int accountID;

    public int playerID;

    public string name;

	public int diamond;

    public int money;

    public int power;

    public int powerMax;

    public int favor;

    public int mainStroyState;

    public int filmFast;

    public int weiXinFast;

    public int indexBgID;

    public int giftBagID;

    public int guideID;

    public int isLinkPhone;

    public int isLinkWeiXin;

    public int isUnlockHYVideo;

    public int isPlayFirstVideo;

    public YJDataRole() 
    {
	
	}

	public void Init()  
    {
        
    }

    public void Clear()
    {
    
    }

    /// <summary>
    /// Copies field by field, and some names differ from the source, such as diamond from crystal
    /// and guideID from guideStep. A null argument throws a NullReferenceException.
    /// </summary>
    public void SaveRoleInfo(TalsaTo.PlayerInfo _data)
    {
        accountID = _data.accountid;
        playerID = _data.playerid;
        name = _data.name;
		diamond = _data.crystal;
        money = _data.money;
        power = _data.power;
        powerMax = _data.powermax;
        favor = _data.favor;
        mainStroyState = _data.ending;
        filmFast = _data.fastunlock;
        weiXinFast = _data.fastunlockwx;
        indexBgID = _data.mainsceneid;
        giftBagID = _data.firstcharge;
        guideID = _data.guideStep;
        isLinkPhone = _data.linkphone;
        isLinkWeiXin = _data.linkwx;
        isUnlockHYVideo = _data.videounlock;
        isPlayFirstVideo = _data.videoid;
    }

    /// <summary>
    /// Adds the reward's money, crystal (into diamond) and favor to the current values; a null
    /// reward changes nothing. Example: money 500 plus a reward of 120 gives 620.
    /// </summary>
    public void StroySettlement(TalsaTo.Reward _data)
    {
        if (_data != null)
        {
            money += _data.money;
            diamond += _data.crystal;
            favor += _data.favor;
        }
    }
}
