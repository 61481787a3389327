using UnityEngine;

public class YKQDataShopBuyItem
{
    public int ID;//ID
    public string payID;
    public string googlePayID;
    public int money;//价格
    public int buyCount;//购买次数
    public bool isFirst;//是否首冲
    public int shopType;//商城类型
    public int equipID;//道具ID
    public int addPrice;//每日递增该道具的价格
    public int addPriceMax;//该道具增价上限
    public int priceType;//货币类型1是人民币，2是钻石
    public int price;//价格
    /// <summary>
    /// These are amounts in cents, stored as float.
    /// </summary>
    public float priceUSD; // 美分
    public float addPriceUSD; // 美分
    public string itemName;//名称
    public string iosID;
    public string androidID;

    public YKQDataShopBuyItem()
    {

    }
}
