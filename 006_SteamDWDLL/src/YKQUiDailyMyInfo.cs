/*
 * Forms the top bar of the daily screen, showing the player's power, money and diamonds from role
 * data. UpdateUi must be called to replace the "0" placeholders that Init sets. The power button
 * opens the buy-power tip, and the tip button toggles a note with the power refresh time. The
 * money and diamond buttons open the shop with different flags and hide the index live tip.
 * OpenBuyPowerFailTip turns certain buy failures into a prompt that leads to the shop.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// 游开启-日常界面-自己信息
/// </summary>
public class YKQUiDailyMyInfo : MonoBehaviour
{
    public Text powerText;//精力值
    public Button powerBtn;//精力按钮
    public Button powerTipBtn;//精力提示按钮

    public GameObject powerTip;//精力提示
    public Text powerTipText;//精力提示

    public Text moneyText;//钞票
    public Button moneyBtn;//钞票按钮

    public Text diamondText;//钻石
    public Button diamondBtn;//钻石按钮

    /// <summary>
    /// YKQUiDaily opens this from its run-failure prompt. Init replaces any assigned value with a
    /// new instance.
    /// </summary>
    public YKQUiBuyPowerTip buyPowerTip;//买精力界面

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //内容清空
        powerText.text = "0";
        moneyText.text = "0";
        diamondText.text = "0";

        powerBtn.onClick.AddListener(PowerBtnClick);//精力按钮点击事件
        powerTipBtn.onClick.AddListener(PowerTipBtnClick);//精力按钮点击事件
        moneyBtn.onClick.AddListener(MoneyBtnClick);//钞票按钮点击事件
        diamondBtn.onClick.AddListener(DiamondBtnClick);//钻石按钮点击事件

        powerTip.SetActive(false);
        powerTipText.text = string.Empty;

        buyPowerTip = new YKQUiBuyPowerTip();
        buyPowerTip.Init();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void UpdateUi()
    {
        powerText.text = MyGirl.sceneMgr.ykq.data.role.myPower.ToString();
        moneyText.text = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString();
        diamondText.text = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString();
    }

    /// <summary>
    /// 精力按钮点击
    /// </summary>
    private void PowerBtnClick()
    {
        MyGirl.sound.PlayBtnSound();       
        buyPowerTip.Open();
    }

    /// <summary>
    /// 精力恢复时间按钮点击
    /// </summary>
    private void PowerTipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        OpenRefreshTimeTip();
    }

    /// <summary>
    /// 钞票按钮点击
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
    /// 打开买精力失败提示
    /// </summary>
    /// <param name="_result"></param>
    public void OpenBuyPowerFailTip(int _result)
    {
        // Only codes -3 and -6 produce a prompt, built from the shop error text plus a general
        // language line, with OK opening the shop. Other codes show nothing here.
        if (_result == -3 || _result == -6)
        {
            string _eventTip = MyGirl.sceneMgr.ykq.ui.errorTip.ShopBuyFail(_result, false);
            _eventTip = _eventTip + "，" + MyGirl.language.General(33);
            MyGirl.sceneMgr.tip.OpenTip1(_eventTip, true);//打开提示
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyPowerFailTipOkBtnClick;//确定按钮点击方法

        }
    }

    /// <summary>
    /// 购买失败确认按钮点击
    /// </summary>
    private void BuyPowerFailTipOkBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    /// <summary>
    /// 打开恢复时间提示
    /// </summary>
    private void OpenRefreshTimeTip()
    {
        // Acts as a toggle: a visible note is hidden, otherwise the current story's refresh time
        // is shown in whole minutes using integer division. For example, 300 s gives "5" and 90 s
        // gives "1". A time of 0 or less leaves the note hidden.
        if (powerTip.activeSelf == false)
        {
            int _time = MyGirl.configMgr.ykq.GetBase(MyGirl.dataMgr.stroy.GetStroyID()).refreshPower;//精力恢复时间（秒）
            if (_time > 0)
            {
                int _second = _time / 60;//转化为分钟
                powerTip.SetActive(true);
                List<string> _conditions = new List<string>() { _second.ToString() };
                powerTipText.text = MyGirl.language.General(1, _conditions);
            }
        }
        else
        {
            powerTip.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭恢复时间提示
    /// </summary>
    public void CloseRefreshTimeTip()
    {
        // YKQUiDaily calls this when leaving the screen, so the note is closed when the screen
        // next opens.
        powerTip.gameObject.SetActive(false);
    }

}
