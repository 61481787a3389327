/*
 * Builds tutorial overlays for the calendar event screens by cloning live UI elements onto a guide
 * page, placed at the same on-screen spot so they show above the guide's layer. GuideFunction
 * finds a public method whose name equals the key, splits the parameter string on commas and calls
 * that method with the pieces. Each handler adds its clones to the shared guideGameObjList, which
 * GuideFunction then returns. Some clones get their Button disabled so they are only for display;
 * others get a click listener that runs the real action on the original UI, then calls
 * DelGudiePage and NextGuide. Optional parameters name effects created near the clone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 事件相关指引方法
public class YKQUiGuideFunctionEvent : MonoBehaviour
{
    /// <summary>
    /// Replaced with a fresh list on each successful GuideFunction call and returned to its caller.
    /// Handlers only append to it, so it must be set by GuideFunction before any handler runs.
    /// </summary>
    List<GameObject> guideGameObjList;

    /// <summary>
    /// Parent for every clone and effect. It is assigned only when GuideFunction receives a
    /// non-null page.
    /// </summary>
    YKQUiGuidePage guidePage;

    public YKQUiGuideFunctionEvent()
    {

    }

    public void Init()
    {

    }

    /// <summary>
    /// Returns null when the page is null or no public method matches _key. GetMethod(string) sees
    /// only public methods, so the private click handlers cannot be reached by key. Invoke passes
    /// exactly one List&lt;string&gt;, so the target method must take that single parameter. For
    /// example, key "CalendarEventArrangeBtn" with par "a,b" runs that handler with the pieces of
    /// "a,b" and returns its one clone.
    /// </summary>
    public List<GameObject> GuideFunction(string _key,string _par, YKQUiGuidePage _guidePage)
    {
        if (_guidePage != null)
        {
            // Stored before the method lookup, so a call with an unknown key still replaces the
            // page used by later click handlers.
            guidePage = _guidePage;
            System.Reflection.MethodInfo methodInfo = GetType().GetMethod(_key);
            if (methodInfo != null)
            {
                // A new list is made per call so a list returned earlier is never appended to.
                guideGameObjList = new List<GameObject>();
                List<string> parList = MyGirl.utilString.CutString(_par, ',');
                methodInfo.Invoke(this, new object[] { parList});
                return guideGameObjList;
            }
        }
        return null;
    }

    // 日程表添加事件按钮指引
    public void CalendarEventListBtn(List<string> _parList)
    {
        // Parameters are ignored here. If any reference below is null, nothing is cloned and the
        // returned list stays empty.
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        List<GameObject> bgObjList = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.bgObjList;
        GameObject jobObj = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.jobBtn.gameObject;
        GameObject loveObj = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.loveBtn.gameObject;
        GameObject lifeObj = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.lifeBtn.gameObject;
        GameObject btnSelectImgObj = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.btnSelectImg.gameObject;
        if (bgObjList != null && jobObj != null && loveObj != null && lifeObj != null && btnSelectImgObj != null && canvas != null)
        {
            // Order sets sibling order under the guide page: backgrounds first, then the selection
            // image, then the three buttons, so later clones draw on top.
            List<GameObject> tempList = new List<GameObject>();
            tempList.AddRange(bgObjList);
            tempList.Add(btnSelectImgObj);
            tempList.Add(jobObj);
            tempList.Add(loveObj);
            tempList.Add(lifeObj);
            for (int i = 0; i < tempList.Count; i++)
            {
                // Instantiate under a parent keeps the original's local values, so scale is forced
                // back to one on the next line.
                GameObject tempObj = GameObject.Instantiate(tempList[i], guidePage.transform);
                tempObj.transform.localScale = Vector3.one;
                // Projects the original's world position to screen space through the canvas
                // camera, then into the canvas root's local space. The result is used as the
                // clone's localPosition under guidePage, so it lines up only while guidePage
                // shares the canvas root's origin and scale. Z is flattened to 0.
                Vector2 tempWorldPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(tempList[i].transform.position.x, tempList[i].transform.position.y));
                RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), tempWorldPos, canvas.worldCamera, out tempWorldPos);
                tempObj.transform.localPosition = new Vector3(tempWorldPos.x, tempWorldPos.y, 0);
                Button tempBtn = tempObj.GetComponent<Button>();
                if (tempBtn != null)
                {
                    // The clone is display-only, and no listener here advances the guide.
                    tempBtn.enabled = false;
                }
                // A clone copies the original's active state, so an inactive original, such as a
                // hidden selection image, would otherwise stay hidden.
                tempObj.SetActive(true);
                guideGameObjList.Add(tempObj);
            }
        }
    }

    // 日程表事件列表选中指引
    public void CalendarSelectEvent(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        // Only the first list item is highlighted. Effects need at least two parameters; a single
        // effect id is ignored and no effect is created.
        YKQUiEventPageListItem tempItem = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.GetFirstItem();
        if (tempItem != null && canvas != null)
        {
            string effectId1 = null;
            string effectId2 = null;
            if (_parList != null && _parList.Count >= 2)
            {
                effectId1 = _parList[0];
                effectId2 = _parList[1];
            }
            GameObject tempObj = GameObject.Instantiate(tempItem.gameObject, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;
            Vector2 tempWorldPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(tempItem.transform.position.x, tempItem.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), tempWorldPos, canvas.worldCamera, out tempWorldPos);
            tempObj.transform.localPosition = new Vector3(tempWorldPos.x, tempWorldPos.y, 0);
            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                // A click on the clone selects the real first item through
                // CalendarSelectEventClick.
                tempBtn.onClick.AddListener(CalendarSelectEventClick);
            }
            // 创建特效
            Vector3 tempPos = tempObj.transform.localPosition;
            // Moves half a width right and half a height down from the clone's position, which is
            // the centre if the item's pivot is top-left. For example, an item of 400×120 at
            // (-200, 300) gives an effect at (0, 240).
            tempPos.x = tempPos.x + tempItem.rectTransform.rect.width / 2;
            tempPos.y = tempPos.y - tempItem.rectTransform.rect.height / 2;
            if (!string.IsNullOrEmpty(effectId1))
            {
                guidePage.CreateEffect(effectId1, tempPos, guidePage.transform, 0f);
            }
            if (!string.IsNullOrEmpty(effectId2))
            {
                guidePage.CreateEffect(effectId2, tempPos, guidePage.transform, 0f);
            }
            guideGameObjList.Add(tempObj);
        }
    }
    /// <summary>
    /// Looks up the first item again at click time. If none exists, the guide page stays and the
    /// guide does not advance.
    /// </summary>
    void CalendarSelectEventClick()
    {
        YKQUiEventPageListItem tempItem = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.GetFirstItem();
        if (tempItem != null)
        {
            MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.EventItemSelect(tempItem);
            MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
            MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
        }
    }

    // 日程表事件列表编排按钮指引
    public void CalendarEventArrangeBtn(List<string> _parList)
    {
        // Unlike CalendarSelectEvent, one parameter is enough: the first is effect one and the
        // optional second is effect two. Both are placed at the clone's own position, with no
        // offset.
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        GameObject tempGameObj = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.arrangeBtn.gameObject;
        if (tempGameObj != null && canvas != null)
        {
            string effectId1 = null;
            string effectId2 = null;
            if (_parList != null && _parList.Count >= 1)
            {
                effectId1 = _parList[0];
                if (_parList.Count >= 2)
                {
                    effectId2 = _parList[1];
                }
            }
            GameObject tempObj = GameObject.Instantiate(tempGameObj.gameObject, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;
            Vector2 tempWorldPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(tempGameObj.transform.position.x, tempGameObj.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), tempWorldPos, canvas.worldCamera, out tempWorldPos);
            tempObj.transform.localPosition = new Vector3(tempWorldPos.x, tempWorldPos.y, 0);
            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                tempBtn.onClick.AddListener(CalendarEventArrangeBtnClick);
            }
            if (!string.IsNullOrEmpty(effectId1))
            {
                guidePage.CreateEffect(effectId1, tempObj.transform.localPosition, guidePage.transform, 0f);
            }
            if (!string.IsNullOrEmpty(effectId2))
            {
                guidePage.CreateEffect(effectId2, tempObj.transform.localPosition, guidePage.transform, 0f);
            }
            guideGameObjList.Add(tempObj);
        }
    }
    /// <summary>
    /// Runs the real arrange action first, then removes the guide page and moves to the next guide
    /// step.
    /// </summary>
    void CalendarEventArrangeBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.ArrangeBtnClick();
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 日程表事件列表取消按钮指引
    public void CalendarEventCancelBtn(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        // The cancel guide clones the list's leaveBtn.
        GameObject tempGameObj = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.leaveBtn.gameObject;
        if (tempGameObj != null && canvas != null)
        {
            string effectId1 = null;
            string effectId2 = null;
            if (_parList != null && _parList.Count >= 1)
            {
                effectId1 = _parList[0];
                if (_parList.Count >= 2)
                {
                    effectId2 = _parList[1];
                }
            }
            GameObject tempObj = GameObject.Instantiate(tempGameObj.gameObject, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;
            Vector2 tempWorldPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(tempGameObj.transform.position.x, tempGameObj.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), tempWorldPos, canvas.worldCamera, out tempWorldPos);
            tempObj.transform.localPosition = new Vector3(tempWorldPos.x, tempWorldPos.y, 0);
            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                tempBtn.onClick.AddListener(CalendarEventCancelBtnClick);
            }
            if (!string.IsNullOrEmpty(effectId1))
            {
                guidePage.CreateEffect(effectId1, tempObj.transform.localPosition, guidePage.transform, 0f);
            }
            if (!string.IsNullOrEmpty(effectId2))
            {
                guidePage.CreateEffect(effectId2, tempObj.transform.localPosition, guidePage.transform, 0f);
            }
            guideGameObjList.Add(tempObj);
        }
    }
    /// <summary>
    /// Plays the button sound, then calls DayEventBtnSelect on the week view with its currently
    /// selected event button and true, before the guide page is removed and the guide advances.
    /// </summary>
    void CalendarEventCancelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect(MyGirl.sceneMgr.ykq.ui.calendar.week.GetSelectEventBtn(), true);
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 日程表某一项事件指引
    public void CalendarEventDescItem(List<string> _parList)
    {
        // Clones every active description item as a display-only copy. Only the first parameter is
        // used, as one effect id applied to each clone.
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        List<YKQUiEventPageDescItem> tempObjList = MyGirl.sceneMgr.ykq.ui.calendar.eventPage.desc.descItemList;
        if (tempObjList != null && canvas != null)
        {
            string effectId = null;
            if (_parList != null && _parList.Count >= 1)
            {
                effectId = _parList[0];
            }
            for (int i = 0; i < tempObjList.Count; i++)
            {
                // Items hidden via their own activeSelf flag are skipped, so the guide matches
                // what is visible in the list.
                if (tempObjList[i].gameObject.activeSelf)
                {
                    GameObject tempObj = GameObject.Instantiate(tempObjList[i].gameObject, guidePage.transform);
                    tempObj.transform.localScale = Vector3.one;
                    Vector2 tempWorldPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(tempObjList[i].transform.position.x, tempObjList[i].transform.position.y));
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), tempWorldPos, canvas.worldCamera, out tempWorldPos);
                    tempObj.transform.localPosition = new Vector3(tempWorldPos.x, tempWorldPos.y, 0);
                    Button tempBtn = tempObj.GetComponent<Button>();
                    if (tempBtn != null)
                    {
                        tempBtn.enabled = false;
                    }
                    Text[] tempTextArray = tempObj.GetComponentsInChildren<Text>();
                    if (tempTextArray != null)
                    {
                        for (int j = 0; j < tempTextArray.Length; j++)
                        {
                            // Recolours text on the clones only; the originals keep their colours.
                            tempTextArray[j].color = Color.white;
                        }
                    }
                    if (!string.IsNullOrEmpty(effectId))
                    {
                        // GetComponentsInChildren returns the object's own Image first if it has
                        // one, then those of active children depth-first. Index 1 is therefore the
                        // second Image found.
                        Image[] tempImgArray = tempObj.GetComponentsInChildren<Image>();
                        // At least two Images are needed for index 1; otherwise that clone gets no
                        // effect.
                        if(tempImgArray != null && tempImgArray.Length > 1)
                        {
                            // The effect goes under that image's parent, at the image's
                            // localPosition, so both share one coordinate space.
                            guidePage.CreateEffect(effectId, tempImgArray[1].transform.localPosition, tempImgArray[1].transform.parent, 0f);
                        }                        
                    }
                    guideGameObjList.Add(tempObj);
                }
            }
        }
    }
}
