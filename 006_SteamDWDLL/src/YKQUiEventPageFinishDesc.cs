/*
 * Shows the title and finish text of a finished event, looked up by ID in the YKQ config, together
 * with a leave button.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEventPageFinishDesc : MonoBehaviour
{
    public Text titleText;
    public Text descText;
    public Button leaveBtn;

    public void Init()
    {
        this.titleText.text = string.Empty;
        this.descText.text = string.Empty;

        this.leaveBtn.onClick.AddListener(this.LeaveBtnClick);
    }

    /// <summary>
    /// Reselects the calendar week's currently selected event button with the flag true, the same
    /// as the list panel's leave button.
    /// </summary>
    private void LeaveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQUiCalendarEventBtn eventBtn = MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn();
        MyGirl.sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect(eventBtn, true);
    }

    public void UpdateUi()
    {

    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void SetData(int _eventID)
    {
        // Cleared first, so an unknown ID leaves both texts empty instead of showing the previous
        // event.
        this.titleText.text = string.Empty;
        this.descText.text = string.Empty;

        ConfigDefYKQ.YKQAffairInfo info = MyGirl.configMgr.ykq.GetEventInfo(_eventID);
        if(info != null)
        {
            this.titleText.text = info.tile;
            this.descText.text = info.finishdesc;
        }
    }
}
