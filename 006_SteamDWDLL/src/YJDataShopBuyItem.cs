/*
 * Shop item description; YJDataShop pricing reads price, priceAdd, priceAddMax and buyedCount from
 * it, and the other fields play no part in that pricing.
 */
using UnityEngine;

public class YJDataShopBuyItem
{
    public int ID;
    public string appleID;
    public string googleID;
    public int prizeDiamond;
    public int prizeMoney;
    public int firstAdd;
    public string equip;
    public int priceType;
    public int price;
    public int priceAdd;
    public float priceUSD;
    public float priceUSDAdd;
    public int priceAddMax;
    public string icon;
    public string title;
    public string desc;
    public string descFirst;

    public bool isFirstBuy;
    public int buyedCount;
}
