/*
 * Drives one purchasable entry on the shop buy page. SetData records the config row's id and shop
 * type, then UpdateUi resets the widgets through Clear, reads first-purchase and buy-count state
 * from the scene's shop data, copies the row's pricing into buyItemData and picks which price,
 * description and prize to show. Init must run before SetData, because Init creates buyItemData
 * and wires the button. A click routes by priceType: type 1 goes to the SDK charge call, type 2
 * opens a confirmation tip whose OK handler sends the buy command, and any other value sends the
 * buy command at once.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class YKQUiShopBuyPageItem : MonoBehaviour
{
    public RawImage iconImg;
    public Button itemBtn;
    public Text prizeText;
    public Text descText;
    public Image firstImg;

    public Image rmbIcon;
    public Image moneyIcon;
    public Image diamondIcon;

    public Text rmbPriceText;
    public Text priceText;

    /// <summary>
    /// Holds the id and shop type set by SetData, plus the pricing that UpdateUi copies from
    /// config. ItemClick and the price helpers read it. It is created once in Init and reused on
    /// every later SetData.
    /// </summary>
    private YKQDataShopBuyItem buyItemData;

    /// <summary>
    /// Digit images spawned by CreatePriceNum; Clear destroys them, so repeated refreshes do not
    /// stack copies.
    /// </summary>
    private List<Image> priceNumberList = new List<Image>();

    public void Init()
    {
        itemBtn.onClick.AddListener(ItemClick);
        buyItemData = new YKQDataShopBuyItem();
        // Clear also deactivates the whole item, so it stays hidden until UpdateUi finds a config
        // row for its id.
        Clear();
    }

    public void Clear()
    {
        for (var i = 0; i < priceNumberList.Count; i++)
        {
            // DestroyImmediate removes each object within this call rather than at the end of the
            // frame, so the list can be emptied right after.
            GameObject.DestroyImmediate(priceNumberList[i].gameObject);
        }
        priceNumberList.Clear();

        iconImg.texture = null;
        prizeText.text = string.Empty;
        descText.text = string.Empty;

        rmbPriceText.text = string.Empty;
        priceText.text = string.Empty;

        firstImg.gameObject.SetActive(false);
        rmbIcon.gameObject.SetActive(false);
        moneyIcon.gameObject.SetActive(false);
        diamondIcon.gameObject.SetActive(false);
        // Hiding here means an id with no config row leaves the item invisible after UpdateUi.
        gameObject.SetActive(false);
    }

    private void ItemClick()
    {
        MyGirl.sound.PlayBtnSound();
        // priceType is copied from the config subtype. Type 1 charges through the SDK with both
        // the local price and priceUSD, type 2 asks for confirmation first, and anything else buys
        // quantity 1 directly.
        if (buyItemData.priceType == 1)
        {
            MyGirl.sdkMgr.Charge(buyItemData.payID, buyItemData.price, buyItemData.priceUSD, buyItemData.itemName, buyItemData.ID);
        }
        else if (buyItemData.priceType == 2)
        {
            OpenBuyMoneyTip();
        }
        else
        {
            MyGirl.commandMgr.ykq.ShopBuy(buyItemData.ID, 1);
        }
    }

    private void OpenBuyMoneyTip()
    {
        if (buyItemData != null)
        {
            // Builds the question from localized fragments around the cost and the money gained.
            // For example, price 10 and money 500 give fragment 1 + "10" + fragment 2 + "500" +
            // general text 24 + "?".
            string desc = MyGirl.language.ykq.BuyPower(1) + buyItemData.price.ToString() + MyGirl.language.ykq.BuyPower(2) + buyItemData.money.ToString() + MyGirl.language.General(24) + "?";
            MyGirl.sceneMgr.tip.OpenTip1(desc, true);
            // The handler is assigned after the tip opens and replaces whatever OK handler the
            // shared tip held before.
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyMoneyTipOkBtnClick;
        }
    }

    private void BuyMoneyTipOkBtnClick()
    {
        if (buyItemData != null)
        {
            // Quantity is fixed at 1, the same as in the direct-buy path.
            MyGirl.commandMgr.ykq.ShopBuy(buyItemData.ID, 1);
        }
    }

    public void UpdateUi()
    {   
        if (buyItemData != null)
        {
            // Clear resets texts, icons and digits and hides the item; the item is shown again
            // only if the config lookup below succeeds.
            Clear();
            // The first-purchase flag and the buy count come from player shop data and feed both
            // the bonus display and GetPrice.
            buyItemData.isFirst = MyGirl.sceneMgr.ykq.data.shop.IsFirst(buyItemData.ID);
            buyItemData.buyCount = MyGirl.sceneMgr.ykq.data.shop.GetBuyCount(buyItemData.ID);
            var data = MyGirl.configMgr.ykq.GetShopItem(buyItemData.ID);
            if (data != null)
            {
                gameObject.SetActive(true);
                buyItemData.payID = data.payid;
                buyItemData.googlePayID = data.googlepayid;
                buyItemData.money = data.gold;
                buyItemData.addPrice = data.addprice;
                buyItemData.addPriceMax = data.addmaxnum;
                buyItemData.priceType = data.subtype;
                buyItemData.price = data.price;
                buyItemData.itemName = data.title;
                buyItemData.priceUSD = data.priceUSD;
                buyItemData.addPriceUSD = data.addpriceUSD;
                buyItemData.iosID = data.iosID;
                buyItemData.androidID = data.androidID;
                iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(data.icon);
                iconImg.SetNativeSize();

                // The first-purchase layout needs both an unused first buy and a positive
                // firstblood bonus; otherwise desc2 is shown without the badge.
                if (buyItemData.isFirst && data.firstblood > 0)
                {
                    descText.text = data.desc;
                    firstImg.gameObject.SetActive(true);
                }
                else
                {
                    descText.text = data.desc2;
                    firstImg.gameObject.SetActive(false);
                }

                // Subtype 2 shows the diamond icon with the escalated price from GetPrice.
                if (data.subtype == 2)
                {
                    diamondIcon.gameObject.SetActive(true);
                    var iconPos = diamondIcon.transform.localPosition;
                    iconPos.x -= diamondIcon.rectTransform.rect.width / 2;
                    priceText.text = GetPrice().ToString();
                }
                else if (data.subtype == 1)
                {
                    // On this channel the label shows priceUSD instead of price, and both are
                    // followed by the yuan sign.
                    if (MyGirl.dataMgr.login.GetChannel() == DataLoginDef.PLATFORM_TYPE_JQ_DALU)
                    {
                        rmbPriceText.text = buyItemData.priceUSD + "¥";
                    }
                    else
                    {
                        rmbPriceText.text = buyItemData.price + "¥";
                    }
                }
                else if (data.subtype == 3)
                {
                    moneyIcon.gameObject.SetActive(true);
                    var iconPos = moneyIcon.transform.localPosition;
                    iconPos.x -= moneyIcon.rectTransform.rect.width / 2;
                    priceText.text = GetPrice().ToString();
                }

                // The prize text takes the first positive reward in the order diamond, gold, item
                // list. During a first purchase the firstblood amount is added, so diamond 60 with
                // firstblood 60 shows 120.
                if (data.diamond > 0)
                {
                    if (buyItemData.isFirst && data.firstblood > 0)
                    {
                        prizeText.text = (data.diamond + data.firstblood).ToString();
                    }
                    else
                    {
                        prizeText.text = data.diamond.ToString();
                    }
                }
                else if (data.gold > 0)
                {
                    if (buyItemData.isFirst && data.firstblood > 0)
                    {
                        prizeText.text = (data.gold + data.firstblood).ToString();
                    }
                    else
                    {
                        prizeText.text = data.gold.ToString();
                    }
                }
                else if (!string.IsNullOrEmpty(data.items))
                {
                    //装备ID,装备数量;金币数量;钻石数量
                    List<string> equipPrize = MyGirl.utilString.CutString(data.items, ',');
                    if (equipPrize != null)
                    {
                        // Shows the second comma-separated field, which the format note above
                        // marks as the equipment count.
                        prizeText.text = equipPrize[1];
                    }
                }       
            }
        }
    }

    /// <summary>
    /// Returns the base price plus addPrice for each past purchase, capped at addPriceMax steps.
    /// With price 10, addPrice 5 and addPriceMax 3, buyCount 2 gives 20 and buyCount 7 gives 25.
    /// With addPrice 0 or less, the base price is returned unchanged.
    /// </summary>
    private int GetPrice()
    {
        int price = 0;
        if (buyItemData.addPrice > 0)
        {
            if (buyItemData.buyCount > buyItemData.addPriceMax)
            {
                price += buyItemData.price + buyItemData.addPrice * buyItemData.addPriceMax;
            }
            else
            {
                price += buyItemData.price + buyItemData.addPrice * buyItemData.buyCount;
            }
        }
        else
        {
            price = buyItemData.price;
        }
        return price;
    }

    /// <summary>
    /// Applies the same capped escalation as GetPrice, in floats, using priceUSD and addPriceUSD.
    /// For example, 0.99 with 0.5 per buy and buyCount 1 gives 1.49.
    /// </summary>
    private float GetPriceUSD()
    {
        float price = 0f;
        if (buyItemData.addPriceUSD > 0f)
        {
            if (buyItemData.buyCount > buyItemData.addPriceMax)
            {
                price += (buyItemData.priceUSD + (buyItemData.addPriceUSD * buyItemData.addPriceMax));
            }
            else
            {
                price += (buyItemData.priceUSD + (buyItemData.addPriceUSD * buyItemData.buyCount));
            }
        }
        else
        {
            price = buyItemData.priceUSD;
        }
        return price;
    }

    //创建价格数字
    private void CreatePriceNum(Vector3 _pos, int _price)
    {
        // Lays out digit sprites right to left from _pos. The loop walks the digits from last to
        // first and moves x left by half a sprite width before and after each placement, so each
        // digit sits flush against the one to its right. For 42 with 20-wide sprites starting at x
        // 0, "2" is centred at -10 and "4" at -30.
        string priceTextStr = _price.ToString();
        // Without the digit prefab nothing is spawned, and the price shows no digits.
        if (MyGirl.sceneMgr.ykq.resources.imgObj != null)
        {
            for (int i = priceTextStr.Length - 1; i >= 0; i--)
            {
                GameObject numObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, this.transform);
                numObj.transform.localScale = Vector3.one;
                Image img = numObj.GetComponent<Image>();
                img.sprite = MyGirl.sceneMgr.ykq.resources.GetShopMoneyNumberSprite(priceTextStr.Substring(i, 1));
                img.SetNativeSize();
                _pos.x -= img.rectTransform.rect.width / 2;
                img.transform.localPosition = _pos;
                _pos.x -= img.rectTransform.rect.width / 2;
                priceNumberList.Add(img);
            }
        }
    }

    //创建价格数字
    private void CreatePriceNum(Vector3 _pos, string _priceStr)
    {
        // Uses the same right-aligned layout as the int overload, but takes the digit string
        // directly.
        if (MyGirl.sceneMgr.ykq.resources.imgObj != null)
        {
            for (int i = _priceStr.Length - 1; i >= 0; i--)
            {
                GameObject numObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, this.transform);
                numObj.transform.localScale = Vector3.one;
                Image img = numObj.GetComponent<Image>();
                img.sprite = MyGirl.sceneMgr.ykq.resources.GetShopMoneyNumberSprite(_priceStr.Substring(i, 1));
                img.SetNativeSize();
                _pos.x -= img.rectTransform.rect.width / 2;
                img.transform.localPosition = _pos;
                _pos.x -= img.rectTransform.rect.width / 2;
                priceNumberList.Add(img);
            }
        }
    }

    /// <summary>
    /// A null row leaves the item untouched. Otherwise only the id and shop type are taken here,
    /// and UpdateUi fetches the rest from config by id.
    /// </summary>
    public void SetData(ConfigDefYKQ.YKQShop _data)
    {
        if (_data != null)
        {
            buyItemData.ID = _data.id;
            buyItemData.shopType = _data.type;
            UpdateUi();
        }
    }
}
