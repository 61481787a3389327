/*
 * Holds the player's role state: link flags, progress counters, player stats with their caps, and
 * girlfriend values, plus a story event list. SaveRoleInfo overwrites the fields from a full
 * PlayerInfo, while SaveRewardInfo and PowerReceive add deltas on top. SaveEventList replaces the
 * event list, which YKQDataRoleCopy reads when taking a snapshot.
 */
using UnityEngine;
using GameDWDLL;
using System.Collections.Generic;
using GameProtocolClient;

public class YKQDataRole
{
    public int isLinkPhone;
    public int isLinkWeiXin;
    public int firstVideoID;//首部主题曲发送
    public int giftBagID;//首充礼包领取情况
    public int hyVideoLockState;
    public int dailyLockState;

    public int indexBgID;//首页背景

    public int guideID;//当前引导ID（未完成的保留，完成的为0）
    public int playerID;//角色ID
    public int accountID;//账号ID
    public int mainID;
    public int week;
    public int day;//当前时间
    public int stroyPoint;//剧情节点
    public int isEnd;//当前是否结局，为0时正常，为标识ID时当前为该结局
    public string myName;
    public int myDiamond;//金钢石
    public int myMoney;//金币
    public int myPower;//行动力
    public int myPowerMax;//行动力上限
    public int myHealth;//体力
    public int myHealthMax;//体力上限
    public int myHeart;//精神
    public int myHeartMax;//精神上限
    public int myTalent;//才华
    public long myRecoverTime;//回复时间
    public int girlFavor;//女友好感度
    public int girlHeart;//女友心动值
    public int girlHeartMax;//女友心动上限
    public int girlCharm;//女友魅力
    public int girlHot;//女友喜爱值
    public int girlHotMax;//女友喜爱上限
    public List<YKQDataRoleEvent> eventList = new List<YKQDataRoleEvent>();//事件列表


    public YKQDataRole()
    {

    }

    public void Init()
    {
    }

    public void Clear()
    {
    }

    public void SaveRoleInfo(PlayerInfo _info)
    {
        // Expects a non-null PlayerInfo; every field below is overwritten, the maxima included.
        this.isLinkPhone = _info.linkphone;
        this.isLinkWeiXin = _info.linkwx;
        this.firstVideoID = _info.videoid;
        this.giftBagID = _info.firstcharge;
        this.hyVideoLockState = _info.videounlock;
        this.dailyLockState = _info.fastunlock;
        this.indexBgID = _info.mainsceneid;
        this.guideID = _info.guideStep;
        this.playerID = _info.playerid;
        this.accountID = _info.accountid;
        this.mainID = _info.mainid;
        this.week = _info.week;
        this.day = _info.day;
        this.stroyPoint = _info.storypoint;
        this.isEnd = _info.ending;
        this.myName = _info.name;
        this.myDiamond = _info.crystal;
        this.myMoney = _info.money;
        this.myPower = _info.power;
        this.myPowerMax = _info.powermax;
        this.myHealth = _info.health;
        this.myHealthMax = _info.healthmax;
        this.myHeart = _info.heart;
        this.myHeartMax = _info.heartmax;
        this.myTalent = _info.talent;
        this.myRecoverTime = _info.recover;
        this.girlFavor = _info.favor;
        this.girlHeart = _info.theart;
        this.girlHeartMax = _info.theartmax;
        this.girlCharm = _info.charm;
        this.girlHot = _info.hot;
        this.girlHotMax = _info.hotmax;
    }

    public void SaveRewardInfo(Reward _info)
    {
        // Adds each reward value to the current total, so negative values lower it. No maximum
        // field is consulted and results are not clamped, e.g. health 90 with max 100 plus 20
        // gives 110.
        myDiamond += _info.crystal;
        myMoney += _info.money;
        myHealth += _info.health;
        myHeart += _info.heart;
        myTalent += _info.talent;
        girlFavor += _info.favor;
        girlHeart += _info.theart;
        girlCharm += _info.charm;
        girlHot += _info.hot;
    }

    public void SaveEventList(EventInfo[] _info)
    {
        // A null array keeps the existing events; otherwise the list is rebuilt in order.
        if(_info != null)
        {
            eventList.Clear();
            for (int i = 0; i < _info.Length; i++)
            {
                YKQDataRoleEvent data = new YKQDataRoleEvent();
                data.stroyID = _info[i].storyid;
                data.skipID = _info[i].eventlist;
                eventList.Add(data);
            }
        }
    }

    //行动力领取
    public void PowerReceive(int _power)
    {
        // Adds to the current power without comparing against myPowerMax.
        myPower += _power;
    }
}
