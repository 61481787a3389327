/*
 * Holds the calendar screen's smaller panels. YKQUiCalendarMyInfo owns a plain YKQUiBuyPowerTip,
 * whose Open builds a pending purchase from the story's power shop entry and shows a confirm
 * dialog. OK sends a shop buy command and raises the wait mask; a later BuyComplete or BuyFail
 * call clears the mask and, on success, uses the bought item. YKQUiCalendarSelectWeek pages
 * between weeks, showing cached week data at once or requesting it and finishing in
 * SelectWeekComplete. YKQUiCalendarTip lists how far the player falls short of an event's
 * requirements, and the two info bars show role values and route buttons to other screens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//----------------------------------------------------------------------------
// 购买电力类
//----------------------------------------------------------------------------
public class YKQUiBuyPowerTip
{
    /// <summary>
    /// The purchase in progress. Open replaces it with a fresh object, and cancel, completion and
    /// failure set it back to null; BuyComplete and BuyFail check for null before acting.
    /// </summary>
    private YKQDataShopBuyItem buyData;
    

    public void Init()
    {
        buyData = null;
    }

    public void Open()
    {
        buyData = new YKQDataShopBuyItem();

        int storyID = MyGirl.dataMgr.stroy.GetStroyID();
        // The shop entry to sell comes from the current story's base config, through its
        // powerShopID.
        ConfigDefYKQ.YKQBase bd = MyGirl.configMgr.ykq.GetBase(storyID);

        ConfigDefYKQ.YKQShop etd = MyGirl.configMgr.ykq.GetShopItem(bd.powerShopID);
        if (etd != null)
        {
            // The first comma-separated entry of the shop item list is the equipment ID: 12,3
            // gives 12, and a non-number gives 0.
            List<string> items = MyGirl.utilString.CutString(etd.items, ',');
            if (items != null && items.Count >= 1)
            {
                if (int.TryParse(items[0], out buyData.equipID) == false)
                    buyData.equipID = 0;
            }

            // No dialog opens unless that equipment exists in config.
            ConfigDefYKQ.YKQEquip equipEtd = MyGirl.configMgr.ykq.GetEquip(buyData.equipID);
            if (equipEtd != null)
            {
                MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
                MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

                buyData.ID = etd.id;
                buyData.shopType = etd.type;
                buyData.payID = etd.payid;
                buyData.addPrice = etd.addprice;
                buyData.addPriceMax = etd.addmaxnum;
                buyData.priceType = etd.subtype;
                buyData.price = etd.price;

                // The first-purchase flag and past buy count are read now, so the price shown
                // reflects purchases already made.
                buyData.isFirst = MyGirl.sceneMgr.ykq.data.shop.IsFirst(buyData.ID);
                buyData.buyCount = MyGirl.sceneMgr.ykq.data.shop.GetBuyCount(buyData.ID);

                
                MyGirl.sound.PlayBtnSound();

                // The dialog text is built in order: lead text, price, and a currency text picked
                // by subtype (2, 1 and 3 map to texts 2, 3 and 4; any other subtype adds none).
                // Then come the item's value, a general suffix and a question mark.
                string tipStr = MyGirl.language.ykq.BuyPower(1);
                int priceValue = GetPrice(buyData);
                tipStr += priceValue.ToString();
                if (etd.subtype == 2)
                {
                    tipStr += MyGirl.language.ykq.BuyPower(2);
                }
                else if (etd.subtype == 1)
                {
                    tipStr += MyGirl.language.ykq.BuyPower(3);
                }
                else if (etd.subtype == 3)
                {
                    tipStr += MyGirl.language.ykq.BuyPower(4);
                }

                tipStr += equipEtd.value.ToString() + MyGirl.language.General(22) + "？";

                // The handlers are assigned after OpenTip1, so they apply to the dialog just
                // opened.
                MyGirl.sceneMgr.tip.OpenTip1(tipStr, false);
                MyGirl.sceneMgr.tip.okBtnClickFun = BuyPower;
                MyGirl.sceneMgr.tip.cancelBtnClickFun = CancelBuyPower;
            }
        }
        else
        {
            // Without the shop entry, only a notice opens, with no confirm handlers.
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.BuyPower(5), true);
        }
    }

    private void BuyPower()
    {
        if (buyData != null)
        {
            // The dialog is marked for clearing, and the wait mask stays up until BuyComplete or
            // BuyFail runs.
            MyGirl.sceneMgr.tip.SetIsClear(true);
            MyGirl.sceneMgr.waitMask.Open(MyGirl.language.ykq.BuyPower(6));
            MyGirl.commandMgr.ykq.ShopBuy(buyData.ID, 1);
        }
    }

    private void CancelBuyPower()
    {
        MyGirl.sceneMgr.tip.SetIsClear(true);
        this.buyData = null;

        CheckIndexLoveBtnEffect();
    }

    /// <summary>
    /// The price grows by addPrice per past purchase, capped at addPriceMax steps. With price 50,
    /// addPrice 10 and max 5, it is 80 after 3 buys and 100 after 8; with addPrice 0 or less it is
    /// just price.
    /// </summary>
    private int GetPrice(YKQDataShopBuyItem _buyItem)
    {
        int totalPrice = 0;
        if (_buyItem.addPrice > 0)
        {
            if (_buyItem.buyCount > _buyItem.addPriceMax)
            {
                totalPrice += _buyItem.price + _buyItem.addPrice * _buyItem.addPriceMax;
            }
            else
            {
                totalPrice += _buyItem.price + _buyItem.addPrice * _buyItem.buyCount;
            }
        }
        else
        {
            totalPrice = _buyItem.price;
        }
        return totalPrice;
    }

    public void BuyComplete(int _shopID)
    {
        if (buyData != null)
        {
            MyGirl.sceneMgr.waitMask.Clear();
            // The item is used only if the completed shop ID matches the pending one; the pending
            // purchase is dropped either way.
            if (_shopID == buyData.ID)
            {
                MyGirl.commandMgr.ykq.UseEquip(buyData.equipID, 1);
            }

            buyData = null;

            CheckIndexLoveBtnEffect();
        }
    }

    /// <summary>
    /// Returns true when a purchase was pending and has now been cleared, and false when nothing
    /// was pending, so the caller can tell whether the failure belonged to this panel.
    /// </summary>
    public bool BuyFail()
    {
        if (buyData != null)
        {
            MyGirl.sceneMgr.waitMask.Clear();
            buyData = null;
            CheckIndexLoveBtnEffect();
            return true;
        }
        return false;
    }

    /// <summary>
    /// While the story line, calendar or daily screen is open, only the love button check runs,
    /// with false. Otherwise it runs with true, and the power button effect is turned back on.
    /// </summary>
    private void CheckIndexLoveBtnEffect()
    {
        if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf
            || MyGirl.sceneMgr.ykq.ui.calendar.gameObject.activeSelf
            || MyGirl.sceneMgr.ykq.ui.daily.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(false);
        }
        else
        {
            MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
            MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
        }
    }
}
//----------------------------------------------------------------------------
// 日历界面的女孩信息类
//----------------------------------------------------------------------------
public class YKQUiCalendarGirlInfo : MonoBehaviour
{
    public RawImage faceImg;
    public Text charmText;
    public Button faceBtn;



    public void Init()
    {
        charmText.text = "0";



        // Listeners are added on each Init call, so Init should run once per instance.
        faceBtn.onClick.AddListener(FaceBtnClick);
    }

    public void UpdateUi()
    {
        // The charm text shows the girl's favor value, not girlCharm.
        charmText.text = MyGirl.sceneMgr.ykq.data.role.girlFavor.ToString();
    }

    private void FaceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.roleInfo.Show();
    }
}
//----------------------------------------------------------------------------
// 日历界面的男孩信息类
//----------------------------------------------------------------------------
public class YKQUiCalendarMyInfo : MonoBehaviour
{
    public Text powerText;
    public Button powerBtn;
    public Button powerTipBtn;
    public GameObject powerTip;
    public Text powerTipText;

    public Text moneyText;
    public Button moneyBtn;

    public Text diamondText;
    public Button diamondBtn;

    public Button backBtn;

    public YKQUiBuyPowerTip buyPowerTip;

    public void Init()
    {
        powerText.text = "0";
        moneyText.text = "0";
        diamondText.text = "0";


        // Each Init call adds these listeners again.
        powerBtn.onClick.AddListener(PowerBtnClick);
        powerTipBtn.onClick.AddListener(PowerTipBtnClick);
        moneyBtn.onClick.AddListener(MoneyBtnClick);
        diamondBtn.onClick.AddListener(DiamondBtnClick);
        backBtn.onClick.AddListener(BackBtnClick);

        powerTip.SetActive(false);
        powerTipText.text = string.Empty;

        // The buy-power helper is created here, so PowerBtnClick works only after Init.
        buyPowerTip = new YKQUiBuyPowerTip();
        buyPowerTip.Init();
    }

    public void UpdateUi()
    {
        powerText.text = MyGirl.sceneMgr.ykq.data.role.myPower.ToString();
        moneyText.text = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString();
        diamondText.text = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString();
    }

    private void PowerBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        buyPowerTip.Open();
    }

    private void PowerTipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        OpenRefreshTimeTip();
    }

    private void MoneyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // The money button, the diamond button and the tip's shop button each pass a different
        // flag triple to the shop; both buttons here also hide the index live tip.
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, true, false);
    
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);

    }

    private void DiamondBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);

        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);

    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Back restarts the index video background before closing, and Close then restores the
        // index button effects.
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        MyGirl.sceneMgr.ykq.ui.calendar.Close();
    }

    public void OpenBuyPowerFailTip(int _result)
    {
        // Only results -3 and -6 open a dialog, whose OK goes to the same shop view the diamond
        // button opens; other results show nothing here.
        if (_result == -3
           || _result == -6)
        {
            string errorStr = MyGirl.sceneMgr.ykq.ui.errorTip.ShopBuyFail(_result, false);
            errorStr += "，" + MyGirl.language.General(33);
            MyGirl.sceneMgr.tip.OpenTip1(errorStr, true);
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyPowerFailTipOkBtnClick;
        }
    }

    private void BuyPowerFailTipOkBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);

        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);

    }

    private void OpenRefreshTimeTip()
    {
        // The button toggles the tip, so a second click hides it.
        if (powerTip.activeSelf == false)
        {
            int storyID = MyGirl.dataMgr.stroy.GetStroyID();
            ConfigDefYKQ.YKQBase etd = MyGirl.configMgr.ykq.GetBase(storyID);
            // A refreshPower of 0 or less leaves the tip hidden. The number shown is the whole
            // quotient by 60: 90 gives 1, and 300 gives 5.
            if (etd.refreshPower > 0)
            {
                int refreshMin = etd.refreshPower / 60;
                powerTip.SetActive(true);

                List<string> strList = new List<string>()
                {
                    refreshMin.ToString(),
                };

                powerTipText.text = MyGirl.language.General(1, strList);
            }
        }
        else
        {
            powerTip.SetActive(false);
        }
    }

    public void CloseRefreshTimeTip()
    {
        powerTip.gameObject.SetActive(false);
    }
}

//----------------------------------------------------------------------------
// 选择周次类
//----------------------------------------------------------------------------
public class YKQUiCalendarSelectWeek : MonoBehaviour
{
    public Button nextBtn;
    public Button previousBtn;
    public Text weekText;

    /// <summary>
    /// Zero-based week shown on screen; the label prints week+1, so week 0 reads as 1.
    /// </summary>
    private int week;
    /// <summary>
    /// Direction of a requested week that has not arrived yet; NULL when none is pending.
    /// </summary>
    private SelectType selectType;


    public void Init()
    {
        nextBtn.onClick.AddListener(NextBtnClick);
        previousBtn.onClick.AddListener(PreviousBtnClick);
        weekText.text = string.Empty;

        selectType = SelectType.NULL;
    }

    private void NextBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // A cached neighbouring week is shown at once. A missing one is requested, and week only
        // advances later, in SelectWeekComplete.
        YKQDataCalendarWeek data = MyGirl.sceneMgr.ykq.data.calendar.GetWeek(week+1);
        if (data != null)
        {
            week++;

            List<string> strList = new List<string>()
            {
                (week+1).ToString(),
            };
            weekText.text = MyGirl.language.General(28, strList);

            // Old events are deleted before the new week is drawn, and CheckState runs on the
            // result.
            MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();
            MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll(week);
            MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
        }
        else
        {
            selectType = SelectType.NEXT;
            MyGirl.sceneMgr.waitMask.Open(string.Empty);
            MyGirl.commandMgr.ykq.GetCalendar(week + 1);
        }
	}

	private void PreviousBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQDataCalendarWeek data = MyGirl.sceneMgr.ykq.data.calendar.GetWeek(week - 1);
        if (data != null)
        {
            week--;

            List<string> strList = new List<string>()
            {
                (week+1).ToString(),
            };
            weekText.text = MyGirl.language.General(28, strList);

            MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();
            MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll(week);
            MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
        }
        else
        {
            selectType = SelectType.PREVIOUS;
            MyGirl.sceneMgr.waitMask.Open(string.Empty);
            MyGirl.commandMgr.ykq.GetCalendar(week - 1);
        }
    }

    /// <summary>
    /// Moves one week in the recorded direction, using the week data that should now be cached.
    /// With NULL, as after a failure or when nothing was requested, it only clears the wait mask.
    /// </summary>
    public void SelectWeekComplete()
    {
        MyGirl.sceneMgr.waitMask.Clear();

        if (selectType == SelectType.NEXT)
        {
            week++;

            List<string> strList = new List<string>()
            {
                (week+1).ToString(),
            };
            weekText.text = MyGirl.language.General(28, strList);

            MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();
            MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll(week);
            MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
        }
        else if (selectType == SelectType.PREVIOUS)
        {
            week--;

            List<string> strList = new List<string>()
            {
                (week+1).ToString(),
            };
            weekText.text = MyGirl.language.General(28, strList);

            MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();
            MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll(week);
            MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
        }

        selectType = SelectType.NULL;
    }

    public void SelectWeekFail()
    {
        MyGirl.sceneMgr.waitMask.Clear();

        selectType = SelectType.NULL;
    }

    public void Open()
    {
        // Open resets the selector to the role's current week, discarding any paging from the last
        // visit.
        week = MyGirl.sceneMgr.ykq.data.role.week;

        List<string> strList = new List<string>()
        {
            (week+1).ToString(),
        };
        weekText.text = MyGirl.language.General(28, strList);
    }

    /// <summary>
    /// True while a week request is outstanding.
    /// </summary>
    public bool IsSelectWeek()
    {
        if (selectType != SelectType.NULL)
            return true;
        else
            return false;
    }

    private enum SelectType
    {
        NULL,
        NEXT,
        PREVIOUS,
    }
}
//----------------------------------------------------------------------------
// 日历界面的提示窗类
//----------------------------------------------------------------------------
public class YKQUiCalendarTip : MonoBehaviour
{
    public Button closeBtn;
    public Button shopBtn;
    public Text tipText;
    public List<YKQUiEventPageDescItem> descItemList;


    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        shopBtn.onClick.AddListener(ShopBtnClick);

        // If descItemList is null, the loops are skipped.
        if (descItemList != null)
        {
            for (int i = 0; i < descItemList.Count; i++)
            {
                descItemList[i].Init();
            }
        }

        Hide();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Hide();
    }

    /// <summary>
    /// The shop opens over the tip, which stays visible.
    /// </summary>
    private void ShopBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, false, false);
    }

    /// <summary>
    /// Show hides every description item first, so a new list starts empty.
    /// </summary>
    public void Show()
    {
        if (descItemList != null)
        {
            for (int i = 0; i < descItemList.Count; i++)
            {
                descItemList[i].Hide();
            }
        }

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        if (descItemList != null)
        {
            for (int i = 0; i < descItemList.Count; i++)
            {
                descItemList[i].Hide();
            }
        }

        gameObject.SetActive(false);
    }

    public void SetData(string _tip)
    {
        tipText.text = _tip;
    }

    /// <summary>
    /// Each requirement above zero is compared with the matching current value, in a fixed order,
    /// and each positive shortfall fills the next free item. For example, money 500 against 320
    /// shows Calendar(1) plus 180. Once all items are used, later shortfalls are dropped; if the
    /// event has no config, the tip shows with no items.
    /// </summary>
    public void NotEnoughAttribute(int _eventID)
    {
        Show();

        ConfigDefYKQ.YKQAffairInfo eventEtd = MyGirl.configMgr.ykq.GetEventInfo(_eventID);
        if (eventEtd != null)
        {
            int index = 0;
            if (eventEtd.money > 0 && index < descItemList.Count)
            {
                // A requirement already met gives zero or less and leaves the slot free for the
                // next attribute.
                int changeValue = eventEtd.money - MyGirl.sceneMgr.ykq.data.role.myMoney;
                if (changeValue > 0)
                {
                    descItemList[index].Money(MyGirl.language.ykq.Calendar(1) + " " + changeValue.ToString());
                    descItemList[index].Show();
                    index++;
                }
            }

            if (eventEtd.power > 0 && index < descItemList.Count)
            {
                int changeValue = eventEtd.power - MyGirl.sceneMgr.ykq.data.role.myPower;
                if (changeValue > 0)
                {
                    descItemList[index].Power(MyGirl.language.ykq.Calendar(1) + " " + changeValue.ToString());
                    descItemList[index].Show();
                    index++;
                }
            }

            if (eventEtd.charm > 0 && index < descItemList.Count)
            {
                // Charm is compared with girlCharm, while the girl info bar displays girlFavor.
                int changeValue = eventEtd.charm - MyGirl.sceneMgr.ykq.data.role.girlCharm;
                if (changeValue > 0)
                {
                    descItemList[index].Charm(MyGirl.language.ykq.Calendar(1) + " " + changeValue.ToString());
                    descItemList[index].Show();
                    index++;
                }
            }
            if (eventEtd.heart > 0 && index < descItemList.Count)
            {
                int changeValue = eventEtd.heart - MyGirl.sceneMgr.ykq.data.role.myHeart;
                if (changeValue > 0)
                {
                    descItemList[index].Heart(MyGirl.language.ykq.Calendar(1) + " " + changeValue.ToString());
                    descItemList[index].Show();
                    index++;
                }
            }
            if (eventEtd.health > 0 && index < descItemList.Count)
            {
                int changeValue = eventEtd.health - MyGirl.sceneMgr.ykq.data.role.myHealth;
                if (changeValue > 0)
                {
                    descItemList[index].Health(MyGirl.language.ykq.Calendar(1) + " " + changeValue.ToString());
                    descItemList[index].Show();
                    index++;
                }
            }

            if (eventEtd.talent > 0 && index < descItemList.Count)
            {
                int changeValue = eventEtd.talent - MyGirl.sceneMgr.ykq.data.role.myTalent;
                if (changeValue > 0)
                {
                    descItemList[index].Talent(MyGirl.language.ykq.Calendar(1) + " " + changeValue.ToString());
                    descItemList[index].Show();
                    index++;
                }
            }
            // theart is compared with the girl's heart value, while heart above uses the player's.
            if (eventEtd.theart > 0 && index < descItemList.Count)
            {
                int changeValue = eventEtd.theart - MyGirl.sceneMgr.ykq.data.role.girlHeart;
                if (changeValue > 0)
                {
                    descItemList[index].GirlHeart(MyGirl.language.ykq.Calendar(1) + " " + changeValue.ToString());
                    descItemList[index].Show();
                    index++;
                }
            }
            if (eventEtd.hot > 0 && index < descItemList.Count)
            {
                int changeValue = eventEtd.hot - MyGirl.sceneMgr.ykq.data.role.girlHot;
                if (changeValue > 0)
                {
                    descItemList[index].GirlHot(MyGirl.language.ykq.Calendar(1) + " " + changeValue.ToString());
                    descItemList[index].Show();
                    index++;
                }
            }
            if (eventEtd.favor > 0 && index < descItemList.Count)
            {
                int changeValue = eventEtd.favor - MyGirl.sceneMgr.ykq.data.role.girlFavor;
                if (changeValue > 0)
                {
                    descItemList[index].Favor(MyGirl.language.ykq.Calendar(1) + " " + changeValue.ToString());
                    descItemList[index].Show();
                    index++;
                }
            }
        }
    }
}
