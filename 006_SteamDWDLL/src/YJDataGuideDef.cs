using UnityEngine;

/// <summary>
/// Scene codes where the guide can show.
/// </summary>
public class YJDataGuideDef
{
    /// <summary>
    /// 场景类型-首页
    /// </summary>
    public const int SCENE_TYPE_INDEX = 1;
    /// <summary>
    /// 场景类型-主线剧情
    /// </summary>
    public const int SCENE_TYPE_STROY_LINE = 2;
    /// <summary>
    /// 场景类型-比赛结算
    /// </summary>
    public const int SCENE_TYPE_SETTLEMENT = 3;
    /// <summary>
    /// 场景类型-臭蛋抽卡
    /// </summary>
    public const int SCENE_TYPE_LUCKDRAW = 4;
    /// <summary>
    /// 场景类型-公司企划
    /// </summary>
    public const int SCENE_TYPE_COMPANY = 5;
    /// <summary>
    /// 场景类型-关卡
    /// </summary>
    public const int SCENE_TYPE_CHAPTER = 6;
}
