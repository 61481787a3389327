/*
 * Runs the index screen's top info bar: stamina, money and diamond counts, plus buttons for
 * settings, buying stamina, the stamina refresh tip and the shop. The counts show 0 after Init
 * until UpdateUi copies them from the role data. A failed stamina purchase can turn into a prompt
 * whose OK button opens the shop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiIndexMyInfo : MonoBehaviour
{
    public Button setBtn;
    public Text powerText;
    public Button powerBtn;
    public Button powerTipBtn;
    public GameObject powerTip;
    public Text powerTipText;
    public Text moneyText;
    public Button moneyBtn;
    public Text diamondText;
    public Button diamondBtn;

    public YKQUiBuyPowerTip buyPowerTip;

    public void Init()
    {
        powerText.text = "0";
        moneyText.text = "0";
        diamondText.text = "0";

        setBtn.onClick.AddListener(SetBtnClick);
        powerBtn.onClick.AddListener(PowerBtnClick);
        powerTipBtn.onClick.AddListener(PowerTipBtnClick);
        moneyBtn.onClick.AddListener(MoneyBtnClick);
        diamondBtn.onClick.AddListener(DiamondBtnClick);

        powerTip.SetActive(false);
        powerTipText.text = string.Empty;

        buyPowerTip = new YKQUiBuyPowerTip();
        buyPowerTip.Init();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    public void UpdateUi()
    {
        powerText.text = MyGirl.sceneMgr.ykq.data.role.myPower.ToString();
        moneyText.text = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString();
        diamondText.text = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString();
    }

    void SetBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.gameSet.Show();
    }
    void PowerBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        buyPowerTip.Open();
    }
    void PowerTipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        OpenRefreshTimeTip();
    }
    void MoneyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Money opens the shop with its second flag set; the diamond button and the fail prompt
        // set the first flag instead.
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, true, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);

    }
    void DiamondBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    public void OpenBuyPowerFailTip(int _result)
    {
        // Only result codes -3 and -6 produce a prompt, and any other code is ignored here.
        if (_result == -3 || _result == -6)
        {
            string tipStr = MyGirl.sceneMgr.ykq.ui.errorTip.ShopBuyFail(_result, false);
            // A full-width comma and another general text are appended to the error text.
            tipStr += "，" + MyGirl.language.General(33);
            MyGirl.sceneMgr.tip.OpenTip1(tipStr, true);
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyPowerFailTipOkBtnClick;
        }
    }

    /// <summary>
    /// Runs on the prompt's OK button and opens the shop the same way the diamond button does.
    /// </summary>
    void BuyPowerFailTipOkBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    /// <summary>
    /// Toggles the refresh tip. A click while it shows hides it. Otherwise it shows the story's
    /// refresh interval divided by 60 with integer division, so 150 gives 2 and 59 gives 0. An
    /// interval of zero or less shows nothing.
    /// </summary>
    void OpenRefreshTimeTip()
    {
        if (!powerTip.activeSelf)
        {
            int stroyID = MyGirl.dataMgr.stroy.GetStroyID();
            int refreshTime = MyGirl.configMgr.ykq.GetBase(stroyID).refreshPower;
            if (refreshTime > 0)
            {
                int time = refreshTime / 60;
                powerTip.SetActive(true);
                List<string> stringList = new List<string>();
                stringList.Add(time.ToString());
                powerTipText.text = MyGirl.language.General(1, stringList);
            }
        }
        else
        {
            powerTip.SetActive(false);
        }
    }

    public void CloseRefreshTimeTip()
    {
        powerTip.SetActive(false);
    }
}
