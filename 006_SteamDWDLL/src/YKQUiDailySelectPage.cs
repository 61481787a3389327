/*
 * Provides the page of daily-type buttons and holds the current selection. Init resets and hides
 * every button, then shows and fills one per config entry. SelectBtnClick records the chosen type
 * and moves the highlight, and fast-run calls and the per-frame Run are routed to the buttons by
 * daily type.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 游开启-日常界面-选择页
/// </summary>
public class YKQUiDailySelectPage : MonoBehaviour
{
    public List<YKQUiDailySelectBtn> btnList;//按钮列表

    /// <summary>
    /// Stays 0 until a button is selected. YKQUiDaily sends this type when the start button is
    /// clicked.
    /// </summary>
    private int dailyType;//当前选择的日常故事线类型

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        dailyType = 0;
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].Init();
                btnList[i].Hide();
            }
        }
        // Runs after every button is reset and hidden, so only buttons given a config entry become
        // visible.
        CreateBtnList();//创建按钮
    }

    /// <summary>
    /// 创建按钮
    /// </summary>
    private void CreateBtnList()
    {
        List<ConfigDefYKQ.YKQDaily> _dailyDataList = MyGirl.configMgr.ykq.GetDailyList();
        if (btnList != null && _dailyDataList != null && _dailyDataList.Count > 0)
        {
            int _btnIndex = 0;
            for (int i = 0; i < _dailyDataList.Count; i++)
            {
                // Buttons are filled in config order. With 6 entries and 8 buttons the last 2 stay
                // hidden; with 10 entries and 8 buttons, entries 9 and 10 get no button.
                if (_btnIndex < btnList.Count)
                {
                    btnList[_btnIndex].Show();
                    btnList[_btnIndex].SetDailyType(_dailyDataList[i]);
                    _btnIndex++;
                }
            }
        }
    }

    /// <summary>
    /// 运行
    /// </summary>
    public void Run(float _time)
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].Run(_time);
            }
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        // Selects the first button only when it is active, which means config gave it an entry.
        if (btnList != null && btnList[0].gameObject.activeSelf)
        {
            SelectBtnClick(btnList[0]);
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="_dailyType"></param>
    public void Show(int _dailyType)
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                // Selects the first active button of that type. If none matches, the earlier
                // selection is kept.
                if (btnList[i].GetDailyType() == _dailyType && btnList[i].gameObject.activeSelf)
                {
                    SelectBtnClick(btnList[i]);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 选择按钮点击
    /// </summary>
    /// <param name="_btn"></param>
    public void SelectBtnClick(YKQUiDailySelectBtn _btn)
    {
        if (_btn != null)
        {
            dailyType = _btn.GetDailyType();
            if (btnList != null)
            {
                for (int i = 0; i < btnList.Count; i++)
                {
                    // Only the clicked button shows its frame, and all others are cleared, so the
                    // highlight follows the latest click.
                    if (btnList[i] == _btn)
                    {
                        btnList[i].selectImg.gameObject.SetActive(true);
                    }
                    else
                    {
                        btnList[i].selectImg.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 开始快功能
    /// </summary>
    /// <param name="_dailyType"></param>
    /// <param name="_second"></param>
    /// <param name="_stroyID"></param>
    public void StartFast(int _dailyType, int _second, int _stroyID)
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                // Only the first button with that type starts its bar.
                if (btnList[i].GetDailyType() == _dailyType)
                {
                    btnList[i].StartFast(_second, _stroyID);
                    break;
                }
            }
        }

    }

    /// <summary>
    /// 结束快功能
    /// </summary>
    public void EndFast()
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].EndFast();
            }
        }
    }

    /// <summary>
    /// 立即完成快功能
    /// </summary>
    public void FinishFastImmediately()
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                // Each button decides for itself: only those with a run in progress send the
                // finish command, and all are reset.
                btnList[i].FinishFast();
            }
        }
    }

    /// <summary>
    /// 获取日常选择
    /// </summary>
    public YKQUiDailySelectBtn GetSelectBtn(int _dailyType)
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                if (btnList[i].GetDailyType() == _dailyType)
                {
                    return btnList[i];
                }
            }
        }
        // Returns null when no button has that type.
        return null;
    }

    /// <summary>
    /// 获取当前选择的日常故事线类型
    /// </summary>
    public int GetDailyType()
    {
        return dailyType;
    }

}
