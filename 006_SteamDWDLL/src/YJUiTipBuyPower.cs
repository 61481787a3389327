/*
 * Asks the player to confirm buying stamina from the configured power shop item, sends the
 * purchase on OK and handles the result. Open reads the shop config and parses the item id from
 * its items field. It fills a buy record and shows a two-button tip, with BuyPower and
 * CancelBuyPower installed as its callbacks. BuyComplete and BuyFail act only when the reported
 * shop id matches the pending buyData.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class YJUiTipBuyPower : MonoBehaviour
{
    /// <summary>
    /// buyData is null when no purchase is pending. equipID is the item the purchase grants, and it
    /// is used after a successful buy.
    /// </summary>
    private YJDataShopBuyItem buyData;
    private int equipID;

    private string tip;

    public void Init()
    {
        Close();
    }

    public void Clear()
    {
        buyData = null;
        equipID = 0;
    }

    public void Open()
    {
        Clear();

        ConfigDefYJ.YJShop shopData = MyGirl.configMgr.yj.GetShopItem(MyGirl.configMgr.yj.GetBase().powerShopID);
        if (shopData != null)
        {
            buyData = new YJDataShopBuyItem();

            // The first field of items is the item id. If it does not parse as an int (as "abc" in
            // "abc,3"), equipID stays 0.
            List<string> ItemData = MyGirl.utilString.CutString(shopData.items, ',');
            //abc,3 【ShopItem:id,num】
            if (ItemData != null && ItemData.Count >= 1)
            {
                if (!int.TryParse(ItemData[0], out equipID))
                {
                    equipID = 0;
                }
            }

            ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip(equipID);
            if (equipData != null)
            {
                buyData.ID = shopData.id;
                buyData.priceType = shopData.type;
                buyData.appleID = shopData.payid;
                buyData.priceAdd = shopData.addprice;
                buyData.priceAddMax = shopData.addmaxnum;
                buyData.priceType = shopData.subtype;
                buyData.price = shopData.price;
                buyData.isFirstBuy = MyGirl.sceneMgr.yj.data.shop.IsFirst(buyData.ID);
                buyData.buyedCount = MyGirl.sceneMgr.yj.data.shop.GetBuyCount(buyData.ID);

                // Type 2 prices the stamina in diamonds and type 3 in gold coins. Any other type
                // leaves the tip empty, which Open then shows as a config error.
                if (buyData.priceType == 2)
                {
                    tip = "您是否花費" + MyGirl.sceneMgr.yj.data.shop.GetPrice(buyData).ToString() + "鉆石購買";
                    tip = tip + equipData.value.ToString() + "體力？";
                }
                else if (buyData.priceType == 3)
                {
                    tip = "您是否花費" + MyGirl.sceneMgr.yj.data.shop.GetPrice(buyData).ToString() + "金幣購買";
                    tip = tip + equipData.value.ToString() + "體力？";
                }
                else
                {
                    tip = string.Empty;
                }
            }
        }

        // On a config error only an OK-only tip is shown, and no purchase callbacks are installed.
        if (string.IsNullOrEmpty(tip))
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("配置表错误", true, true);
            return;
        }

        // The callbacks are set before Open2 because Open2 does not install any itself.
        MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = BuyPower;
        MyGirl.sceneMgr.yj.ui.tip.cancelBtnClickFun = CancelBuyPower;
        MyGirl.sceneMgr.yj.ui.tip.Open2(tip, true, true);
    }

    public void Close()
    {
        Clear();
    }

    private void BuyPower()
    {
        MyGirl.commandMgr.yj.ShopBuy(buyData.ID, 1);
    }

    private void CancelBuyPower()
    {
        Clear();
    }

    public void BuyComplete(int _shopID)
    {
        if (buyData != null && buyData.ID == _shopID)
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("購買體力成功", true, true);
            // After a successful buy, one unit of the granted item is used right away.
            MyGirl.commandMgr.yj.UseEquip(equipID, 1);
            Clear();
        }
    }

    public void BuyFail(int _shopID)
    {
        if (buyData != null && buyData.ID == _shopID)
        {
            // The pending purchase is dropped before the prompt that leads to the diamond shop is
            // shown.
            Clear();
            MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond("購買體力失败：鉆石不足", true, true);
        }
    }
}
