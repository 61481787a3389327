/*
 * Top bar showing the player's power, money and diamonds, with buttons that lead to the power
 * purchase tip, the shop and a power refresh hint. Init zeroes the texts, wires the buttons and
 * creates the buy-power tip. UpdateUi then copies the current values from the role data.
 * OpenBuyPowerFailTip is called with a purchase result and, for two specific codes, offers a route
 * to the shop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 情报石序-界面-我的信息
/// </summary>
public class YKQUiStroyLineMyInfo : MonoBehaviour
{
    /// <summary>
    /// 体力
    /// </summary>
    public Text powerText;
    /// <summary>
    /// 体力按钮
    /// </summary>
    public Button powerBtn;
    /// <summary>
    /// 体力说明按钮
    /// </summary>
    public Button powerTipBtn;
    /// <summary>
    /// 体力提示
    /// </summary>
    public GameObject powerTip;
    /// <summary>
    /// 体力提示文本
    /// </summary>
    public Text powerTipText;
    /// <summary>
    /// 金币
    /// </summary>
    public Text moneyText;
    /// <summary>
    /// 金币按钮
    /// </summary>
    public Button moneyBtn;
    /// <summary>
    /// 钻石
    /// </summary>
    public Text diamondText;
    /// <summary>
    /// 钻石按钮
    /// </summary>
    public Button diamondBtn;
    /// <summary>
    /// 购买体力提示
    /// </summary>
    public YKQUiBuyPowerTip buyPowerTip;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Placeholders until UpdateUi fills in the role's real values.
        powerText.text = "0";
        moneyText.text = "0";
        diamondText.text = "0";

        powerBtn.onClick.AddListener(PowerBtnClick);
        powerTipBtn.onClick.AddListener(PowerTipBtnClick);
        moneyBtn.onClick.AddListener(MoneyBtnClick);
        diamondBtn.onClick.AddListener(DiamondBtnClick);

        powerTip.SetActive(false);
        powerTipText.text = string.Empty;

        // The buy-power tip is created here, so PowerBtnClick works only after Init.
        buyPowerTip = new YKQUiBuyPowerTip();
        buyPowerTip.Init();
    }
    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdateUi()
    {
        powerText.text = MyGirl.sceneMgr.ykq.data.role.myPower.ToString();
        moneyText.text = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString();
        diamondText.text = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString();
    }
    /// <summary>
    /// 体力按钮点击
    /// </summary>
    private void PowerBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        buyPowerTip.Open();
    }
    /// <summary>
    /// 体力说明按钮点击
    /// </summary>
    private void PowerTipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        OpenRefreshTimeTip();
    }
    /// <summary>
    /// 金币按钮点击
    /// </summary>
    private void MoneyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, true, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    /// <summary>
    /// 钻石按钮点击
    /// </summary>
    private void DiamondBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    /// <summary>
    /// 打开购买体力失败提示
    /// </summary>
    public void OpenBuyPowerFailTip(int _result)
    {
        // Only result codes -3 and -6 produce a message; any other result returns without showing
        // anything.
        if (_result == -3 || _result == -6)
        {
            string tip = MyGirl.sceneMgr.ykq.ui.errorTip.ShopBuyFail(_result, false);
            // The shop failure text is joined to a general language entry by a full-width comma.
            tip = tip + "，" + MyGirl.language.General(33);
            MyGirl.sceneMgr.tip.OpenTip1(tip, true);
            // The OK callback is assigned after the tip opens and sends the player to the same
            // shop view as the diamond button.
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyPowerFailTipOkBtnClick;
        }
    }
    private void BuyPowerFailTipOkBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    /// <summary>
    /// 打开体力刷新时间提示
    /// </summary>
    private void OpenRefreshTimeTip()
    {
        // Acts as a toggle: a visible tip is hidden, and a hidden one is filled and shown.
        if (!powerTip.activeSelf)
        {
            int point = MyGirl.configMgr.ykq.GetBase(MyGirl.dataMgr.stroy.GetStroyID()).refreshPower;

            if (point > 0)
            {
                // refreshPower is divided by 60 with integer division, so 300 gives 5 and 90 gives
                // 1. A value of zero or below leaves the tip hidden.
                int minite = point / 60;
                powerTip.SetActive(true);
                powerTipText.text = MyGirl.language.General(1, new List<string>() { minite.ToString() });
            }
        }
        else
        {
            powerTip.SetActive(false);
        }
    }
    /// <summary>
    /// 关闭体力刷新时间提示
    /// </summary>
    public void CloseRefreshTimeTip()
    {
        powerTip.gameObject.SetActive(false);
    }
}
