/*
 * Runs the daily screen and coordinates its child panels: player info, girl info, the daily-type
 * select page and the fast-unlock tip. Init must run first, because it initialises the children,
 * wires the buttons and leaves the screen hidden. Run forwards the current time to the select
 * page, which drives the fast-run progress bars. The start button sends a normal or fast daily run
 * for the selected type, and the replies come back through RunFail, RunDailyFastCopmlete,
 * BuyFastComplete, BuyFastFail and Settlement. Leaving by the back button, or going to the shop
 * after a failed purchase, first resets the buttons, ends any fast progress and closes the tips.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游开启-日常界面
/// </summary>
public class YKQUiDaily : MonoBehaviour
{
    public Button backBtn;//返回按钮
    public Button startBtn;//开始按钮
    public Button buyFastBtn;//买快按钮
    public Text startBtnPowerText;//开始按钮精力显示
    public YKQUiDailyMyInfo myInfo;//自己信息
    public YKQUiDailyGirlInfo girlInfo;//女方信息
    public YKQUiDailySelectPage selectPage;//选择页
    public YKQUiDailyFastTip fastTip;//买快提示

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Children are initialised before anything else, so their buttons and text are in a known
        // state before Show or UpdateUi reach them.
        myInfo.Init();
        girlInfo.Init();
        selectPage.Init();
        fastTip.Init();

        backBtn.onClick.AddListener(BackBtnClick);
        startBtn.onClick.AddListener(StartBtnClick);
        buyFastBtn.onClick.AddListener(BuyFastBtnClick);
        // The buy-fast button stays hidden until RunDailyFastCopmlete reports a timed run while
        // the fast feature is still locked.
        buyFastBtn.gameObject.SetActive(false);
        ConfigDefYKQ.YKQBase _ykqBase = MyGirl.configMgr.ykq.GetYKQBase();
        if (_ykqBase != null)
        {
            // Shows the power cost of one run as a negative number; for example, an eventPower of
            // 5 reads "-5". With no base config the label is left blank.
            startBtnPowerText.text = "-" + _ykqBase.eventPower;//精力消耗显示
        }
        else
        {
            startBtnPowerText.text = string.Empty;//精力消耗显示
        }
        // The screen starts hidden, and Show or Show(int) makes it visible.
        Hide();
    }

    /// <summary>
    /// 运行
    /// </summary>
    public void Run(float _time)
    {
        // Only the select page uses the time, to advance fast-run progress bars.
        if (selectPage != null)
        {
            selectPage.Run(_time);
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        // Both Show overloads first turn off highlight effects on the index menu and power button,
        // then clear the prize tip bound to this transform. BackBtnClick turns those effects back
        // on.
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        //清空奖励提示
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        gameObject.SetActive(true);
        startBtn.gameObject.SetActive(true);//开始按钮显示
        buyFastBtn.gameObject.SetActive(false);//买快按钮隐藏
        // Selects the first button, whereas Show(int) selects the button of the given daily type.
        selectPage.Show();
        fastTip.Hide();
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="_dailyType">日常类型</param>
    public void Show(int _dailyType)
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        //清空奖励提示
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        gameObject.SetActive(true);
        startBtn.gameObject.SetActive(true);//开始按钮显示
        buyFastBtn.gameObject.SetActive(false);//买快按钮隐藏
        selectPage.Show(_dailyType);
        fastTip.Hide();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void UpdateUi()
    {
        myInfo.UpdateUi();
        girlInfo.UpdateUi();
    }

    /// <summary>
    /// 返回按钮点击
    /// </summary>
    public void BackBtnClick()
    {
        // Ends every fast run on the select page before hiding, so the screen opens next time with
        // no progress bar left running.
        startBtn.gameObject.SetActive(true);
        buyFastBtn.gameObject.SetActive(false);
        selectPage.EndFast();
        myInfo.CloseRefreshTimeTip();
        fastTip.Hide();

        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        Hide();
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();

        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    /// <summary>
    /// 开始按钮点击
    /// </summary>
    private void StartBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The run mode comes from base config. Normal mode sends DailyRun and fast mode sends
        // DailyFastRun, both for the selected type. Any other mode value does nothing beyond the
        // click sound.
        if (MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == YKQDataEvenDef.DAILY_TYPE_NORMAL)
        {
            MyGirl.commandMgr.ykq.DailyRun(selectPage.GetDailyType());
        }
        else if (MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == YKQDataEvenDef.DAILY_TYPE_FAST)
        {
            MyGirl.commandMgr.ykq.DailyFastRun(selectPage.GetDailyType());
        }
    }

    /// <summary>
    /// 买快按钮点击
    /// </summary>
    private void BuyFastBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        CreateBuyFastTip();
    }

    /// <summary>
    /// 开始执行失败
    /// </summary>
    public void RunFail(int _result)
    {
        // Lack of power (-4) and cooldown (-6) get a two-button tip: the error text plus a general
        // language line, with OK opening the buy-power tip. Every other code is shown by the error
        // tip alone.
        if (_result == -4 ||//精力不足
            _result == -6)//冷却中
        {
            string _eventTip = MyGirl.sceneMgr.ykq.ui.errorTip.DailyStroyLineEventRunFail(_result, false);
            _eventTip = _eventTip + "，" + MyGirl.language.General(34);
            MyGirl.sceneMgr.tip.OpenTip1(_eventTip, false);//打开提示
            MyGirl.sceneMgr.tip.okBtnClickFun = RunFailTipOkBtnClick;//确定按钮点击方法
            MyGirl.sceneMgr.tip.cancelBtnClickFun = RunFailTipCancelBtnClcik;
        }
        else
        {
            MyGirl.sceneMgr.ykq.ui.errorTip.DailyStroyLineEventRunFail(_result, true);
        }
    }

    /// <summary>
    /// 执行失败提示确认按钮点击
    /// </summary>
    private void RunFailTipOkBtnClick()
    {
        myInfo.buyPowerTip.Open();
    }

    /// <summary>
    /// 执行失败提示取消按钮点击
    /// </summary>
    private void RunFailTipCancelBtnClcik()
    {
        MyGirl.sceneMgr.tip.SetIsClear(true);
    }

    /// <summary>
    /// 执行完成
    /// </summary>
    public void RunDailyFastCopmlete(int _dailyType, int _second, int _stroyID)
    {
        // The story ID goes to settlement whatever the duration. The rest runs only when the reply
        // carries a positive number of seconds.
        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);
        if (_second > 0)
        {
            // The buy-fast button appears only while dailyLockState is 0 and the config runs in
            // fast mode.
            if (MyGirl.sceneMgr.ykq.data.role.dailyLockState == 0 && MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == YKQDataEvenDef.DAILY_TYPE_FAST)//没买买快功能
            {
                buyFastBtn.gameObject.SetActive(true);
            }
            else
            {
                buyFastBtn.gameObject.SetActive(false);
            }

            // During a guide the wait is skipped and the story line is finished at once with the
            // current guide ID and skip value. Otherwise the matching select button starts its bar
            // for _second seconds.
            if (MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow())//开始日常故事线引导中
            {
                int _guideID = MyGirl.sceneMgr.ykq.ui.guide.GetCurrentGuideID();
                int _guideSkip = MyGirl.sceneMgr.ykq.ui.guide.GetCurrentGuideSkip();
                MyGirl.commandMgr.ykq.DailyStroyLineFinish(_stroyID, null, _guideID, _guideSkip);
            }
            else
            {
                selectPage.StartFast(_dailyType, _second, _stroyID);
            }
        }
    }

    /// <summary>
    /// 打开买快提示
    /// </summary>
    private void CreateBuyFastTip()
    {
        fastTip.Show();
    }

    /// <summary>
    /// 买快功能成功
    /// </summary>
    public void BuyFastComplete()
    {
        // Every button with a run in progress sends its finish command, and all bars are reset.
        selectPage.FinishFastImmediately();
    }

    /// <summary>
    /// 买快功能失败
    /// </summary>
    public void BuyFastFail(int _result)
    {
        MyGirl.sceneMgr.ykq.ui.errorTip.BuyDailyFastFail(_result);
        // For code -1 the tip's OK handler is replaced after the error tip is shown, so OK leads
        // to the shop.
        if (_result == -1)//钞票不足
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyFastFailTipOkBtnClick;
        }
    }

    /// <summary>
    /// 购买失败打开商店
    /// </summary>
    private void BuyFastFailTipOkBtnClick()
    {
        // Performs the same reset as BackBtnClick, without the sound, video and guide checks, then
        // opens the shop.
        startBtn.gameObject.SetActive(true);
        buyFastBtn.gameObject.SetActive(false);
        selectPage.EndFast();
        myInfo.CloseRefreshTimeTip();
        fastTip.Hide();
        Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
    }

    /// <summary>
    /// 结算完成
    /// </summary>
    public void Settlement()
    {
        // Fast progress itself is reset by the select button when its run finishes.
        startBtn.gameObject.SetActive(true);
        buyFastBtn.gameObject.SetActive(false);
    }

}
