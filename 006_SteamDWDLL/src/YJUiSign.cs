/*
 * Drives the weekly sign-in panel, showing one week of YJSign config entries at a time through a
 * fixed list of YJUiSignItem slots. currentWeek is 0-based and is shared by the arrow buttons,
 * Open and UpdateUi. Open finds the week that holds the player's signed day count, may move ahead
 * one week, then redraws. The arrows only move to a week whose config list is non-empty, and Close
 * resets the week to 0.
 */
using static ConfigDefYJ;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiSign : MonoBehaviour
{
    public Button closeBtn;  //关闭按钮
    public Button leftBtn; //上周按钮
    public Button rightBtn;    //下周按钮
    public Text weekText;   //星期文本

    public List<YJUiSignItem> itemList;  //道具列表

    /// <summary>
    /// Index passed to GetSignList; the label shows this value plus one.
    /// </summary>
    private int currentWeek;    //当前周
    private const int WEEK_DAY = 7;     //一周7天

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        leftBtn.onClick.AddListener(LeftBtnClick);
        rightBtn.onClick.AddListener(RightBtnClick);

        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].Init();
            }
        }

        Close();
    }
    /// <summary>
    /// 关闭按钮
    /// </summary>
    private void CloseBtnClick()
    {
        Close();
    }
    /// <summary>
    /// 左按钮
    /// </summary>
    private void LeftBtnClick()
    {
        // The left arrow stops at week 0; the right arrow has no fixed limit and stops only at the
        // first week with no config entries.
        if (currentWeek - 1 >= 0)
        {
            List<YJSign> signList = MyGirl.configMgr.yj.GetSignList(currentWeek - 1);
            if (signList != null && signList.Count > 0)
            {
                currentWeek -= 1;
                UpdateUi();
            }
        }
    }
    /// <summary>
    /// 右按钮
    /// </summary>
    private void RightBtnClick()
    {
        List<YJSign> signList = MyGirl.configMgr.yj.GetSignList(currentWeek + 1);
        if (signList != null && signList.Count > 0)
        {
            currentWeek += 1;
            UpdateUi();
        }
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    public void Clear()
    {
        currentWeek = 0;
    }
    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        //数据初始化
        Clear();

        //设置周（比如，当前为第6周，强制设置当前周为1）
        currentWeek = 0;
        int dayAdd = MyGirl.sceneMgr.yj.data.sign.GetDay(); //签到数据
        int signType = MyGirl.sceneMgr.yj.data.sign.GetSignType();  //可签到状态
        int weekEndDay = WEEK_DAY;    //测试天数，1-7
        // Finds the 0-based week that holds the signed day count; e.g. dayAdd 15 stops at
        // weekEndDay 21, week 2. Zero or less stays week 0.
        while (true)
        {
            if (dayAdd <= weekEndDay)
            {
                break;
            }

            currentWeek += 1;
            weekEndDay += WEEK_DAY;
        }
        // At an exact week boundary with sign-in still available, the next week is shown if it
        // exists. For example, dayAdd 14 ends the loop at week 1, and this step moves to week 2,
        // which holds day 15.
        if (dayAdd % WEEK_DAY == 0 && dayAdd > 0 && signType == YJDataSignDef.TYPE_NOT_SIGN)
        {
            List<YJSign> signList = MyGirl.configMgr.yj.GetSignList(currentWeek + 1);
            if (signList != null && signList.Count > 0)
            {
                currentWeek += 1;   //显示下一周
            }
        }

        //ui显示
        UpdateUi();

        gameObject.SetActive(true);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// ui显示
    /// </summary>
    public void UpdateUi()
    {
        if (itemList != null)
        {
            weekText.text = "第" + (currentWeek + 1).ToString() + "周";

            //设置显示
            List<YJSign> configList = MyGirl.configMgr.yj.GetSignList(currentWeek);
            // Nothing is redrawn when the week has no config list.
            if (configList != null && itemList != null)
            {
                for (int i = 0; i < itemList.Count; i++)
                {
                    // Slots beyond the config count are hidden, and entries beyond the slot count
                    // are not shown. Open comes before SetData because Open clears the slot.
                    if (i < configList.Count)
                    {
                        itemList[i].Open();
                        itemList[i].SetData(configList[i]);
                    }
                    else
                    {
                        itemList[i].Close();
                    }
                }
            }
        }
    }
}
