/*
 * Implements one selectable daily-type button that can also show a timed progress bar for a fast
 * run. SetDailyType fills its icon and label from a config entry, and clicks are passed to the
 * select page, which owns the highlight. StartFast records the start time and duration, and Run
 * compares the time it is given against them and redraws the bar. When the duration has passed,
 * FinishFast sends the story-line finish command and EndFast restores the normal look.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游开启-日常界面-选择按钮
/// </summary>
public class YKQUiDailySelectBtn : MonoBehaviour
{
    public Button btn;//按钮
    public RawImage btnImg;//按钮图片
    public Text btnText;//按钮文字
    public Image iconImg;//图标
    public Image selectImg;//选择框
    public Image timeBar;//时间条
    public Image timeBarImg;//时间条进度
    public Text timeBarText;//时间条进度文字

    /// <summary>
    /// Stays 0 until SetDailyType runs, so an unset button matches type 0 in the page's lookups.
    /// </summary>
    private int dailyType;//日常大类
    private bool isStartFast;//是否开启了买快功能
    /// <summary>
    /// Holds Time.time taken in StartFast. Run subtracts it from the time it is given, so callers
    /// must pass the same clock.
    /// </summary>
    private float startFastTime;//开启快功能的时间
    /// <summary>
    /// Holds the duration in seconds, which EndFast sets back to 0.
    /// </summary>
    private int fastTime;//快功能所需要的时间
    private int fastStroyID;//快功能所执行的日常故事线ID

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        dailyType = 0;
        isStartFast = false;
        startFastTime = 0;
        fastTime = 0;
        fastStroyID = 0;

        btnText.text = string.Empty;//按钮文字
        selectImg.gameObject.SetActive(false);//选择框隐藏
        btn.onClick.AddListener(BtnClick);//按钮事件添加

        btnText.gameObject.SetActive(true);//按钮文字显示
        iconImg.gameObject.SetActive(true);//图标显示
        // The bar stays hidden until StartFast swaps it in for the label and icon.
        timeBar.gameObject.SetActive(false);//进度条隐藏
        timeBarText.text = string.Empty;//进度条进度文字
    }

    /// <summary>
    /// 按钮点击
    /// </summary>
    private void BtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.daily.selectPage.SelectBtnClick(this);//具体显示由页面管理
    }

    /// <summary>
    /// 运行
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {
        if (isStartFast == true)
        {
            // Elapsed time reaching fastTime ends the run. This branch also catches a duration of
            // 0, so the division below is never by zero.
            if (_time - startFastTime >= fastTime)
            {
                FinishFast();
            }
            else
            {
                // For example, a run started at 10 with duration 40, at time 25, gives 15/40 =
                // 0.375. The text reads "37 %" because it is cut at the decimal point rather than
                // rounded, and the fill is 37.5% of the bar width.
                float _value = (_time - startFastTime) / fastTime;
                if (_value > 1)
                {
                    _value = 1;
                }
                string _str = (_value * 100).ToString();
                int _decimalPoint = _str.IndexOf(".");
                if (_decimalPoint != -1)
                {
                    _str = _str.Substring(0, _decimalPoint);
                }
                timeBarText.text = _str + " %";//进度条进度文字
                timeBarImg.rectTransform.sizeDelta = new Vector2(timeBar.rectTransform.rect.width * _value, timeBarImg.rectTransform.rect.height);//进度条进度
            }
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置日常类型
    /// </summary>
    public void SetDailyType(ConfigDefYKQ.YKQDaily _data)
    {
        dailyType = _data.type;
        // The button image takes its texture's native size, so the button's size follows the icon
        // resource.
        btnImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
        btnImg.SetNativeSize();

        //不同类型图标与文字
        if (dailyType == 1)//精气碣碟
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(18);
        }
        else if (dailyType == 2)//心情之文
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(19);
        }
        else if (dailyType == 3)//钞知财技
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(24);
        }
        else if (dailyType == 4)//修真诚心
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(17);
        }
        else if (dailyType == 7)//飒爽爱妃
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(30);
        }
        else if (dailyType == 8)//美人倾心
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(25);
        }
        else if (dailyType == 6)//魅力魅力
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(20);
        }
        else if (dailyType == 5)//精神爽旺
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(21);
        }
    }

    /// <summary>
    /// 开始快功能
    /// </summary>
    public void StartFast(int _second, int _stroyID)
    {
        isStartFast = true;
        startFastTime = Time.time;
        fastTime = _second;
        fastStroyID = _stroyID;

        btnText.gameObject.SetActive(false);//按钮文字隐藏
        iconImg.gameObject.SetActive(false);//图标隐藏
        timeBar.gameObject.SetActive(true);//进度条显示
        timeBarText.text = "0 %";//进度条进度文字
        // The fill starts at zero width, and the label and icon are hidden while the bar shows.
        timeBarImg.rectTransform.sizeDelta = new Vector2(0, timeBarImg.rectTransform.rect.height);//进度条进度        
    }

    /// <summary>
    /// 结束快功能
    /// </summary>
    public void EndFast()
    {
        isStartFast = false;
        startFastTime = 0;
        fastTime = 0;
        fastStroyID = 0;

        btnText.gameObject.SetActive(true);//按钮文字显示
        iconImg.gameObject.SetActive(true);//图标显示
        timeBar.gameObject.SetActive(false);//进度条隐藏
        timeBarText.text = "0 %";//进度条进度文字
        // The fill is set to the full bar width and the text to "0 %" while the bar itself is
        // hidden.
        timeBarImg.rectTransform.sizeDelta = new Vector2(timeBar.rectTransform.rect.width, timeBarImg.rectTransform.rect.height);//进度条进度  
    }

    /// <summary>
    /// 立即完成快功能
    /// </summary>
    public void FinishFast()
    {
        // Only a running fast sends DailyStroyLineFinish, with guide values 0. EndFast runs either
        // way, so calling this on an idle button only resets it.
        if (isStartFast == true)
        {
            timeBarImg.rectTransform.sizeDelta = new Vector2(timeBar.rectTransform.rect.width, timeBarImg.rectTransform.rect.height);//进度条进度  
            MyGirl.commandMgr.ykq.DailyStroyLineFinish(fastStroyID, null, 0, 0);
        }
        EndFast();
    }

    /// <summary>
    /// 获取当前日常类型
    /// </summary>
    public int GetDailyType()
    {
        return dailyType;
    }
}
