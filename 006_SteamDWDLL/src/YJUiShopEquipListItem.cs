/*
 * Shows one equipment offer in the shop strip: its equipment icon, name, description, and a price
 * that is looked up again on every redraw. Init must run before SetData because it initializes the
 * equipment icon and binds the click. The click hands the stored equipment id and offer data to
 * the shop's equipBuy panel and opens it. SetData parses the offer's equipment string, picks the
 * price icon from priceType and calls UpdateUi. GetWidth and GetHeight report the background size
 * that YJUiShopEquipList uses for layout.
 */
using static ConfigDefYJ;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiShopEquipListItem : MonoBehaviour
{
    public Image bgImg; //背景图
    public YJUiEquipItem equipItem; //装备图标
    public Text nameText;   //名字文本
    public Text descText;   //描述文本
    public Text priceText;  //价格文本
    public Image priceIcon; //价格图标
    public Button itemBtn;  //道具按钮

    private YJDataShopBuyItem itemData; //数据
    /// <summary>
    /// Stays 0 when the equipment string does not parse into at least two numbers, and that 0 is
    /// what a click passes on.
    /// </summary>
    private int equipID;    //装备id

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        equipItem.Init();

        //按钮绑定
        itemBtn.onClick.AddListener(ItemBtnClick);

        //数据初始化
        Clear();
    }

    /// <summary>
    /// 道具按钮点击
    /// </summary>
    private void ItemBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The panel receives this same YJDataShopBuyItem instance.
        MyGirl.sceneMgr.yj.ui.shop.equipBuy.SetData(equipID, itemData);
        MyGirl.sceneMgr.yj.ui.shop.equipBuy.Open();
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    public void Clear()
    {
        equipItem.gameObject.SetActive(false);
        nameText.text = string.Empty;
        descText.text = string.Empty;
        priceText.text = string.Empty;

        itemData = null;
        equipID = 0;
    }
    /// <summary>
    /// ui显示
    /// </summary>
    public void UpdateUi()
    {
        if (itemData != null)
        {
            // The bought count is refreshed before the price lookup, which receives the whole item
            // object.
            itemData.buyedCount = MyGirl.sceneMgr.yj.data.shop.GetBuyCount(itemData.ID);
            priceText.text = MyGirl.sceneMgr.yj.data.shop.GetPrice(itemData).ToString();
        }
    }

    /// <summary>
    /// 数据获取
    /// </summary>
    /// <param name="_data"></param>
    public void SetData(YJShop _data)
    {
        // A null row is ignored and leaves the earlier contents in place.
        if (_data != null)
        {
            itemData = new YJDataShopBuyItem();
            itemData.ID = _data.id;
            itemData.equip = _data.items;
            itemData.priceType = _data.subtype;
            itemData.price = _data.price;
            itemData.priceAdd = _data.addprice;
            itemData.priceAddMax = _data.addmaxnum;
            itemData.title = _data.title;
            itemData.desc = _data.desc2;

            //装备初始化
            List<int> equipList = MyGirl.utilString.CutStringToInt(itemData.equip, ',');
            if (equipList != null && equipList.Count >= 2)
            {
                equipID = equipList[0];
                YJEquip equip = MyGirl.configMgr.yj.GetEquip(equipID);
                if (equip != null)
                {
                    equipItem.SetData(equip);
                    equipItem.gameObject.SetActive(true);
                }
                else
                {
                    equipItem.gameObject.SetActive(false);
                }
            }
            else
            {
                equipItem.gameObject.SetActive(false);
            }

            //名称初始化
            nameText.text = itemData.title;

            //描述初始化
            descText.text = itemData.desc;

            //价格单位（0-无，1-人民币，2-钻石，3-金币）
            if (itemData.priceType == 2)
            {
                priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("水晶");
                priceIcon.SetNativeSize();
                priceIcon.gameObject.SetActive(true);
            }
            else if (itemData.priceType == 3)
            {
                priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("金币");
                priceIcon.SetNativeSize();
                priceIcon.gameObject.SetActive(true);
            }
            else
            {
                priceIcon.gameObject.SetActive(false);
            }

            UpdateUi();
        }
    }

    /// <summary>
    /// 获取宽度
    /// </summary>
    /// <returns></returns>
    public float GetWidth()
    {
        // Layout size comes from the background image's rect.
        return bgImg.rectTransform.rect.width;
    }
    /// <summary>
    /// 获取高度
    /// </summary>
    /// <returns></returns>
    public float GetHeight()
    {
        return bgImg.rectTransform.rect.height;
    }
}
