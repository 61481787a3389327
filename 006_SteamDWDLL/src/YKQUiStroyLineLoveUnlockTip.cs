/*
 * Popup that shows an unlock hint text and offers two buttons: one closes it, the other leaves the
 * story-line screen for the daily view. Init must run before the buttons respond, since it wires
 * both listeners. SetData only replaces the text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 情报石序-界面段落-解锁段落提示窗口
/// </summary>
public class YKQUiStroyLineLoveUnlockTip : MonoBehaviour
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public Button closeBtn;
    /// <summary>
    /// 去完成按钮
    /// </summary>
    public Button dailyBtn;
    /// <summary>
    /// 提示文本
    /// </summary>
    public Text tipText;

    public void Init()
    {
        tipText.text = string.Empty;
        // Each Init call adds another listener, so calling it twice would run each handler twice
        // per click.
        closeBtn.onClick.AddListener(CloseBtnClick);
        dailyBtn.onClick.AddListener(DailyBtnClick);
    }
    /// <summary>
    /// 关闭按钮点击
    /// </summary>
    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Hide();
    }
    /// <summary>
    /// 去完成按钮点击
    /// </summary>
    private void DailyBtnClick()
    {
        // Captured before BackBtnClick runs. A non-zero type opens the daily view on that type,
        // and zero opens its default page.
        int needType = MyGirl.sceneMgr.ykq.ui.stroyLine.unlockTip.GetNeedType();

        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.stroyLine.BackBtnClick();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();

        if (needType != 0)
        {
            MyGirl.sceneMgr.ykq.ui.daily.Show(needType);
        }
        else
        {
            MyGirl.sceneMgr.ykq.ui.daily.Show();
        }

        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    /// <summary>
    /// 开启
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(string _tip)
    {
        tipText.text = _tip;
    }
}
