/*
 * Pairs an item ID with its purchase count, as copied by YJDataShop.SaveBuyCount.
 */
using UnityEngine;

public class YJDataShopBuyCount
{
    public int ID;
    public int count;
}
