/*
 * Shows one equipment entry in the shop's horizontal list and hands its data to the equipment buy
 * page on click. Init creates buyItemData and wires the button, SetData stores the config id and
 * shop type, and UpdateUi clears the widgets, reads first-purchase and buy-count state, copies
 * pricing from the config row and parses the equipment id out of the item string. Unlike the
 * buy-page item, Clear leaves the object active, and the click does not make a purchase itself.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

public class YKQUiShopEquipListItem : MonoBehaviour
{
    public Image bgImg;
    public Button itemBtn;
    public RawImage iconImg;

    public Text nameText;
    public Text descText;
    public Text priceText;
    public Image firstImg;

    public Image rmbIcon;
    public Image moneyIcon;
    public Image diamondIcon;
    /// <summary>
    /// The object handed to OpenEquipBuyPage on click; it carries the id, pricing and equipID that
    /// UpdateUi filled in.
    /// </summary>
    private YKQDataShopBuyItem buyItemData;

    private List<Image> priceNumberList = new List<Image>();

    public void Init()
    {
        itemBtn.onClick.AddListener(ItemClick);
        buyItemData = new YKQDataShopBuyItem();
        Clear();
    }

    public void Clear()
    {
        for (var i = 0; i < priceNumberList.Count; i++)
        {
            GameObject.DestroyImmediate(priceNumberList[i].gameObject);
        }
        priceNumberList.Clear();

        iconImg.texture = null;
        nameText.text = string.Empty;
        descText.text = string.Empty;
        priceText.text = string.Empty;

        firstImg.gameObject.SetActive(false);
        rmbIcon.gameObject.SetActive(false);
        moneyIcon.gameObject.SetActive(false);
        diamondIcon.gameObject.SetActive(false);
    }

    private void ItemClick()
    {
        // Opens the purchase page with this item's data; the buy itself happens there.
        MyGirl.sceneMgr.ykq.ui.shop.OpenEquipBuyPage(buyItemData);
    }

    public void UpdateUi()
    {
        if (buyItemData != null)
        {
            // Clear wipes the previous texts and digits before the refill; the item stays active
            // even when no config row is found.
            Clear();
            buyItemData.isFirst = MyGirl.sceneMgr.ykq.data.shop.IsFirst(buyItemData.ID);
            buyItemData.buyCount = MyGirl.sceneMgr.ykq.data.shop.GetBuyCount(buyItemData.ID);
            var data = MyGirl.configMgr.ykq.GetShopItem(buyItemData.ID);
            if (data != null)
            {
                buyItemData.payID = data.payid;
                buyItemData.addPrice = data.addprice;
                buyItemData.addPriceMax = data.addmaxnum;
                buyItemData.priceType = data.subtype;
                buyItemData.price = data.price;
                buyItemData.priceUSD = data.priceUSD;
                buyItemData.addPriceUSD = data.addpriceUSD;
                nameText.text = data.title;
                iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(data.icon);
                iconImg.SetNativeSize();
                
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

                // Subtype 2 shows diamonds and subtype 3 shows money, each with the escalated
                // price; subtype 1 leaves the price text empty.
                if (data.subtype == 2)
                {
                    diamondIcon.gameObject.SetActive(true);
                    priceText.text = GetPrice().ToString();
                }
                else if (data.subtype == 1)
                {
                }
                else if (data.subtype == 3)
                {
                    moneyIcon.gameObject.SetActive(true);
                    priceText.text = GetPrice().ToString();
                }

                if (!string.IsNullOrEmpty(data.items))
                {
                    //装备ID,装备数量;金币数量;钻石数量
                    List<string> equipPrize = MyGirl.utilString.CutString(data.items, ',');
                    if (equipPrize != null)
                    {
                        // The first comma-separated field is the equipment id; if it is not an
                        // integer, TryParse stores 0 in equipID.
                        int.TryParse(equipPrize[0], out buyItemData.equipID);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the base price plus addPrice for each previous buy, capped at addPriceMax steps.
    /// Price 100, addPrice 20, max 2 and buyCount 5 give 140.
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

    //创建价格数字
    private void CreatePriceNum(Vector3 _pos, int _price)
    {
        // Unlike the buy-page version, this lays out digits left to right from _pos, advancing x
        // by half a sprite width on each side of every sprite. For 42 with 20-wide sprites
        // starting at x 0, "4" sits at 10 and "2" at 30.
        string priceTextStr = _price.ToString();
        if (MyGirl.sceneMgr.ykq.resources.imgObj != null)
        {
            for (int i = 0; i < priceTextStr.Length; i++)
            {
                GameObject numObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, this.transform);
                numObj.transform.localScale = Vector3.one;
                Image img = numObj.GetComponent<Image>();
                img.sprite = MyGirl.sceneMgr.ykq.resources.GetShopMoneyNumberSprite(priceTextStr.Substring(i, 1));
                img.SetNativeSize();
                _pos.x += img.rectTransform.rect.width / 2;
                img.transform.localPosition = _pos;
                _pos.x += img.rectTransform.rect.width / 2;
                priceNumberList.Add(img);
            }
        }
    }

    /// <summary>
    /// Ignores null. Otherwise it stores the id and shop type and refreshes from config.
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
