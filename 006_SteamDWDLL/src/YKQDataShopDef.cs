/*
 * Shop category codes 1 to 4 and currency codes 1 to 3; the two sets overlap numerically, so
 * compare within one set.
 */
using UnityEngine;

public class YKQDataShopDef
{
    public const int SHOP_TYPE_RMB = 1;//充值商城
    public const int SHOP_TYPE_EQUIP = 2;//购买物品
    public const int SHOP_TYPE_DIAMOND = 3;//钻石商城
    public const int SHOP_TYPE_GIFT_BAG = 4;//礼包商城

    public const int PRICE_TYPE_RMB = 1;//人民币
    public const int PRICE_TYPE_DIAMOND = 2;//钻石
    public const int PRICE_TYPE_MONEY = 3;//金币
}
