/*
 * Shows one gift bag offer, whose shop entry is found through giftBagShopID in the base config.
 * Init wires the buttons, fills in the icon and price once, and hides the panel. A buy click
 * starts either a payment or an in-game purchase, and BuyGiftBagComplete or BuyGiftBagFail later
 * report back with a shop ID. If the base config or the shop entry is missing, the icon and price
 * stay unset and buying does nothing.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class YJUiGiftBag : MonoBehaviour
{
    public Button closeBtn;
    public Button buyBtn;

    public Text priceText;

    public RawImage iconImg;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        CreatePrice();
        Close();
    }

    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        ConfigDefYJ.YJBase yjBase = MyGirl.configMgr.yj.GetBase();
        if (yjBase != null)
        {
            ConfigDefYJ.YJShop shop = MyGirl.configMgr.yj.GetShopItem(yjBase.giftBagShopID);
            if (shop != null)
            {
                // Subtype 1 is paid through the SDK charge with both prices and the title. Any
                // other subtype is bought in game with a count of 1.
                if (shop.subtype == 1)
                {
                    MyGirl.sdkMgr.Charge(shop.payid, shop.price, shop.priceUSD, shop.title, shop.id);
                }
                else
                {
                    MyGirl.commandMgr.yj.ShopBuy(shop.id, 1);
                }
            }
        }
    }

    void CreatePrice()
    {
        ConfigDefYJ.YJBase yjBase = MyGirl.configMgr.yj.GetBase();
        if (yjBase != null)
        {
            ConfigDefYJ.YJShop shop = MyGirl.configMgr.yj.GetShopItem(yjBase.giftBagShopID);
            if (shop != null)
            {
                iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(shop.icon);
                iconImg.SetNativeSize();
                // Channels for which IsJQGangAoTaiChannel is true see the USD price with a dollar
                // sign, and all others see price with a yen sign.
                if (MyGirl.dataMgr.login.IsJQGangAoTaiChannel())
                {
                    priceText.text = shop.priceUSD.ToString() + "$";
                }
                else
                {
                    priceText.text = shop.price.ToString() + "¥";
                }
            }
        }
    }

    public void Run(float _time)
    {
    }

    public void Clear()
    {
    }

    public void UpdateUi()
    {
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    public void BuyGiftBagComplete(int _giftBagShopID, string _giftBagName)
    {
        ConfigDefYJ.YJBase yjBase = MyGirl.configMgr.yj.GetBase();
        if (yjBase != null)
        {
            // Results for any other shop ID are ignored, so only this offer's purchase shows a tip
            // and closes the panel.
            if (yjBase.giftBagShopID == _giftBagShopID)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("购买成功", true, true);
                Close();
            }
        }
    }

    public void BuyGiftBagFail(int _giftBagShopID, int _failRes)
    {
        ConfigDefYJ.YJBase yjBase = MyGirl.configMgr.yj.GetBase();
        if (yjBase != null)
        {
            if (yjBase.giftBagShopID == _giftBagShopID)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("购买失败", true, true);
                Close();
            }
        }
    }
}
