/*
 * Runs the purchase dialog for one shop equipment entry. SetData must be called first: it stores
 * the entry, shows name and description from equipment config, shows how many the player owns or a
 * placeholder item with count 0, and prices one unit. The quantity then changes through the input
 * field or the plus and minus buttons, and each change recomputes the price through CreatePrice
 * and GetPrice. Buying sends ShopBuy with the entry ID and quantity, then closes through
 * closeClickFun.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 游开启-装备界面-装备购买页面
/// </summary>
public class YKQUiEquipBuyPage : MonoBehaviour
{
    public delegate void PageBtnClick();
    /// <summary>
    /// Set by the owner. When it is null, close only plays the sound, and buy plays the sound and
    /// sends its command.
    /// </summary>
    public PageBtnClick closeClickFun;

    public Text nameText;
    public Text countText;
    public Text descText;
    public Text priceText;

    public InputField buyInput;//购买数量输入

    public Button closeBtn;//关闭按钮
    public Button buyBtn;//购买按钮
    public Button addBtn;//加号按钮
    public Button reduceBtn;//减号按钮

    public Image rmbIcon;//人民币图标
    public Image moneyIcon;//钞票图标
    public Image diamondIcon;//钻石图标
    public YKQUiEquipItem equipItem;//装备

    /// <summary>
    /// Holds the digit images made by CreatePriceNum, and each call destroys the previous ones
    /// first.
    /// </summary>
    private List<Image> priceNumberList = new List<Image>();//价格的数字列表
    private int buyCount;//购买数量
    private YKQDataShopBuyItem buyData;//购买数据
    private YKQDataEquipItem equipData;//装备数据

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        nameText.text = string.Empty;
        countText.text = string.Empty;
        descText.text = string.Empty;
        priceText.text = string.Empty;

        // The text is cleared before the listener is attached, so this does not call
        // BuyInpuChange, which would price against a buyData not yet set.
        buyInput.text = string.Empty;//切换输入内容改变
        buyInput.onValueChanged.AddListener(BuyInpuChange);//购买数量输入文本改变事件 
        closeBtn.onClick.AddListener(CloseBtnClick);//关闭按钮点击事件 
        buyBtn.onClick.AddListener(BuyBtnClick);//购买按钮点击事件  
        addBtn.onClick.AddListener(AddBtnClick);//加号按钮点击事件  
        reduceBtn.onClick.AddListener(ReduceBtnClick);//减号按钮点击事件  

        rmbIcon.gameObject.SetActive(false);//人民币图标隐藏
        moneyIcon.gameObject.SetActive(false);//钞票图标隐藏
        diamondIcon.gameObject.SetActive(false);//钻石图标隐藏

        equipItem.Init();
        equipItem.gameObject.SetActive(false);
        equipItem.SetIsShowCount(false);//不显示拥有道具的数量

        buyCount = 1;
    }

    /// <summary>
    /// 购买数量输入文本改变事件通知
    /// </summary>
    private void BuyInpuChange(string _input)
    {
        // Empty input or a value of 0 or less becomes 1, and the resulting count is written back
        // to the field and priced.
        int _index = 0;
        if (!string.IsNullOrEmpty(_input))
        {
            if (int.TryParse(_input, out _index))
            {
                if (_index <= 0)
                {
                    _index = 1;
                }             
            }
        }
        else
        {
            _index = 1;
        }
        buyCount = _index;
        buyInput.text = buyCount.ToString();
        CreatePrice(buyCount);
    }

    /// <summary>
    /// 关闭按钮点击事件
    /// </summary>
    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (closeClickFun != null)
        {
            closeClickFun();
        }
    }

    /// <summary>
    /// 购买按钮点击
    /// </summary>
    private void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (buyData != null)
        {
            // The command is sent only when SetData has supplied an entry, but the dialog closes
            // either way.
            MyGirl.commandMgr.ykq.ShopBuy(buyData.ID, buyCount);
        }

        if (closeClickFun != null)
        {
            closeClickFun();
        }
    }

    /// <summary>
    /// 加号按钮点击事件
    /// </summary>
    private void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();        
        buyCount++;
        buyInput.text = buyCount.ToString();
        CreatePrice(buyCount);
    }

    /// <summary>
    /// 减号按钮点击事件
    /// </summary>
    private void ReduceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Keeps the count from going below 1.
        if (buyCount - 1 >= 1)
        {
            buyCount--;
            buyInput.text = buyCount.ToString();
            CreatePrice(buyCount);
        }
    }

    /// <summary>
    /// 设置购买页
    /// </summary>
    public void SetData(YKQDataShopBuyItem _data)
    {
        if (_data != null)
        {
            buyCount = 1;
            buyData = _data;
            
            ConfigDefYKQ.YKQEquip _equip = MyGirl.configMgr.ykq.GetEquip(buyData.equipID);
            // May be null when the player owns none of this item. The else branch below then
            // builds a count-0 item just for display.
            equipData = MyGirl.sceneMgr.ykq.data.equip.GetEquip(buyData.equipID);
            if (_equip != null)
            {
                // Name and description are updated only when the config entry exists; otherwise
                // the previous text stays.
                nameText.text = _equip.name;
                descText.text = _equip.des;
                equipItem.gameObject.SetActive(true);
            }

            buyInput.text = buyCount.ToString();
            if (equipData != null)
            {
                List<string> _conditions = new List<string>() { equipData.count.ToString() };
                countText.text = MyGirl.language.ykq.Equip(2, _conditions);
                equipItem.SetData(equipData);
            }
            else
            {
                countText.text = MyGirl.language.ykq.Equip(1);
                equipData = new YKQDataEquipItem();
                equipData.ID = buyData.equipID;
                equipData.count = 0;
                equipItem.SetData(equipData);
            }
            CreatePrice(buyCount);           
        }
    }

    /// <summary>
    /// 创建价格显示
    /// </summary>
    private void CreatePrice(int _buyCount)
    {
        // Price type 2 shows the diamond icon and type 3 the money icon. Any other type leaves the
        // price text and icons as they were.
        if (buyData.priceType == 2)//钻石购买
        {
            diamondIcon.gameObject.SetActive(true);
            priceText.text = GetPrice(_buyCount).ToString();
        }
        else if (buyData.priceType == 3)//钞票购买
        {
            moneyIcon.gameObject.SetActive(true);
            priceText.text = GetPrice(_buyCount).ToString();
        }
    }

    /// <summary>
    /// 获取当前价格
    /// </summary>
    private int GetPrice(int _buyCount)
    {
        int _price = 0;
        // Counts upward from the player's earlier purchases of this entry, so a rising price
        // continues where it left off.
        int _curretCount = buyData.buyCount;//玩家的购买次数
        // With a positive step, each unit costs price + addPrice × purchase number, with that
        // number capped at addPriceMax. The first unit uses the current buyCount, and each further
        // unit uses one more. Example: price 10, step 5, cap 3 and 1 earlier purchase, buying 3,
        // gives 15 + 20 + 25 = 60.
        if(buyData.addPrice > 0)//增加的购买价格
        {
            //初始价格
            if (buyData.buyCount > buyData.addPriceMax)
            {
                _price += buyData.price + buyData.addPrice * buyData.addPriceMax;
            }
            else
            {
                _price += buyData.price + buyData.addPrice * buyData.buyCount;
            }
            
            //需要增加的价格
            for (int i = 0; i < _buyCount - 1; i++)
            {
                // Once the next number would pass the cap, every further unit is charged at the
                // capped price.
                if (_curretCount + 1 > buyData.addPriceMax)
                {
                    _price += buyData.price + buyData.addPrice * buyData.addPriceMax;
                }
                else
                {
                    _curretCount++;
                    _price += buyData.price + buyData.addPrice * _curretCount;
                }
            }         
        }
        else//固定价格
        {            
            // Without a step the price is linear; for example, 10 × 3 = 30.
            _price = buyData.price * _buyCount;
        }
        return _price;
    }

    /// <summary>
    /// 创建价格数字
    /// </summary>
    private void CreatePriceNum(Vector3 _pos, int _price)
    {
        // Old digits are removed with DestroyImmediate before new ones are made, so the list holds
        // only the current price.
        for (int i = 0; i < priceNumberList.Count; i++)
        {
            DestroyImmediate(priceNumberList[i].gameObject);
        }
        priceNumberList.Clear();

        string _priceStr = _price.ToString();
        // If the template is missing, the old digits are still removed and none are drawn.
        if (MyGirl.sceneMgr.ykq.resources.imgObj != null)
        {
            for (int i = 0; i < _priceStr.Length; i++)
            {
                // One image per digit is made under this transform from the shared template. For
                // example, a price of 120 makes three images for "1", "2" and "0".
                GameObject _numObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, transform) as GameObject;
                _numObj.transform.localScale = Vector3.one;
                Image _numImg = _numObj.GetComponent<Image>();
                _numImg.sprite = MyGirl.sceneMgr.ykq.resources.GetShopMoneyNumberSprite(_priceStr.Substring(i, 1));
                _numImg.SetNativeSize();
                // Each digit is centred half its width past the running x, then x moves the other
                // half, so digits sit edge to edge rightwards from _pos.
                _pos.x += _numImg.rectTransform.rect.width / 2;
                _numImg.transform.localPosition = _pos;
                _pos.x += _numImg.rectTransform.rect.width / 2;
                priceNumberList.Add(_numImg);
            }
        }
    }

}
