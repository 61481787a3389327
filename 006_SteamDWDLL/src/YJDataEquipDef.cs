using UnityEngine;

/// <summary>
/// Equip mode codes start at 2; types 4 to 6 are card, piece and equip.
/// </summary>
public class YJDataEquipDef
{
    /// <summary>
    /// 使用模式
    /// </summary>
    public const int MODE_USE = 2;

    /// <summary>
    /// 不使用模式
    /// </summary>
    public const int MODE_NOT_USE = 3;

    /// <summary>
    /// 使用类型-默认
    /// </summary>
    public const int USE_TYPE_NORMAL = 0;

    /// <summary>
    /// 使用类型-微信
    /// </summary>
    public const int USE_TYPE_WEIXIN = 1;

    ///**   养成物品类型-卡片   **/
    public const int TYPE_CARD = 4;

    /// <summary>
    /// 养成物品类型-碎片
    /// </summary>
    public const int TYPE_PIECE = 5;

    /// <summary>
    /// 养成物品类型-装备
    /// </summary>
    public const int TYPE_EQUIP = 6;
}
