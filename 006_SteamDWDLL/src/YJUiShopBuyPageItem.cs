/*
 * Shows one purchasable shop entry built from a YJShop config row and starts its purchase when
 * clicked. SetData copies the row into a new YJDataShopBuyItem, loads its icon and calls UpdateUi.
 * UpdateUi re-reads the first-purchase flag and bought count from shop data, then redraws the
 * description, value and price. Init must run first, because Clear binds the click handler and
 * records the price text's default and icon-free positions from the prefab layout. A priceType of
 * 1 charges through the SDK and 2 sends a diamond purchase command; other types leave the price
 * untouched and do nothing on click.
 */
using static ConfigDefYJ;
using UnityEngine;
using UnityEngine.UI;

public class YJUiShopBuyPageItem : MonoBehaviour
{
    public Button itemBtn;  //按钮

    public RawImage icon; //道具图标
    public Image firstIcon;  //首单标志

    public Text priceText;  //价格
    public Image priceIcon; //价格图标
    public Text valueText;  //价值

    public Text descText;   //道具描述

    //价格文本位置
    private Vector3 priceTextPos;   //默认位置
    /// <summary>
    /// Price text position used when the price icon is hidden; computed in Clear.
    /// </summary>
    private Vector3 priceTextPosRMB;    //人民币结算位置

    /// <summary>
    /// Null until SetData receives a row; UpdateUi does nothing while it is null.
    /// </summary>
    private YJDataShopBuyItem itemData; //数据

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //数据初始化
        Clear();
    }
    /// <summary>
    /// 数据初始化
    /// </summary>
    public void Clear()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);
        firstIcon.gameObject.SetActive(false);

        priceIcon.gameObject.SetActive(false);
        priceText.text = "0";

        valueText.text = "0";

        descText.text = string.Empty;

        // Both positions come from the current layout, so this must run before UpdateUi moves the
        // price text. priceTextPosRMB keeps the default y and z and sets x to the icon's x plus
        // half its width; for example, an icon at x -40 that is 40 wide gives x -20.
        priceTextPos = priceText.transform.localPosition;
        priceTextPosRMB = new Vector3(priceIcon.transform.localPosition.x + priceIcon.rectTransform.rect.width / 2, priceTextPos.y, priceTextPos.z);

        itemData = null;
    }

    /// <summary>
    /// 道具按钮点击
    /// </summary>
    private void ItemBtnClick()
    {
        // Relies on SetData having stored a row; the charge call passes appleID, both prices,
        // title and ID from that row.
        if (itemData.priceType == 1)
        {
            //人民币购买
            MyGirl.sdkMgr.Charge(itemData.appleID, itemData.price, itemData.priceUSD, itemData.title, itemData.ID);
        }
        else if (itemData.priceType == 2)
        {
            //钻石购买
            MyGirl.commandMgr.yj.ShopBuy(itemData.ID, 1);
        }
    }

    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// ui显示
    /// </summary>
    public void UpdateUi()
    {
        if (itemData != null)
        {
            //数据更新
            itemData.isFirstBuy = MyGirl.sceneMgr.yj.data.shop.IsFirst(itemData.ID);
            itemData.buyedCount = MyGirl.sceneMgr.yj.data.shop.GetBuyCount(itemData.ID);

            //ui更新
            if (itemData.isFirstBuy && itemData.firstAdd > 0)
            {
                //检查是否首单
                descText.text = itemData.descFirst;
                firstIcon.gameObject.SetActive(true);
            }
            else
            {
                descText.text = itemData.desc;
                firstIcon.gameObject.SetActive(false);
            }

            //价值文本
            if (itemData.prizeDiamond > 0)
            {
                //奖励钻石                
                if (itemData.isFirstBuy && itemData.firstAdd > 0)
                {
                    valueText.text = (itemData.prizeDiamond + itemData.firstAdd).ToString();
                }
                else
                {
                    valueText.text = itemData.prizeDiamond.ToString();
                }
            }
            else if (itemData.prizeMoney > 0)
            {
                //奖励金币
                if (itemData.isFirstBuy && itemData.firstAdd > 0)
                {
                    valueText.text = (itemData.prizeMoney + itemData.firstAdd).ToString();
                }
                else
                {
                    valueText.text = itemData.prizeMoney.ToString();
                }
            }
            else
            {
                valueText.text = "0";
            }

            // Items paid with money hide the price icon and move the text into its place.
            if (itemData.priceType == 1)
            {
                //人民币购买
                priceIcon.gameObject.SetActive(false);
                priceText.transform.localPosition = priceTextPosRMB;

                //价格文本更新
                if (MyGirl.dataMgr.login.IsJQDaLuChannel())
                {
                    //大陆
                    priceText.text = itemData.priceUSD.ToString() + " ¥";
                }
                else if (MyGirl.dataMgr.login.IsJQGangAoTaiChannel())
                {
                    //港澳台
                    priceText.text = itemData.priceUSD.ToString() + " $";
                }
                else
                {
                    priceText.text = itemData.price.ToString() + " ¥";
                }
            }
            else if (itemData.priceType == 2)
            {
                //钻石购买
                priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("钻石");
                priceIcon.SetNativeSize();
                priceIcon.gameObject.SetActive(true);
                priceText.transform.localPosition = priceTextPos;

                //价格文本更新
                priceText.text = itemData.price.ToString();
            }
        }
    }

    /// <summary>
    /// 数据获取
    /// </summary>
    /// <param name="_data"></param>
    public void SetData(YJShop _data)
    {
        // A null row is ignored and leaves any previously shown item in place.
        if (_data != null)
        {
            itemData = new YJDataShopBuyItem();

            itemData.ID = _data.id;
            itemData.appleID = _data.payid;
            itemData.googleID = _data.googlepayid;
            itemData.prizeDiamond = _data.diamond;
            itemData.prizeMoney = _data.gold;
            itemData.firstAdd = _data.firstblood;
            itemData.priceType = _data.subtype; //类型
            itemData.price = _data.price;   //价格（人民币）
            itemData.priceAdd = _data.addprice;
            itemData.priceUSD = _data.priceUSD; //价格（美元）
            itemData.priceUSDAdd = _data.addpriceUSD;
            itemData.priceAddMax = _data.addmaxnum;
            itemData.icon = _data.icon;
            itemData.title = _data.title;
            // The normal text comes from desc2 and the first-purchase text from desc.
            itemData.desc = _data.desc2;
            itemData.descFirst = _data.desc;

            //ui显示
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(itemData.icon);
            icon.SetNativeSize();

            //ui更新
            UpdateUi();
        }
    }
}
