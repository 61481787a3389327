// 表格使用说明：
/// 根据语言表的说明，使用不同使用模块分为几大类。
/// 1.通用模块。
/// 2.对应UI界面模块。
/// 3.语言转换成功或失败模块。
/// 4.转换成功时错误码模块。
/// 5.转换失败时错误码模块。
/// 6.其他类。

public class DataLanguageDef
{
    /// <summary>
    /// SCENE_ and PAGE_ codes share values; for example, 1 is both SCENE_GENERAL and PAGE_BAG. A
    /// bare number does not tell which group it belongs to.
    /// </summary>
    public const int SCENE_GENERAL = 1;       // 通用模块

    public const int SCENE_LOGIN = 2;         // 登陆场景
    public const int SCENE_LOADING = 3;       // 加载场景
    public const int SCENE_STROY = 4;         // 剧情场景
    public const int SCENE_SDK = 5;           // SDK

    /// <summary>
    /// PAGE_ codes run from 1 to 17 without gaps.
    /// </summary>
    public const int PAGE_BAG = 1;            // 背包界面
    public const int PAGE_EQUIP = 2;          // 装备
    public const int PAGE_ERROR = 3;          // 报错界面
    public const int PAGE_GALLERY = 4;        // 画册界面
    public const int PAGE_GAME_SET = 5;       // 游戏设置界面
    public const int PAGE_INDEX = 6;          // 主界面
    public const int PAGE_LOADING = 7;        // 加载界面
    public const int PAGE_MEMORANDUM = 8;     // 备忘录界面
    public const int PAGE_PHONE_WEIXIN_RECORD = 9;// 微信通话记录界面
    public const int PAGE_SETTLEMENT = 10;    // 结算界面（场景结束）
    public const int PAGE_CALENDAR = 11;      // 日历界面
    public const int PAGE_STROY_LINE = 12;    // 剧情线查看界面
    public const int PAGE_BUY_POWER = 13;     // 购买体力界面
    public const int PAGE_EVENT = 14;         // 事件界面
    public const int PAGE_ACTIVITY = 15;      // 活动界面
    public const int PAGE_SHOP = 16;          // 商店界面
    public const int PAGE_WARDROBE = 17;      // 衣柜界面
}
