/*
 * Takes snapshots of the player's role values and items so that the gains and losses from one
 * stretch of play can be shown as prize tips. CopyData loads the live role, equipment, video and
 * event data into this object, and StartData stores the copied values as a baseline in the d_
 * fields. EndData turns those baselines into differences, sends each nonzero one to the prize tip
 * UI, and diffs the equipment item by item. The stat differences use this object's own fields,
 * which only CopyData refreshes.
 */
using UnityEngine;
using System.Collections.Generic;

public class YKQDataRoleCopy
{
    public int myTalent;    //才华
    public int myDiamond;   //钻石
    public int myMoney;     //金币
    public int myPower;     //行动力
    public int myPowerMax;  //行动力上限
    public int myHealth;    //体力
    public int myHeart;     //精神
    public long myRecoverTime;//回复时间

    public List<int> myTagList = new List<int>();//称号列表

    public List<YKQDataEquipItem> equipList = new List<YKQDataEquipItem>();//已有道具列表

    public List<int> videoList = new List<int>();//主题曲列表

    public List<YKQDataRoleEvent> eventList = new List<YKQDataRoleEvent>();//事件列表

    /// <summary>
    /// Set by StartData and cleared by EndData, so EndData acts at most once per StartData and does
    /// nothing without one.
    /// </summary>
    private bool isStartData;//是否开始统计

    public int girlFavor;//好感度
    public int girlHeart;//心动值
    public int girlCharm;//魅力
    public int girlHot;//喜爱值

    /// <summary>
    /// Between StartData and EndData these d_ fields hold baseline values; after EndData they hold
    /// the differences.
    /// </summary>
    public int d_myTalent;    //才华
    public int d_myMoney;     //金币
    public int d_myPower;     //行动力
    public int d_myHealth;    //体力
    public int d_myHeart;     //精神
    public int d_girlFavor;//好感度
    public int d_girlHeart;//心动值
    public int d_girlCharm;//魅力
    public int d_girlHot;//喜爱值

    /// <summary>
    /// Baseline copy of equipList taken at StartData, compared with the live equipment list in
    /// EndData.
    /// </summary>
    public List<YKQDataEquipItem> d_equipList = new List<YKQDataEquipItem>();//差值 已有道具列表

    public YKQDataRoleCopy()
    {

    }

    public void Init()
    {
    }

    public void Clear()
    {
        // Resets the copied stats, tags, item lists and flag, but leaves videoList, eventList and
        // the d_ stat fields unchanged.
        myTalent = 0;    //才华
        myDiamond = 0;   //钻石
        myMoney = 0;     //金币
        myPower = 0;     //行动力
        myPowerMax = 0;  //行动力上限
        myHealth = 0;    //体力
        myHeart = 0;     //精神
        myRecoverTime = 0;//回复时间

        myTagList.Clear();//称号列表

        girlFavor = 0;//好感度
        girlHeart = 0;//心动值
        girlCharm = 0;//魅力
        girlHot = 0;//喜爱值

        isStartData = false;
        equipList.Clear();
        d_equipList.Clear();
    }

    //当玩家不在剧情中、快速剧情操作时拷贝当前玩家信息数据
    public void CopyData()
    {
        myTalent = MyGirl.sceneMgr.ykq.data.role.myTalent;
        myDiamond = MyGirl.sceneMgr.ykq.data.role.myDiamond;
        myMoney = MyGirl.sceneMgr.ykq.data.role.myMoney;
        myPower = MyGirl.sceneMgr.ykq.data.role.myPower;
        myPowerMax = MyGirl.sceneMgr.ykq.data.role.myPowerMax;
        myHealth = MyGirl.sceneMgr.ykq.data.role.myHealth;
        myHeart = MyGirl.sceneMgr.ykq.data.role.myHeart;
        myRecoverTime = MyGirl.sceneMgr.ykq.data.role.myRecoverTime;

        girlFavor = MyGirl.sceneMgr.ykq.data.role.girlFavor;
        girlHeart = MyGirl.sceneMgr.ykq.data.role.girlHeart;
        girlCharm = MyGirl.sceneMgr.ykq.data.role.girlCharm;
        girlHot = MyGirl.sceneMgr.ykq.data.role.girlHot;

        // Each item is copied into a new object, so later changes to the live equipment do not
        // alter this snapshot.
        equipList.Clear();
        List<YKQDataEquipItem> list = MyGirl.sceneMgr.ykq.data.equip.GetEquipList();
        if (list != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                YKQDataEquipItem data = new YKQDataEquipItem();
                data.count = list[i].count;
                data.ID = list[i].ID;
                data.type = list[i].type;
                equipList.Add(data);
            }
        }

        videoList.Clear();
        List<int> videolist = MyGirl.sceneMgr.ykq.data.viedo.GetList();
        if(videolist != null)
        {
            for(int i = 0; i < videolist.Count; i++)
            {
                videoList.Add(videolist[i]);
            }
        }

        eventList.Clear();
        // As with the items, each event is copied into a new object.
        for (int i = 0; i < MyGirl.sceneMgr.ykq.data.role.eventList.Count; i++)
        {
            YKQDataRoleEvent data = new YKQDataRoleEvent();
            data.skipID = MyGirl.sceneMgr.ykq.data.role.eventList[i].skipID;
            data.stroyID = MyGirl.sceneMgr.ykq.data.role.eventList[i].stroyID;
            eventList.Add(data);
        }
    }
    
    //玩家在剧情中操作时开始记录玩家数据
    public void StartData()
    {
        isStartData = true;
        // The baseline comes from this object's own fields, so CopyData must run first; otherwise
        // it is whatever Clear or the last copy left behind.
        d_myTalent = myTalent;
        d_myMoney = myMoney;
        d_myPower = myPower;
        d_myHealth = myHealth;
        d_myHeart = myHeart;

        d_girlFavor = girlFavor;
        d_girlHeart = girlHeart;
        d_girlCharm = girlCharm;
        d_girlHot = girlHot;

        d_equipList.Clear();
        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                YKQDataEquipItem data = new YKQDataEquipItem();
                data.count = equipList[i].count;
                data.ID = equipList[i].ID;
                data.type = equipList[i].type;
                d_equipList.Add(data);
            }
        }
    }

    //返回主界面时计算角色属性差值
    public void EndData()
    {
        if (isStartData)
        {
            isStartData = false;
            // Example: talent 10 at StartData and 13 now gives d_myTalent 3, shown through
            // prizeTip.Talent(3); equal values give 0 and show nothing.
            d_myTalent = myTalent - d_myTalent;
            d_myMoney = myMoney - d_myMoney;
            d_myPower = myPower - d_myPower;
            d_myHealth = myHealth - d_myHealth;
            d_myHeart = myHeart - d_myHeart;

            d_girlFavor = girlFavor - d_girlFavor;
            d_girlHeart = girlHeart - d_girlHeart;
            d_girlCharm = girlCharm - d_girlCharm;
            d_girlHot = girlHot - d_girlHot;

            // Only nonzero differences produce a tip, in this fixed order: talent, money, power,
            // health, heart, favor, girl heart, charm, hot.
            if (d_myTalent != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Talent(d_myTalent);
            }
            if (d_myMoney != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Money(d_myMoney);
            }
            if (d_myPower != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Power(d_myPower);
            }
            if (d_myHealth != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Health(d_myHealth);
            }
            if (d_myHeart != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Heart(d_myHeart);
            }
            if (d_girlFavor != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Favor(d_girlFavor);
            }
            if (d_girlHeart != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.GirlHeart(d_girlHeart);
            }
            if (d_girlCharm != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Charm(d_girlCharm);
            }
            if (d_girlHot != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Hot(d_girlHot);
            }

            // Unlike the stats, the item list is reloaded from the live equipment data here, so
            // item differences reflect the current state.
            equipList.Clear();
            List<YKQDataEquipItem> list = MyGirl.sceneMgr.ykq.data.equip.GetEquipList();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    YKQDataEquipItem data = new YKQDataEquipItem();
                    data.count = list[i].count;
                    data.ID = list[i].ID;
                    data.type = list[i].type;
                    equipList.Add(data);
                }
            }

            if (equipList != null && d_equipList != null)
            {
                // When every baseline item is gone, each one is reported with its full count
                // negated.
                if(equipList.Count == 0 && d_equipList.Count > 0)
                {
                    for (int j = 0; j < d_equipList.Count; j++)
                    {
                        MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(d_equipList[j].ID, d_equipList[j].count * -1);
                    }
                }
                else if(equipList.Count > 0 && d_equipList.Count == 0)
                {
                    // When nothing existed at the baseline, each current item is reported with its
                    // full count.
                    for (int j = 0; j < equipList.Count; j++)
                    {
                        MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(equipList[j].ID, equipList[j].count);
                    }
                }
                else
                {
                    // General case, in two passes. First pass: for each baseline item, report the
                    // count change if its ID still exists, or the negated baseline count if the
                    // scan reaches the last current item without a match. Example: baseline {A:2,
                    // B:1} and now {A:5, C:1} gives A +3 and B -1.
                    for (int j = 0; j < d_equipList.Count; j++)
                    {
                        for (int i = 0; i < equipList.Count; i++)
                        {
                            if (equipList[i].ID == d_equipList[j].ID)
                            {
                                int cout = equipList[i].count - d_equipList[j].count;
                                if (cout != 0)
                                {
                                    MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(equipList[i].ID, cout);
                                }
                                break;
                            }
                            // The match test runs before this check, so a match on the last
                            // element breaks out first and is not reported as a removal.
                            if (i == equipList.Count - 1)
                            {
                                MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(d_equipList[j].ID, d_equipList[j].count * -1);
                            }
                        }
                    }

                    // Second pass: report current items whose ID is absent from the baseline, with
                    // their full count; the example above gives C +1 here. Two empty lists also
                    // reach this branch and report nothing.
                    for (int i = 0; i < equipList.Count; i++)
                    {
                        for (int j = 0; j < d_equipList.Count; j++)
                        {
                            if (equipList[i].ID == d_equipList[j].ID)
                            {
                                break;
                            }
                            if (j == d_equipList.Count - 1)
                            {
                                MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(equipList[i].ID, equipList[i].count);
                            }
                        }
                    }
                }
            }
        }
    }
}
