/*
 * Names the integer codes used for activities, grouped into three regions. Target pages run from 1
 * to 8, progress states from 0 to 2, and activity types from 1 to 17. Codes are only unique within
 * their region, so 1 means PAGE_SHOP_RECHARGE, STATE_FINISH and TYPE_DIAMOND alike. A value must
 * therefore be compared with constants from its own region. The states run in order from running,
 * through finished, to prize claimed.
 */
using UnityEngine;

public class YJDataActivityDef
{
    #region 目标页面
    //目标页面-充值
    public const int PAGE_SHOP_RECHARGE = 1;

    //目标页面-购买装备
    public const int PAGE_SHOP_EQUIP = 2;

    //目标页面-约会
    public const int PAGE_CALENDAR = 3;

    //目标页面-背包
    public const int PAGE_BAG = 4;

    //目标页面-相册
    public const int PAGE_GALLERY = 5;

    //目标页面-首页
    public const int PAGE_INDEX = 6;

    //目标页面-主线剧情
    public const int PAGE_STROY_LINE = 7;

    //目标页面-日常
    public const int PAGE_DAILY = 8;
    #endregion

    #region 状态
    //未完成
    public const int STATE_RUNING = 0;

    //已完成
    public const int STATE_FINISH = 1;

    //已领取
    public const int STATE_PRIZE = 2;
    #endregion

    #region 类型
    //充值钻石
    public const int TYPE_DIAMOND = 1;

    //购买装备次数
    public const int TYPE_BUY_EQUIP_COUNT = 2;

    //购买装备**
    public const int TYPE_BUY_EQUIP = 3;

    //消耗钻石
    public const int TYPE_USE_DIAMOND = 4;

    //消耗代币
    public const int TYPE_USE_MONEY = 5;

    //消耗行动力
    public const int TYPE_USE_POWER = 6;

    //购买行动力
    public const int TYPE_BUY_POWER = 7;

    //登录
    public const int TYPE_LOGIN = 8;

    //编辑个人信息
    public const int TYPE_ROLE_INFO = 9;

    //点击链接
    public const int TYPE_CLICK_LINK = 10;

    //登陆时长*秒
    public const int TYPE_LOGIN_TIME = 11;

    //解锁视频*次
    public const int TYPE_UNLOCK_VIDEO = 12;

    //解锁主角的藏视频*次
    public const int TYPE_UNLOCK_VIDEO_ZX = 13;

    //解锁楚剑忱的视频*次
    public const int TYPE_UNLOCK_VIDEO_ZJM = 14;

    //解锁自选机体视频*次
    public const int TYPE_UNLOCK_VIDEO_ZC = 15;

    //添加编辑个人信息
    public const int TYPE_ADD_ROLE_INFO = 16;

    //通关***章**节
    public const int TYPE_CHAPTER_NODE = 17;
    #endregion
}
