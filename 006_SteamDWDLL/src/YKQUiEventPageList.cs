/*
 * Builds the scrollable list of events that fit the calendar slot currently selected in the week
 * view. The job, life and love tabs each fetch their category from the event data, move the
 * highlight under the tab and rebuild the list. currentBtnType remembers the tab so ShowList and
 * UpdateList can rebuild the same one, and HideList forgets it. Items come from a prefab placed in
 * the scroll content left to right, keeping only events whose day and start-time lists contain the
 * slot's values. Selecting an item sends its ID to the page's description panel.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class YKQUiEventPageList : MonoBehaviour
{
    /// <summary>
    /// NULL means no tab has been chosen yet; ShowList treats it as JOB.
    /// </summary>
    private enum BtnType
    {
        NULL,
        JOB,
        LOVE,
        LIFE
    }

    public List<GameObject> bgObjList;  //bg对象列表
    public ScrollRect scrollRect;          //事件容器
    public Image btnSelectImg;
    public Button jobBtn;
    public Button lifeBtn;
    public Button loveBtn;
    public Button leaveBtn;

    /// <summary>
    /// Original content size and position, read in Init. InitList restores them before each
    /// rebuild, so a longer earlier list does not leave the content wide or scrolled.
    /// </summary>
    private float scrollContentWidth;         //scrollcontent的长宽
    private float scrollContentHeight;
    private Vector3 scrollPos;               //事件容器的原始坐标

    /// <summary>
    /// Live item scripts in layout order. They are owned here and destroyed by Clear.
    /// </summary>
    private List<YKQUiEventPageListItem> itemList = new List<YKQUiEventPageListItem>();             //事件列表
    private YKQUiEventPageListItem selectItem;
    private BtnType currentBtnType = BtnType.NULL;

    public void Init()
    {
        this.scrollContentWidth = this.scrollRect.content.rect.width;
        this.scrollContentHeight = this.scrollRect.content.rect.height;
        this.scrollPos = this.scrollRect.content.transform.localPosition;
        this.btnSelectImg.gameObject.SetActive(false);

        this.jobBtn.onClick.AddListener(this.JobBtnClick);
        this.lifeBtn.onClick.AddListener(this.LifeBtnClick);
        this.loveBtn.onClick.AddListener(this.LoveBtnClick);
        this.leaveBtn.onClick.AddListener(this.LeaveBtnClick);

        this.currentBtnType = BtnType.NULL;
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

    public void ShowList()
    {
        // Reruns the tab handler without the click sound, so opening the page is silent.
        this.Clear();
        if(this.currentBtnType == BtnType.NULL)
        {
            this.JobBtnClick(false);
        }
        else if(this.currentBtnType == BtnType.JOB)
        {
            this.JobBtnClick(false);
        }
        else if (this.currentBtnType == BtnType.LIFE)
        {
            this.LifeBtnClick(false);
        }
        else if (this.currentBtnType == BtnType.LOVE)
        {
            this.LoveBtnClick(false);
        }
    }

    public void HideList()
    {
        // Resetting to NULL makes the next ShowList open on the job tab again.
        this.currentBtnType = BtnType.NULL;
        this.Clear();
    }

    private void Clear()
    {
        for (int i = 0; i < this.itemList.Count; i++)
        {
            // DestroyImmediate removes the old items at once, before InitList puts new ones into
            // the same content.
            Object.DestroyImmediate(this.itemList[i].gameObject);
        }
        this.itemList.Clear();
        this.ClearSelect();
    }

    /// <summary>
    /// Clicking the item that is already selected does nothing. Otherwise the old item is
    /// unselected, the new one is highlighted, its event ID goes to the description with false, and
    /// the guide is checked again.
    /// </summary>
    public void EventItemSelect(YKQUiEventPageListItem _selectItem)
    {
        if(this.selectItem == null)
        {
            this.selectItem = _selectItem;
            this.selectItem.Select();
            MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.SetData(this.selectItem.GetData().ID, false);

            MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        }
        else if(this.selectItem != _selectItem)
        {
            this.selectItem.UnSelect();
            this.selectItem = _selectItem;
            this.selectItem.Select();
            MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.SetData(this.selectItem.GetData().ID, false);

            MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        }
    }

    public void ClearSelect()
    {
        if(this.selectItem != null)
        {
            this.selectItem.UnSelect();
        }
        this.selectItem = null;
    }

    public YKQUiEventPageListItem GetSelectItem()
    {
        return this.selectItem;
    }

    private void LeaveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQUiCalendarEventBtn eventBtn = MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn();
        MyGirl.sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect(eventBtn, true);
    }

    private void JobBtnClick()
    {
        this.JobBtnClick(true);
    }

    /// <summary>
    /// The click path plays the button sound, while ShowList passes false. The highlight keeps its
    /// y position and takes the tab button's x.
    /// </summary>
    private void JobBtnClick(bool _isPlayBtnSound = true)
    {
        if (_isPlayBtnSound)
        {
            MyGirl.sound.PlayBtnSound();
        }

        this.currentBtnType = BtnType.JOB;

        this.btnSelectImg.gameObject.SetActive(true);
        Vector3 pos = this.btnSelectImg.transform.localPosition;
        pos.x = this.jobBtn.transform.localPosition.x;
        this.btnSelectImg.transform.localPosition = pos;
        this.InitJobList();
    }

    private void LifeBtnClick()
    {
        this.LifeBtnClick(true);
    }

    private void LifeBtnClick(bool _isPlayBtnSound = true)
    {
        if(_isPlayBtnSound)
        {
            MyGirl.sound.PlayBtnSound();
        }

        this.currentBtnType = BtnType.LIFE;

        this.btnSelectImg.gameObject.SetActive(true);
        Vector3 pos = this.btnSelectImg.transform.localPosition;
        pos.x = this.lifeBtn.transform.localPosition.x;
        this.btnSelectImg.transform.localPosition = pos;

        this.InitLifeList();
    }

    private void LoveBtnClick()
    {
        this.LoveBtnClick(true);
    }

    private void LoveBtnClick(bool _isPlayBtnSound = true)
    {
        if (_isPlayBtnSound)
        {
            MyGirl.sound.PlayBtnSound();
        }

        this.currentBtnType = BtnType.LOVE;

        this.btnSelectImg.gameObject.SetActive(true);
        Vector3 pos = this.btnSelectImg.transform.localPosition;
        pos.x = this.loveBtn.transform.localPosition.x;
        this.btnSelectImg.transform.localPosition = pos;
        this.InitLoveList();
    }

    /// <summary>
    /// Places items in one row at y -5 and z -1, with x starting at 0 and advancing by each item's
    /// width plus 3. Three items 100 wide sit at x 0, 103 and 206, and totalX ends at 309. The
    /// content is widened to 309 if it was narrower, and its height stays the original.
    /// </summary>
    private void InitList(List<YKQDataEventListData> _dataList)
    {
        this.scrollRect.content.transform.localPosition = this.scrollPos;
        this.scrollRect.content.sizeDelta = new UnityEngine.Vector2(this.scrollContentWidth, this.scrollContentHeight);

        this.Clear();

        GameObject itemPrefab = MyGirl.sceneMgr.ykq.resources.eventListItem;
        YKQUiCalendarEventBtn selectEvent = MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn();
        // If the data list, the prefab or the selected calendar slot is missing, nothing is built
        // and the list stays empty.
        if (_dataList != null && itemPrefab != null && selectEvent != null)
        {
            float beginX = 0;
            float deeltaX = 3;
            float totalX = 0;
            for (int i = 0; i < _dataList.Count; i++)
            {
                //判断是否是可安排事件
                if (!this.IsCanArrangeEvent(selectEvent, _dataList[i]))
                {
                    continue;
                }

                GameObject newObj = GameObject.Instantiate(itemPrefab, this.scrollRect.content.transform);
                newObj.transform.localScale = Vector3.one;
                newObj.transform.localPosition = new Vector3(beginX, -5, -1);

                YKQUiEventPageListItem script = newObj.GetComponent<YKQUiEventPageListItem>();
                script.Init();
                script.SetData(_dataList[i]);
                this.itemList.Add(script);

                // beginX and totalX grow by the same step, so they stay equal; totalX sets the
                // content width.
                beginX += script.rectTransform.rect.width + deeltaX;
                totalX += script.rectTransform.rect.width + deeltaX;

                if(this.scrollRect.content.rect.width < totalX)
                {
                    this.scrollRect.content.sizeDelta = new UnityEngine.Vector2(totalX, this.scrollContentHeight);
                }
            }
        }
    }

    /// <summary>
    /// An event passes when its dayList contains the slot's day and its timeList contains the
    /// slot's startTime. Each loop breaks on a match and returns false only when the last entry
    /// also misses. An empty list runs no loop steps, so it does not reject. Example: with dayList
    /// {1,3}, slot day 3 breaks at i 1, and slot day 2 fails at i 1.
    /// </summary>
    private bool IsCanArrangeEvent(YKQUiCalendarEventBtn _selectEvent, YKQDataEventListData _eventData)
    {
        if(_selectEvent != null && _eventData != null)
        {
            //判断day是否匹配
            for(int i=0;i < _eventData.dayList.Count; i++)
            {
                if(_eventData.dayList[i] == _selectEvent.GetEventData().day)
                {
                    break;
                }
                else
                {
                    if (i == _eventData.dayList.Count-1)
                    {
                        return false;
                    }
                }
            }

            //判断startTime是否匹配
            for (int i = 0; i < _eventData.timeList.Count; i++)
            {
                if (_eventData.timeList[i] == _selectEvent.GetEventData().startTime)
                {
                    break;
                }
                else
                {
                    if (i == _eventData.timeList.Count - 1)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        return false;
    }

    private void InitJobList()
    {
        List<YKQDataEventListData> dataList = MyGirl.sceneMgr.ykq.data.eventList.GetJobEventList();
        this.InitList(dataList);
    }

    private void InitLifeList()
    {
        List<YKQDataEventListData> dataList = MyGirl.sceneMgr.ykq.data.eventList.GetLifeEventList();
        this.InitList(dataList);
    }

    private void InitLoveList()
    {
        List<YKQDataEventListData> dataList = MyGirl.sceneMgr.ykq.data.eventList.GetLoveEventList();
        this.InitList(dataList);
    }

    /// <summary>
    /// Rebuilds like ShowList, but through the parameterless handlers, which play the button sound.
    /// With no tab chosen, the list stays empty after clearing.
    /// </summary>
    public void UpdateList()
    {
        for (int i = 0; i < this.itemList.Count; i++)
        {
            Object.DestroyImmediate(this.itemList[i].gameObject);
        }
        this.itemList.Clear();
        this.ClearSelect();

        if (this.currentBtnType == BtnType.JOB)
        {
            this.JobBtnClick();
        }
        else if (this.currentBtnType == BtnType.LIFE)
        {
            this.LifeBtnClick();
        }
        else if (this.currentBtnType == BtnType.LOVE)
        {
            this.LoveBtnClick();
        }
    }

    /// <summary>
    /// Refreshes only the counts of the existing items, without rebuilding or changing the
    /// selection.
    /// </summary>
    public void UpdateListData()
    {
        for (int i = 0; i < this.itemList.Count; i++)
        {
            this.itemList[i].UpdateData();
        }
    }

    /// <summary>
    /// Returns the leftmost built item, or null when the list is empty.
    /// </summary>
    public YKQUiEventPageListItem GetFirstItem()
    {
        if(this.itemList.Count > 0)
        {
            return this.itemList[0];
        }
        return null;
    }

}
