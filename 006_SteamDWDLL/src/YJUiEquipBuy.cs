/*
 * Drives the shop purchase dialog for one equipment item. SetData fills the name, bag count,
 * description and price from shop and equipment config. The add, reduce and input controls keep
 * buyCount in step with the input field and the total price text. BuyBtnClick sends the shop buy
 * command, and the dialog stays open until BuyComplete or BuyFail closes it. equipID stays 0
 * unless the equipment config was found, and every count, price and buy handler checks it, so a
 * dialog without valid data does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiEquipBuy : MonoBehaviour
{
    public YJUiEquipItem equip;
    public Button closeBtn;
    public Button addBtn;
    public Button reduceBtn;
    public Button buyBtn;
    public Text nameText;
    public Text countText;
    public Text descText;
    public InputField buyInput;
    public Image priceIcon;
    public Text priceText;
    private int equipID;
    private int buyCount;
    /// <summary>
    /// Not reset by Clear; it is replaced on each SetData call with non-null data.
    /// </summary>
    private YJDataShopBuyItem itemData = null;
 
    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        addBtn.onClick.AddListener(AddBtnClick);
        reduceBtn.onClick.AddListener(ReduceBtnClick);
        buyInput.onValueChanged.AddListener(UseInputChange);
        Close();
    }

    private void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (equipID != 0)
        {
            buyCount++;
            buyInput.text = buyCount.ToString();
            // The price is recomputed for the whole count through the shop data rather than kept
            // as a running sum.
            priceText.text = MyGirl.sceneMgr.yj.data.shop.GetBuyPrice(itemData, buyCount).ToString();
        }
    }

    private void ReduceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (equipID != 0)
        {
            // Reducing can reach zero, which BuyBtnClick then refuses; typed input instead forces
            // at least 1.
            if (buyCount - 1 >= 0)
            {
                buyCount--;
            }
            else
            {
                buyCount = 0;
            }
            buyInput.text = buyCount.ToString();
            priceText.text = MyGirl.sceneMgr.yj.data.shop.GetBuyPrice(itemData, buyCount).ToString();
        }
    }

    private void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (equipID != 0 && buyCount > 0)
        {
            MyGirl.commandMgr.yj.ShopBuy(itemData.ID, buyCount);
        }
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    /// <summary>
    /// Normalizes typed text: empty, non-numeric, zero or negative input all become 1, and other
    /// numbers are kept with no upper bound. Writing the text back fires this handler again with an
    /// already normal value, which then changes nothing.
    /// </summary>
    private void UseInputChange(string _input)
    {
        if (!string.IsNullOrEmpty(_input))
        {
            int num = 0;
            if(int.TryParse(_input, out num))
            {
                if (num <= 0)
                {
                    buyCount = 1;
                }
                else
                {
                    buyCount = num;
                }
                buyInput.text = buyCount.ToString();
            }
            else
            {
                buyCount = 1;
                buyInput.text = buyCount.ToString();
            }
        }
        else
        {
            buyCount = 1;
            buyInput.text = buyCount.ToString();
        }
        if (equipID != 0)
        {
            priceText.text = MyGirl.sceneMgr.yj.data.shop.GetBuyPrice(itemData, buyCount).ToString();
        }
    }

    public void Clear()
    {
        equipID = 0;
        buyCount = 1;
        nameText.text = string.Empty;
        countText.text = "0";
        descText.text = string.Empty;
        priceText.text = "0";
        buyInput.text = buyCount.ToString();
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    public void SetData(int _equipID, YJDataShopBuyItem _itemData)
    {
        Clear();
        if (_itemData != null)
        {
            itemData = _itemData;
            priceText.text = MyGirl.sceneMgr.yj.data.shop.GetPrice(itemData).ToString();
            // priceType 2 and 3 select the two currency icons; any other type hides the price
            // icon.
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
            ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip(_equipID);
            if (equipData != null)
            {
                equipID = _equipID;
                buyCount = 1;
                nameText.text = equipData.name;
                // The remainder shown is the current bag count of this equipment.
                countText.text = "剩余：" + MyGirl.sceneMgr.yj.data.bag.GetItemCount(_equipID).ToString() + "件";
                descText.text = equipData.des;
                buyInput.text = buyCount.ToString();
                equip.SetData(equipData);
            }
        }
    }
    
    public void BuyComplete()
    {
        Close();
    }

    public void BuyFail(int _failRes)
    {
        // The error tip shows only while the shop page is active, but the dialog closes either
        // way.
        if (MyGirl.sceneMgr.yj.ui.IsPageShop())
        {
            MyGirl.sceneMgr.yj.ui.errorTip.ShopBuyFail(_failRes);
        }
        Close();
    }
}
