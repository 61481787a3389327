using UnityEngine;

/// <summary>
/// 游开启装备界面
/// </summary>
public class YKQUiEquip : MonoBehaviour
{

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // The equip screen starts hidden; Show is needed to display it.
        Hide();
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
    /// 刷新界面
    /// </summary>
    public void UpdateUi()
    {

    }

}
