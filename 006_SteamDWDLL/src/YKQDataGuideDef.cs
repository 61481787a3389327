/*
 * Integer page codes 1 to 12 for screens such as home, action panel, wardrobe, calendar, bag,
 * daily and the story screens. They are plain ints, so callers compare them with integer fields
 * directly, and each value must stay unique.
 */
using UnityEngine;

public class YKQDataGuideDef
{
    public const int PAGE_INDEX = 1;            //首页
    public const int PAGE_SETTLEMENT = 2;       //行动面板
    public const int PAGE_WARDROBE = 3;         //衣柜
    public const int PAGE_CALENDAR = 4;         //日历
    public const int PAGE_STROY_SELECT_LIST = 5;//回忆剧情界面
    public const int PAGE_ROLE_INFO = 6;        //主角界面
    public const int PAGE_EVENT = 7;            //预约界面
    public const int PAGE_EQUIP_USE = 8;        //使用道具
    public const int PAGE_BAG = 9;              //背包
    public const int PAGE_DAILY = 10;           //日常
    public const int PAGE_STROY_LINE = 11;      //剧情线界面
    public const int PAGE_STROY_DIALOGUE_CONTENT = 12;      //剧对话情界面


}
