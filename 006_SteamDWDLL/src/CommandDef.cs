using UnityEngine;


/// <summary>
/// 命令类型
/// </summary>
public class CommandDef
{
    /// <summary>
    /// 登陆
    /// </summary>
    public const int LOGIN = 1;

    //登陆界面
    //**================================================================**

    /// <summary>
    /// 登录
    /// </summary>
    public const string LOGIN_LOGIN = "RtLogin";

    /// <summary>
    /// 快速登陆
    /// </summary>
    public const string LOGIN_QUICK = "RtQuickLogin";

    /// <summary>
    /// SDK登陆
    /// </summary>
    public const string LOGIN_SDK = "RtSDKLogin";

	/// <summary>
	/// 手机登陆
	/// </summary>
	public const string LOGIN_PHONE = "RtPhoneLogin";

    /// <summary>
    /// 打开会话
    /// </summary>
    public const string LOGIN_SESSION_OPEN = "RtSessionOpen";

    /// <summary>
    /// 选中游戏
    /// </summary>
    public const string LOGIN_SELECT_STROY = "RtSelectStroy";

    //**================================================================**

    /// <summary>
    /// 优可乖
    /// </summary>
    public const int YKQ = 2;

    //优酷乖界面
    //**================================================================**

    /// <summary>
    /// 支付完成
    /// </summary>
    public const string YKQ_PAYMENT_DONE = "RtPaymentDone";

    /// <summary>
    /// 登录
    /// </summary>
    public const string YKQ_LOGIN = "RtLogin";

    /// <summary>
    /// 打开会话
    /// </summary>
    public const string YKQ_SESSION_OPEN = "RtSessionOpen";

    /// <summary>
    /// 关闭会话
    /// </summary>
    public const string YKQ_SESSION_CLOSE = "RtSessionClose";

    /// <summary>
    /// 退出游戏
    /// </summary>
    public const string YKQ_QUIT_GAME = "RtQuitGame";

    /// <summary>
    /// 获得主界面资源信息
    /// </summary>
    public const string YKQ_RESOURCES = "RtResource";

    /// <summary>
    /// 开始游戏
    /// </summary>
    public const string YKQ_START = "RtStart";

    /// <summary>
    /// 获得自己的信息
    /// </summary>
    public const string YKQ_MyInfo = "RtGetMyInfo";

    /// <summary>
    /// 获得日程本信息
    /// </summary>
    public const string YKQ_CALENDAR = "RtGetCalendar";

    /// <summary>
    /// 获得事件列表
    /// </summary>
    public const string YKQ_EVENT_LIST = "RtGetEventList";

    /// <summary>
    /// 事件安排
    /// </summary>
    public const string YKQ_EVENT_ARRANGE = "RtEventArrange";

    /// <summary>
    /// 取消事件安排
    /// </summary>
    public const string YKQ_EVENT_CANCEL = "RtEventCancel";

    /// <summary>
    /// 开始事件
    /// </summary>
    public const string YKQ_EVENT_RUN = "RtEventRun";

    /// <summary>
    /// 事件完成
    /// </summary>
    public const string YKQ_EVENT_FINISH = "RtEventFinish";

    /// <summary>
    /// 下一周
    /// </summary>
    public const string YKQ_NEXT_WEEK = "RtNextWeek";

    /// <summary>
    /// 获得微信记录
    /// </summary>
    public const string YKQ_GET_WEIXIN_RECORD_LIST = "RtGetWeiXinRecordList";

    /// <summary>
    /// 添加新的微信记录
    /// </summary>
    public const string YKQ_ADD_WEIXIN_RECORD = "RtAddWeiXinRecord";

    /// <summary>
    /// 获得电话记录
    /// </summary>
    public const string YKQ_GET_PHONE_RECORD_LIST = "RtGetPhoneRecordList";

    /// <summary>
    /// 添加新的电话记录
    /// </summary>
    public const string YKQ_ADD_PHONE_RECORD = "RtAddPhoneRecord";

    /// <summary>
    /// 获得装备列表
    /// </summary>
    public const string YKQ_GET_EQUIP_LIST = "RtGetEquipList";

    /// <summary>
    /// 穿戴与脱掉装备
    /// </summary>
    public const string YKQ_EQUIP_CHANGE = "RtEquipChange";

    /// <summary>
    /// 设置微信装备
    /// </summary>
    public const string YKQ_USE_WEIXIN_EQUIP = "RtUseWeiXinEquip";

    /// <summary>
    /// 设置装备
    /// </summary>
    public const string YKQ_USE_EQUIP = "RtUseEquip";

    /// <summary>
    /// 获得签到信息
    /// </summary>
    public const string YKQ_SIGN_INFO = "RtGetSignInfo";

    /// <summary>
    /// 签到
    /// </summary>
    public const string YKQ_SIGN = "RtSign";

    /// <summary>
    /// 获得回忆列表
    /// </summary>
    public const string YKQ_GET_MEMORY_LIST = "RtGetMemoryList";

    /// <summary>
    /// 添加回忆
    /// </summary>
    public const string YKQ_ADD_MEMORY = "RtAddMemory";

    /// <summary>
    /// 购买回忆
    /// </summary>
    public const string YKQ_BUY_MEMORY = "RtBuyMomery";

    /// <summary>
    /// 改变
    /// </summary>
    public const string YKQ_INDEX_BG_CHANGE = "RtChangeIndexBg";

    /// <summary>
    /// 获得备忘录列表
    /// </summary>
    public const string YKQ_GET_MEMORANDUM_LIST = "RtGetMemorandumList";

    /// <summary>
    /// 备忘录提交
    /// </summary>
    public const string YKQ_MEMORANDUM_GET_PRIZE = "RtMemorandumGetPrize";

    /// <summary>
    /// 刷新备忘录
    /// </summary>
    public const string YKQ_MEMORANDUM_UPDATE = "RtMemorandumUpdate";

    /// <summary>
    /// 获得事件数据列表
    /// </summary>
    public const string YKQ_GET_EVENT_DATA_LIST = "RtGetEventDataList";

    /// <summary>
    /// 获得商店列表
    /// </summary>
    public const string YKQ_GET_SHOP_LIST = "RtGetShopList";

    /// <summary>
    /// 购买物品
    /// </summary>
    public const string YKQ_SHOP_BUY = "RtShopBuy";

    /// <summary>
    /// 获得活动列表
    /// </summary>
    public const string YKQ_GET_ACTIVITY_LIST = "GetRtActivityList";

    /// <summary>
    /// 领取活动奖励
    /// </summary>
    public const string YKQ_ACTIVITY_PRIZE = "RtActivityPrize";

    /// <summary>
    /// 得到直播消息
    /// </summary>
    public const string YKQ_GET_LIVE_INFO = "RtGetLiveInfo";

    /// <summary>
    /// 获得玩家key
    /// </summary>
    public const string YKQ_PLAYER_KEY = "RtPlayerKey";

    /// <summary>
    /// 再玩一次
    /// </summary>
    public const string YKQ_RESTART = "RtReStart";

    /// <summary>
    /// 绑定手机
    /// </summary>
    public const string YKQ_LINK_PHONE = "RtLinkPhone";

    /// <summary>
    /// 绑定微信
    /// </summary>
    public const string YKQ_LINK_WEIXIN = "RtLinkWeiXin";

    /// <summary>
    /// 得到换装列表
    /// </summary>
    public const string YKQ_GET_WARDROBE_LIST = "RtGetWardrobeList";

    /// <summary>
    /// 添加换装
    /// </summary>
    public const string YKQ_ADD_WARDROBE_LIST = "RtAddWardrobeList";

    /// <summary>
    /// 解锁换装
    /// </summary>
    public const string YKQ_UNLOCK_WARDROBE = "RtUnlockWardrobe";

    /// <summary>
    /// 解锁回忆视频
    /// </summary>
    public const string YKQ_UNLOCK_HY_VIDEO = "RtUnLockHyVideo";

    /// <summary>
    /// 保存引路
    /// </summary>
    public const string YKQ_SAVE_GUIDE = "RtSaveGuide";

    /// <summary>
    /// 跑日常模式的时间
    /// </summary>
    public const string YKQ_DAILY_STROY_LINE_RUN = "RtDailyStroyLineRun";

    /// <summary>
    /// 快速模式 体力模式花点体力
    /// </summary>
    public const string YKQ_DAILY_FAST_RUN = "RtDailyFastRun";

    /// <summary>
    /// 解锁快速模式
    /// </summary>
    public const string YKQ_UNLOCK_DAILY_FAST = "RtUnlockDailyFast";

    /// <summary>
    /// 战线模式完毕
    /// </summary>
    public const string YKQ_DAILY_STROY_LINE_FINISH = "RtDailyStroyLineFinish";

    /// <summary>
    /// 得到日常模式和限时挑战模式
    /// </summary>
    public const string YKQ_GET_STROY_LINE = "RtGetStroyLine";

    /// <summary>
    /// 战线模式的google开始
    /// </summary>
    public const string YKQ_STROY_LINE_ADD = "RtStroyLineAdd";

    /// <summary>
    /// 领取当前体力
    /// </summary>
    public const string YKQ_POWER_RECEIVE = "RtPowerReceive";

    /// <summary>
    /// 获取当前百科信息
    /// </summary>
    public const string YKQ_POWER_RECEIVE_INFO = "RtPowerReceiveInfo";

    //**================================================================**

    /// <summary>
    /// 充值
    /// </summary>
    public const int RECHARGE = 3;

    //**================================================================**

    /// <summary>
    /// 一见
    /// </summary>
    public const int YJ = 4;

    //一见界面
    //**================================================================**

    /// <summary>
    /// 登录
    /// </summary>
    public const string YJ_LOGIN = "RtLogin";

    /// <summary>
    /// 打开会话
    /// </summary>
    public const string YJ_SESSION_OPEN = "RtSessionOpen";

    /// <summary>
    /// 关闭会话
    /// </summary>
    public const string YJ_SESSION_CLOSE = "RtSessionClose";

    /// <summary>
    /// 退出游戏
    /// </summary>
    public const string YJ_QUIT_GAME = "RtQuitGame";

    /// <summary>
    /// 获得主界面资源信息
    /// </summary>
    public const string YJ_RESOURCES = "RtResource";

    /// <summary>
    /// 开始游戏
    /// </summary>
    public const string YJ_START = "RtStart";

    /// <summary>
    /// 获得自己的信息
    /// </summary>
    public const string YJ_MyInfo = "RtGetMyInfo";

    /// <summary>
    /// 获得装备列表
    /// </summary>
    public const string YJ_GET_EQUIP_LIST = "RtGetEquipList";

    /// <summary>
    /// 穿戴与脱掉装备
    /// </summary>
    public const string YJ_EQUIP_CHANGE = "RtEquipChange";

    /// <summary>
    /// 设置装备
    /// </summary>
    public const string YJ_USE_EQUIP = "RtUseEquip";

    /// <summary>
    /// 设置微信装备
    /// </summary>
    public const string YJ_USE_WEIXIN_EQUIP = "RtUseWeiXinEquip";

    /// <summary>
    /// 获得商店列表
    /// </summary>
    public const string YJ_GET_SHOP_LIST = "RtGetShopList";

    /// <summary>
    /// 购买物品
    /// </summary>
    public const string YJ_SHOP_BUY = "RtShopBuy";

    /// <summary>
    /// 获得签到信息
    /// </summary>
    public const string YJ_SIGN_INFO = "RtGetSignInfo";

    /// <summary>
    /// 签到
    /// </summary>
    public const string YJ_SIGN = "RtSign";

    /// <summary>
    /// 获得活动列表
    /// </summary>
    public const string YJ_GET_ACTIVITY_LIST = "RtGetActivityList";

    /// <summary>
    /// 领取活动奖励
    /// </summary>
    public const string YJ_ACTIVITY_PRIZE = "RtActivityPrize";

    /// <summary>
    /// 添加完活动
    /// </summary>
    public const string YJ_ACTIVITY_ADD = "RtActivityAdd";

    /// <summary>
    /// 兑换码
    /// </summary>
    public const string YJ_EXCHANGE = "RtExchange";

    /// <summary>
    /// 获得微信记录
    /// </summary>
    public const string YJ_GET_WEIXIN_RECORD_LIST = "RtGetWeiXinRecordList";

    /// <summary>
    /// 添加新的微信记录
    /// </summary>
    public const string YJ_ADD_WEIXIN_RECORD = "RtAddWeiXinRecord";

    /// <summary>
    /// 微信开始统计
    /// </summary>
    public const string YJ_WEIXIN_START = "RtWeiXinStart";

    /// <summary>
    /// 微信结束统计
    /// </summary>
    public const string YJ_WEIXIN_FINISH = "RtWeiXinFinish";

    /// <summary>
    /// 微信计时开始
    /// </summary>
    public const string YJ_WEIXIN_TIME_START = "RtWeiXinTimeStart";

    /// <summary>
    /// 微信计时结束
    /// </summary>
    public const string YJ_WEIXIN_TIME_END = "RtWeiXinTimeEnd";

    /// <summary>
    /// 获得电话记录
    /// </summary>
    public const string YJ_GET_PHONE_RECORD_LIST = "RtGetPhoneRecordList";

    /// <summary>
    /// 电话开始
    /// </summary>
    public const string YJ_PHONE_START = "RtPhoneStart";

    /// <summary>
    /// 电话结束
    /// </summary>
    public const string YJ_PHONE_FINISH = "RtPhoneFinish";

    /// <summary>
    /// 得到日常模式和限时挑战模式
    /// </summary>
    public const string YJ_GET_STROY_LINE = "RtGetStroyLine";

    /// <summary>
    /// 战线模式的google开始
    /// </summary>
    public const string YJ_STROY_LINE_ADD = "RtStroyLineAdd";

    /// <summary>
    /// 战线模式开始
    /// </summary>
    public const string YJ_STROY_LINE_RUN = "RtStroyLineRun";

    /// <summary>
    /// 战线模式完毕
    /// </summary>
    public const string YJ_STROY_LINE_FINISH = "RtStroyLineFinish";

    /// <summary>
    /// 获得邮件列表
    /// </summary>
    public const string YJ_MAIL_LIST = "RtGetMailList";

    /// <summary>
    /// 邮件被删除
    /// </summary>
    public const string YJ_MAIL_DELETE = "RtDelMail";

    /// <summary>
    /// 读取邮件
    /// </summary>
    public const string YJ_MAIL_READ = "RtReadMail";


    /// <summary>
    /// 邮件领取领取
    /// </summary>
    public const string YJ_MAIL_GET = "RtGetMail";

    /// <summary>
    /// 收到新邮件
    /// </summary>
    public const string YJ_MAIL_NEW = "RtNewMail";

    /// <summary>
    /// 少女抽奖
    /// </summary>
    public const string YJ_LUCKDRAW_GIRL = "RtLuckdrawGirl";

    /// <summary>
    /// 装备抽奖
    /// </summary>
    public const string YJ_LUCKDRAW_EQUIP = "RtLuckdrawEquip";

    /// <summary>
    /// 得到换装列表
    /// </summary>
    public const string YJ_GET_WARDROBE_LIST = "RtGetWardrobeList";

    /// <summary>
    /// 解锁换装
    /// </summary>
    public const string YJ_UNLOCK_WARDROBE = "RtUnlockWardrobe";

    /// <summary>
    /// 添加换装
    /// </summary>
    public const string YJ_ADD_WARDROBE_LIST = "RtAddWardrobe";

    /// <summary>
    /// 获得角色列表
    /// </summary>
    public const string YJ_GET_CHARACTER_LIST = "RtGetCharacterList";

    /// <summary>
    /// 添加角色
    /// </summary>
    public const string YJ_ADD_CHARACTER = "RtAddCharacter";

    /// <summary>
    /// 角色等级升级
    /// </summary>
    public const string YJ_LEVELUP_CHARACTER = "RtcharacterLevelUp";

    /// <summary>
    /// 角色经验装备
    /// </summary>
    public const string YJ_USE_EXP_EQUIP = "RtCharacterUseExpEquip";

    /// <summary>
    /// 更换角色皮肤
    /// </summary>
    public const string YJ_CHANGE_CHARACTER_SKIN = "RtChangeCharacterSkin";

    /// <summary>
    /// 角色升级
    /// </summary>
    public const string YJ_COMPOSE = "RtCompose";

    /// <summary>
    /// 改变
    /// </summary>
    public const string YJ_CHANGE_INDEX_BG = "RtChangeIndexBg";

    /// <summary>
    /// 获得剧情章节列表
    /// </summary>
    public const string YJ_GET_CHAPTER_LIST = "RtGetChapterList";

    /// <summary>
    /// 完成章节
    /// </summary>
    public const string YJ_CHAPTER_FINISH = "RtChapterFinish";

    /// <summary>
    /// 添加章节
    /// </summary>
    public const string YJ_CHAPTER_ADD = "RtChapterAdd";

    /// <summary>
    /// 获得回忆列表
    /// </summary>
    public const string YJ_GET_GALLERY_LIST = "RtGetGalleryList";


    /// <summary>
    /// 添加回忆
    /// </summary>
    public const string YJ_GALLERY_ADD = "RtAddGallery";

    /// <summary>
    /// 解锁回忆视频
    /// </summary>
    public const string YJ_GALLERY_UNLOCK_HY = "RtGalleryUnLockHy";

    /// <summary>
    /// 购买回忆
    /// </summary>
    public const string YJ_GALLERY_BUY = "RtGalleryBuyMomery";

    /// <summary>
    /// 保存引路
    /// </summary>
    public const string YJ_SAVE_GUIDE = "RtSaveGuide";

    /// <summary>
    /// 完成支付
    /// </summary>
    public const string YJ_PAYMENT_DONE = "RtPaymentDone";
    //**================================================================**
}
