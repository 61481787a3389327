using UnityEngine;

public class YKQDataEvenDef
{
    /// <summary>
    /// These values are compared against YKQDataEventListData.type.
    /// </summary>
    public const int TYPE_MAIN = 1;     //主事件
    public const int TYPE_JOB = 2;      //工作事件
    public const int TYPE_LIFE = 3;     //生活事件
    public const int TYPE_LOVE = 4;     //恋爱事件
    public const int TYPE_BG = 5;       //背景事件
    public const int TYPE_BREAKFAST = 6;//早饭事件
    public const int TYPE_LUNCH = 7;    //中饭事件
    public const int TYPE_DINNER = 8;   //晚饭事件

    public const int STATE_NORMAL = 0;  //普通
    public const int STATE_RUNING = 1;  //进行中
    public const int STATE_FINISH = 2;  //完成

    /// <summary>
    /// These identify which attribute a change applies to, matching the tip calls in
    /// YKQDataRoleCopy.
    /// </summary>
    public const int ADD_HEALTH = 1;    //属性增加或减少，体力
    public const int ADD_HEART = 2;     //精神
    public const int ADD_MONEY = 3;     //金钱
    public const int ADD_TALENT = 4;    //才华
    public const int ADD_HOT = 5;       //喜爱
    public const int ADD_CHARM = 6;     //魅力
    public const int ADD_GIRL_HEART = 7;//心动
    public const int ADD_FAVOR = 8;     //好感


    public const int DAILY_TYPE_NORMAL = 0;//正常日常
    public const int DAILY_TYPE_FAST = 1;//快速日常
}

// 日历事件状态 (CalendarEvent.state，与 int 直接比较，故为常量类)
public class YKQEventState
{
    public const int YKQ_EVENT_STATE_DOING = YKQDataEvenDef.STATE_RUNING;//进行中
    public const int YKQ_EVENT_STATE_UNOPENED = 3;//未开启，不与 0/1/2 相同
}

// YKQBase.dailyRunType，值同 DAILY_TYPE_*
public enum YKQGameConfigDailyRun
{
    RUN = YKQDataEvenDef.DAILY_TYPE_NORMAL,
    FAST_RUN = YKQDataEvenDef.DAILY_TYPE_FAST,
}
