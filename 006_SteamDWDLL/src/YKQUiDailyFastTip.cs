/*
 * Shows a popup offering to unlock the daily fast feature. Show loads the icon named by the base
 * config's dailyUnlockIcon, clearing it when the config or the name is missing. Buying sends
 * UnlockDailyFast and closes the popup at once without waiting for the reply.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游开启-日常界面-买快提示
/// </summary>
public class YKQUiDailyFastTip : MonoBehaviour
{
    public Button closeBtn;
    public Button buyBtn;
    public RawImage icon;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);

        Hide();
    }

    /// <summary>
    /// 关闭按钮点击
    /// </summary>
    private void CloseBtnClick()
    {
        Hide();
    }

    /// <summary>
    /// 购买按钮点击
    /// </summary>
    private void BuyBtnClick()
    {
        MyGirl.commandMgr.ykq.UnlockDailyFast();
        Hide();
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);

        ConfigDefYKQ.YKQBase _ykqBase = MyGirl.configMgr.ykq.GetYKQBase();
        // An empty icon name counts as missing, so no resource load is attempted.
        if (_ykqBase != null && !string.IsNullOrEmpty(_ykqBase.dailyUnlockIcon))
        {
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_ykqBase.dailyUnlockIcon);
        }
        else
        {
            icon.texture = null;
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

}
