/*
 * Builds guide-overlay copies of buttons and panels on the home screen. A guide page calls
 * GuideFunction with a method name and a parameter string. Reflection picks the public builder of
 * that name. The builder clones the target from the live scene UI onto the guide page, places the
 * clone over the original, can add up to two effects at it, and stores the clone in the list that
 * is returned. Clicking a cloned button opens the matching screen, removes the guide page, and
 * moves the guide on with either NextGuide or CheckGuide. The builders read the guidePage and
 * guideGameObjList fields, so they only work when invoked through GuideFunction.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 方法提供者 首页
/// </summary>
public class YKQUiGuideFunctionIndex : MonoBehaviour
{
	/// <summary>
	/// Each matched GuideFunction call replaces this with a new list, which the builder fills. The
	/// caller gets this same instance back, and a later call does not touch a list already handed
	/// out.
	/// </summary>
	private List<GameObject> guideGameObjList;
    /// <summary>
    /// Set by GuideFunction. Builders parent their clones and effects under its transform, so it
    /// must be set before any builder runs.
    /// </summary>
    private YKQUiGuidePage guidePage;

    public void Init()
    {
    }

    /// <summary>
    /// Returns null if _guidePage is null or if no public method matches _key. Otherwise it returns
    /// the list the builder filled, which can be empty when the builder's target was missing.
    /// </summary>
    public List<GameObject> GuideFunction(string _key, string _par, YKQUiGuidePage _guidePage)
    {
        if (_guidePage != null)
        {
            guidePage = _guidePage;
            // GetMethod(string) finds public methods only, so the private click handlers can never
            // be chosen by a key. Two public overloads with the same name would make it throw
            // AmbiguousMatchException.
            MethodInfo method = GetType().GetMethod(_key);
            if (method != null)
            {
				guideGameObjList = new List<GameObject>();
				// Every builder takes one List<string>, and this is it: the pieces CutString
				// returns for _par with a comma separator. For example, key "IndexCalendarBtn"
				// with two pieces gives the builder effect0 from piece 0 and effect1 from piece 1.
				List<string> argsList = MyGirl.utilString.CutString(_par, ',');
				object[] objArgs = new object[] { argsList };
                // If a builder throws, Invoke wraps the exception in TargetInvocationException and
                // no list is returned.
                method.Invoke(this, objArgs);

                return guideGameObjList;
            }
        }
        return null;
    }
    /// <summary>
    /// 首页日历
    /// </summary>
    public void IndexCalendarBtn(List<string> _parList)
    {
        // Both the RectTransform and the camera used to map the button's position come from
        // canvasRoot. Every single-button builder below follows the same steps; only the source
        // object and the click handler differ.
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        GameObject go = MyGirl.sceneMgr.ykq.ui.index.menu.calendarBtn.gameObject;

        // If either is missing, nothing is built and the returned list stays empty.
        if (go != null && canvas != null)
        {
            string effect0 = null;
            string effect1 = null;

            // Effects are read only when there are at least two pieces. With a single piece,
            // ["fx"], even effect0 stays null and no effect is made.
            if (_parList != null && _parList.Count >= 2)
            {
                effect0 = _parList[0];
                effect1 = _parList[1];
            }

            // The clone is parented under the guide page. Its local scale is then forced to one,
            // whatever was carried over from the source.
            GameObject tempObj = Object.Instantiate(go, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;

            // The original's world x and y are projected to a screen point through the canvas
            // camera, then mapped back into canvasRoot's local space. The clone only lines up with
            // the original if the guide page's space matches canvasRoot's.
            Vector2 viewPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(go.transform.position.x, go.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), viewPos, canvas.worldCamera, out viewPos);
            tempObj.transform.localPosition = new Vector3(viewPos.x, viewPos.y, 0);

            // The listener added here is what moves the guide on when the player clicks the clone.
            // A clone with no Button gets no handler and cannot advance the guide by being
            // clicked.
            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                tempBtn.onClick.AddListener(IndexCalendarBtnClick);
            }

            // An empty piece is skipped. So "fx," makes one effect, and ",fx" makes one effect
            // from the second piece.
            if (string.IsNullOrEmpty(effect0) == false)
            {
                // Both effects use the clone's local position under the guide page, so they stack
                // on the same spot.
                guidePage.CreateEffect(effect0, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            if (string.IsNullOrEmpty(effect1) == false)
            {
                guidePage.CreateEffect(effect1, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            // Only the clone goes into the list; effects made through CreateEffect are not added.
            guideGameObjList.Add(tempObj);
        }
    }

    /// <summary>
    /// The calendar opens before DelGudiePage removes the page holding this clone. NextGuide then
    /// runs last.
    /// </summary>
    void IndexCalendarBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.calendar.Open();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    /// <summary>
    /// Same as IndexCalendarBtn, except the handler it attaches ends with CheckGuide instead of
    /// NextGuide.
    /// </summary>
    public void IndexCalendarBtn1(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        GameObject go = MyGirl.sceneMgr.ykq.ui.index.menu.calendarBtn.gameObject;

        if (go != null && canvas != null)
        {
            string effect0 = null;
            string effect1 = null;

            if (_parList != null && _parList.Count >= 2)
            {
                effect0 = _parList[0];
                effect1 = _parList[1];
            }

            GameObject tempObj = Object.Instantiate(go, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;

            Vector2 viewPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(go.transform.position.x, go.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), viewPos, canvas.worldCamera, out viewPos);
            tempObj.transform.localPosition = new Vector3(viewPos.x, viewPos.y, 0);

            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                tempBtn.onClick.AddListener(IndexCalendarBtn1Click);
            }

            if (string.IsNullOrEmpty(effect0) == false)
            {
                guidePage.CreateEffect(effect0, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            if (string.IsNullOrEmpty(effect1) == false)
            {
                guidePage.CreateEffect(effect1, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            guideGameObjList.Add(tempObj);
        }
    }

    void IndexCalendarBtn1Click()
    {
        // Same steps as IndexCalendarBtnClick up to removing the guide page. The guide then
        // continues through CheckGuide rather than NextGuide.
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.calendar.Open();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    }

    /// <summary>
    /// 首页情报
    /// </summary>
    public void IndexLoveBtn(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        // Clones the home menu's loveBtn. Its handler opens stroyLine instead of the calendar.
        GameObject go = MyGirl.sceneMgr.ykq.ui.index.menu.loveBtn.gameObject;

        if (go != null && canvas != null)
        {
            string effect0 = null;
            string effect1 = null;

            if (_parList != null && _parList.Count >= 2)
            {
                effect0 = _parList[0];
                effect1 = _parList[1];
            }

            GameObject tempObj = Object.Instantiate(go, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;

            Vector2 viewPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(go.transform.position.x, go.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), viewPos, canvas.worldCamera, out viewPos);
            tempObj.transform.localPosition = new Vector3(viewPos.x, viewPos.y, 0);

            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                tempBtn.onClick.AddListener(IndexLoveBtnClick);
            }

            if (string.IsNullOrEmpty(effect0) == false)
            {
                guidePage.CreateEffect(effect0, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            if (string.IsNullOrEmpty(effect1) == false)
            {
                guidePage.CreateEffect(effect1, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            guideGameObjList.Add(tempObj);
        }
    }

    void IndexLoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        // Shows the stroyLine screen while the home video background is paused.
        MyGirl.sceneMgr.ykq.ui.stroyLine.Show();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    /// <summary>
    /// Love-button variant whose handler, IndexLoveBtnClick1, finishes with CheckGuide.
    /// </summary>
    public void IndexLoveBtn1(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        GameObject go = MyGirl.sceneMgr.ykq.ui.index.menu.loveBtn.gameObject;

        if (go != null && canvas != null)
        {
            string effect0 = null;
            string effect1 = null;

            if (_parList != null && _parList.Count >= 2)
            {
                effect0 = _parList[0];
                effect1 = _parList[1];
            }

            GameObject tempObj = Object.Instantiate(go, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;

            Vector2 viewPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(go.transform.position.x, go.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), viewPos, canvas.worldCamera, out viewPos);
            tempObj.transform.localPosition = new Vector3(viewPos.x, viewPos.y, 0);

            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                tempBtn.onClick.AddListener(IndexLoveBtnClick1);
            }

            if (string.IsNullOrEmpty(effect0) == false)
            {
                guidePage.CreateEffect(effect0, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            if (string.IsNullOrEmpty(effect1) == false)
            {
                guidePage.CreateEffect(effect1, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            guideGameObjList.Add(tempObj);
        }
    }

    void IndexLoveBtnClick1()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.stroyLine.Show();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        // Unlike IndexLoveBtnClick, this hands control to CheckGuide after the page is removed.
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    }

    /// <summary>
    /// 首页任务
    /// </summary>
    public void IndexDailyBtn(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        // Clones the home menu's dailyBtn; its handler shows the daily screen and calls NextGuide.
        GameObject go = MyGirl.sceneMgr.ykq.ui.index.menu.dailyBtn.gameObject;

        if (go != null && canvas != null)
        {
            string effect0 = null;
            string effect1 = null;

            if (_parList != null && _parList.Count >= 2)
            {
                effect0 = _parList[0];
                effect1 = _parList[1];
            }

            GameObject tempObj = Object.Instantiate(go, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;

            Vector2 viewPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(go.transform.position.x, go.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), viewPos, canvas.worldCamera, out viewPos);
            tempObj.transform.localPosition = new Vector3(viewPos.x, viewPos.y, 0);

            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                tempBtn.onClick.AddListener(IndexDailyBtnClick);
            }

            if (string.IsNullOrEmpty(effect0) == false)
            {
                guidePage.CreateEffect(effect0, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            if (string.IsNullOrEmpty(effect1) == false)
            {
                guidePage.CreateEffect(effect1, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            guideGameObjList.Add(tempObj);
        }
    }

    void IndexDailyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        // Opens the daily screen before the guide page is removed.
        MyGirl.sceneMgr.ykq.ui.daily.Show();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    /// <summary>
    /// 首页服装
    /// </summary>
    public void IndexWardrobeBtn(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        // Clones the home menu's wardrobeBtn; its handler shows the wardrobe screen and calls
        // NextGuide.
        GameObject go = MyGirl.sceneMgr.ykq.ui.index.menu.wardrobeBtn.gameObject;

        if (go != null && canvas != null)
        {
            string effect0 = null;
            string effect1 = null;

            if (_parList != null && _parList.Count >= 2)
            {
                effect0 = _parList[0];
                effect1 = _parList[1];
            }

            GameObject tempObj = Object.Instantiate(go, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;

            Vector2 viewPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(go.transform.position.x, go.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), viewPos, canvas.worldCamera, out viewPos);
            tempObj.transform.localPosition = new Vector3(viewPos.x, viewPos.y, 0);

            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                tempBtn.onClick.AddListener(IndexWardrobeBtnClick);
            }

            if (string.IsNullOrEmpty(effect0) == false)
            {
                guidePage.CreateEffect(effect0, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            if (string.IsNullOrEmpty(effect1) == false)
            {
                guidePage.CreateEffect(effect1, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            guideGameObjList.Add(tempObj);
        }
    }

    void IndexWardrobeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        // Opens the wardrobe screen before the guide page is removed.
        MyGirl.sceneMgr.ykq.ui.wardrobe.Show();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
    /// <summary>
    /// 首页背包
    /// </summary>
    public void IndexBagBtn(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        // Clones the home menu's bagBtn; its handler shows the bag screen and calls NextGuide.
        GameObject go = MyGirl.sceneMgr.ykq.ui.index.menu.bagBtn.gameObject;

        if (go != null && canvas != null)
        {
            string effect0 = null;
            string effect1 = null;

            if (_parList != null && _parList.Count >= 2)
            {
                effect0 = _parList[0];
                effect1 = _parList[1];
            }

            GameObject tempObj = Object.Instantiate(go, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;

            Vector2 viewPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(go.transform.position.x, go.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), viewPos, canvas.worldCamera, out viewPos);
            tempObj.transform.localPosition = new Vector3(viewPos.x, viewPos.y, 0);

            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                tempBtn.onClick.AddListener(IndexBagBtnClick);
            }

            if (string.IsNullOrEmpty(effect0) == false)
            {
                guidePage.CreateEffect(effect0, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            if (string.IsNullOrEmpty(effect1) == false)
            {
                guidePage.CreateEffect(effect1, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            guideGameObjList.Add(tempObj);
        }
    }

    void IndexBagBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        // Opens the bag screen before the guide page is removed.
        MyGirl.sceneMgr.ykq.ui.bag.Show();
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    /// <summary>
    /// 首页任务
    /// </summary>
    public void IndexStroyTarget(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        // Clones the tip background in girlInfo rather than a menu button. No click handler is
        // attached, so this step gives no clickable way to advance the guide.
        GameObject go = MyGirl.sceneMgr.ykq.ui.index.girlInfo.tipBg.gameObject;

        if (go != null && canvas != null)
        {
            string effect0 = null;
            // Takes one optional effect name, so a single piece is enough, unlike the two-piece
            // builders.
            if (_parList != null && _parList.Count >= 1)
            {
                effect0 = _parList[0];
            }

            GameObject tempObj = Object.Instantiate(go, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;

            Vector2 viewPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(go.transform.position.x, go.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), viewPos, canvas.worldCamera, out viewPos);
            tempObj.transform.localPosition = new Vector3(viewPos.x, viewPos.y, 0);

            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                // The cloned Button is disabled, so clicks on the highlight do nothing.
                tempBtn.enabled = false;
            }

            if (string.IsNullOrEmpty(effect0) == false)
            {
                guidePage.CreateEffect(effect0, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            guideGameObjList.Add(tempObj);
        }
    }
}
