/*
 * Shows the panel that follows a story, with reward value slots, item slots and the event title.
 * Open runs Clear, which closes every slot and blanks the title, so a SetData after Open shows
 * only the slots it fills. Init sets the titles, wires the OK button, initialises every slot and
 * closes the panel. OK plays the button sound and closes the panel again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using static ConfigDefYJ;
using TalsaTo;

// 剧情结算部分
public class YJUiStroySettlement : MonoBehaviour
{
    [Header("总计文字")]
    public Text valueTitleText;                                 // 总计
    [Header("奖励文字")]
    public Text equipTitleText;                                 // 奖励
    [Header("剧情文字")]
    public Text stroyNameText;                                  // 剧情名字
    [Header("确定按钮")]
    public Button okBtn;                                        // 确定按钮
    [Header("属性列表")]
    public List<YJUiStroySettlementValue> valueList;            // 属性列表
    [Header("道具列表")]
    public List<YJUiStroySettlementEquip> equipList;            // 道具列表

    // 初始化
    public void Init()
    {
        valueTitleText.text = "总计：";
        equipTitleText.text = "獎勵：";
        okBtn.onClick.AddListener(OkBtnClick);
        if(valueList != null)
        {
            for(int i=0, max = valueList.Count; i< max; ++i)
            {
                valueList[i].Init();
            }
        }
        if (equipList != null)
        {
            for (int i = 0, max = equipList.Count; i < max; ++i)
            {
                equipList[i].Init();
            }
        }
        Close();
    }
    // 确定按钮点击
    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }
    // 清理
    private void Clear()
    {
        stroyNameText.text = string.Empty;
        if(valueList != null)
        {
            for(int i=0, max = valueList.Count; i< max; ++i)
            {
                valueList[i].Close();
            }
        }
        if (equipList != null)
        {
            for (int i = 0, max = equipList.Count; i < max; ++i)
            {
                equipList[i].Close();
            }
        }
    }
    // 打开
    public void Open()
    {
        Clear();
        gameObject.SetActive(true);
        // The guide check runs after the panel has become active.
        MyGirl.sceneMgr.yj.ui.guide.CheckGuide();
    }
    // 关闭
    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_reward">剧情奖励数据</param>
    /// <param name="_equip">装备奖励数据</param>
    /// <param name="_stroyID">剧情ID</param>
    /// <param name="_eventID">事件ID</param>
    public void SetData(Reward _reward, ItemInfo[] _equip, int _stroyID, int _eventID)
    {
        if(_reward != null && valueList != null && valueList.Count > 0)
        {
            // Slots are filled in the order crystal, money, favor, and only for positive values.
            // With crystal 0, money 100 and favor 5, slot 0 shows money and slot 1 shows favor.
            // Rewards beyond the slot count are not shown.
            int pos = 0;
            if(_reward.crystal > 0 && pos < valueList.Count)
            {
                valueList[pos].Open();
                valueList[pos].SetDiamond(_reward.crystal);
                ++pos;
            }
            if (_reward.money > 0 && pos < valueList.Count)
            {
                valueList[pos].Open();
                valueList[pos].SetMoney(_reward.money);
                ++pos;
            }
            if (_reward.favor > 0 && pos < valueList.Count)
            {
                valueList[pos].Open();
                valueList[pos].SetFavor(_reward.favor);
                ++pos;
            }
        }
        if (_equip != null && equipList != null && equipList.Count > 0)
        {
            // Items fill slots from the first one. With three slots and five items, the last two
            // are not shown.
            int pos = 0;
            for (int i=0, imax = _equip.Length; i < imax; ++i)
            {
                if(pos < equipList.Count)
                {
                    equipList[pos].Open();
                    equipList[pos].SetData(_equip[i]);
                    pos++;
                }
            }
        }
        // The event's tile field becomes the story name. With no matching event, the name stays as
        // Clear left it.
        YJEventInfo eventInfo = MyGirl.configMgr.yj.GetEvent(_eventID);
        if(eventInfo != null)
        {
            stroyNameText.text = eventInfo.tile;
        }
    }
}
