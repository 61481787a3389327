/*
 * Shows the description panel for one calendar event: its text, either the arrange or the cancel
 * button, and a row of slots listing the event's positive attribute values. Init wires the three
 * buttons, initialises every slot and clears the panel, and SetData then fills the panel from the
 * event config. Arrange and cancel read the selected list item and the week's selected event
 * button. They refuse with a tip when the event may not be changed, and otherwise send the command
 * with that event's day and start time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class YKQUiEventPageDesc : MonoBehaviour
{
    public Text descText;
    public Text subText;
    public Text descItemText = null;
    public Button arrangeBtn = null;
    public Button cancelBtn = null;
    public Button leaveBtn = null;

    /// <summary>
    /// These reusable slots are filled front to back by SetData, and a null list simply skips all
    /// slot work.
    /// </summary>
    public List<YKQUiEventPageDescItem> descItemList = null;

    public void Init()
    {
        arrangeBtn.onClick.AddListener(ArrangeBtnClick);
        cancelBtn.onClick.AddListener(CancelBtnClick);
        leaveBtn.onClick.AddListener(LeaveBtnClick);

        if(descItemList != null)
        {
            for(int i = 0; i < descItemList.Count; i++)
            {
                descItemList[i].Init();
            }
        }

        Clear();
    }

    /// <summary>
    /// This is the only place where descItemText and both action buttons are hidden together, since
    /// SetData switches descItemText on but never off.
    /// </summary>
    public void Clear()
    {
        descText.text = string.Empty;
        subText.text = string.Empty;
        descItemText.gameObject.SetActive(false);
        arrangeBtn.gameObject.SetActive(false);
        cancelBtn.gameObject.SetActive(false);

        if(descItemList != null)
        {
            for(int i = 0; i < descItemList.Count; i++)
            {
                descItemList[i].Hide();
            }
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateUi()
    {

    }

    

    /// <summary>
    /// Needs both a selected list entry and a selected event button, or nothing is sent. Main
    /// events and events whose state is unopened or doing are refused with the Event(1) tip. Any
    /// other event is arranged with the list entry's ID plus the selected event's day and start
    /// time.
    /// </summary>
    public void ArrangeBtnClick()
    {
		MyGirl.sound.PlayBtnSound();
		YKQUiEventPageListItem selectItem = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.GetSelectItem();
        YKQUiCalendarEventBtn selectEvent = MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn();
        
        if (selectItem != null && selectEvent != null)
        {
            ConfigDefYKQ.YKQAffairInfo eventInfo = MyGirl.configMgr.ykq.GetEventInfo(selectEvent.GetEventData().ID);

            if (eventInfo.type == YKQDataEvenDef.TYPE_MAIN || selectEvent.GetEventData().state == YKQEventState.YKQ_EVENT_STATE_UNOPENED || selectEvent.GetEventData().state == YKQEventState.YKQ_EVENT_STATE_DOING)
            {
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Event(1),true);
            }
            else
            {
                MyGirl.commandMgr.ykq.EventArrange(selectItem.GetData().ID, selectEvent.GetEventData().day, selectEvent.GetEventData().startTime);
            }
        }
    }

    /// <summary>
    /// Refuses in the same cases as ArrangeBtnClick, and also when the config's isbg is 1, showing
    /// Event(2). Otherwise it cancels by the selected event's ID, day and start time.
    /// </summary>
    void CancelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        YKQUiCalendarEventBtn selectEvent = MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn();
        if (selectEvent != null)
        {
            ConfigDefYKQ.YKQAffairInfo eventInfo = MyGirl.configMgr.ykq.GetEventInfo(selectEvent.GetEventData().ID);

            if (eventInfo.isbg == 1 || eventInfo.type == YKQDataEvenDef.TYPE_MAIN || selectEvent.GetEventData().state == YKQEventState.YKQ_EVENT_STATE_UNOPENED || selectEvent.GetEventData().state == YKQEventState.YKQ_EVENT_STATE_DOING)
            {
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Event(2), true);
            }
            else
            {
                MyGirl.commandMgr.ykq.EventCancel(selectEvent.GetEventData().ID, selectEvent.GetEventData().day, selectEvent.GetEventData().startTime);
            }
        }
    }

    /// <summary>
    /// Passes the currently selected event button back to DayEventBtnSelect with true.
    /// </summary>
    private void LeaveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect(MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn(), true);
    }
    
    /// <summary>
    /// With no config entry for _eventID, the panel keeps whatever it showed before.
    /// </summary>
    public void SetData(int _eventID, bool _isDayEventBtnSelect)
    {
        ConfigDefYKQ.YKQAffairInfo eventInfo = MyGirl.configMgr.ykq.GetEventInfo(_eventID);
        if(eventInfo != null)
        {
            descText.text = eventInfo.desc;
            
            // True shows only the cancel button, and false shows only the arrange button.
            if(_isDayEventBtnSelect)
            {
                arrangeBtn.gameObject.SetActive(false);
                cancelBtn.gameObject.SetActive(true);
            }
            else
            {
                arrangeBtn.gameObject.SetActive(true);
                cancelBtn.gameObject.SetActive(false);
            }

            if(descItemList != null)
            {
                // All slots are hidden first, so slots used by a previous event don't stay
                // visible.
                for(int i =0; i < descItemList.Count; i++)
                {
                    descItemList[i].Hide();
                }

                // index is the next free slot. Each positive value below takes one slot and
                // advances it, in the fixed order money, power, charm, heart, health, talent,
                // theart, hot, favor. For example, with 2 slots, power 5, heart 2 and favor 1 put
                // power in slot 0 and heart in slot 1, and favor is dropped because index has
                // reached the count. Zero or negative values take no slot.
                int index = 0;

                if(eventInfo.money > 0 && index < descItemList.Count)
                {
                    descItemText.gameObject.SetActive(true);
                    descItemList[index].Money(eventInfo.money);
                    descItemList[index].Show();
                    index++;
                }

                if (eventInfo.power > 0 && index < descItemList.Count)
                {
                    descItemText.gameObject.SetActive(true);
                    descItemList[index].Power(eventInfo.power);
                    descItemList[index].Show();
                    index++;
                }

                if (eventInfo.charm > 0 && index < descItemList.Count)
                {
                    descItemText.gameObject.SetActive(true);
                    descItemList[index].Charm(eventInfo.charm);
                    descItemList[index].Show();
                    index++;
                }

                if (eventInfo.heart > 0 && index < descItemList.Count)
                {
                    descItemText.gameObject.SetActive(true);
                    descItemList[index].Heart(eventInfo.heart);
                    descItemList[index].Show();
                    index++;
                }

                if (eventInfo.health > 0 && index < descItemList.Count)
                {
                    descItemText.gameObject.SetActive(true);
                    descItemList[index].Health(eventInfo.health);
                    descItemList[index].Show();
                    index++;
                }

                if (eventInfo.talent > 0 && index < descItemList.Count)
                {
                    descItemText.gameObject.SetActive(true);
                    descItemList[index].Talent(eventInfo.talent);
                    descItemList[index].Show();
                    index++;
                }

                if (eventInfo.theart > 0 && index < descItemList.Count)
                {
                    descItemText.gameObject.SetActive(true);
                    descItemList[index].GirlHeart(eventInfo.theart);
                    descItemList[index].Show();
                    index++;
                }

                if (eventInfo.hot > 0 && index < descItemList.Count)
                {
                    descItemText.gameObject.SetActive(true);
                    descItemList[index].GirlHot(eventInfo.hot);
                    descItemList[index].Show();
                    index++;
                }

                if (eventInfo.favor > 0 && index < descItemList.Count)
                {
                    descItemText.gameObject.SetActive(true);
                    descItemList[index].Favor(eventInfo.favor);
                    descItemList[index].Show();
                    index++;
                }
            }
        }
    }
}
