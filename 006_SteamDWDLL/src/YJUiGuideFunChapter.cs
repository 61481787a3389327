/*
 * Builds the clickable guide highlights for the chapter screens. Fun looks up a public step method
 * by name through reflection, hands it the parameter list cut from the comma string, and returns
 * the clones that step placed on the guide page. Each step clones one live control onto the guide
 * page at that control's screen spot, adds up to two effects there, and, for most steps, wires a
 * click handler that does the real action and then calls NextGuide. The nodeID field carries the
 * node found by FirstNode to the later node-info and enter clicks, so FirstNode has to run before
 * them.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;
using UnityEngine.UI;

public class YJUiGuideFunChapter : MonoBehaviour
{
    /// <summary>
    /// Filled by the step method that Fun invokes; Fun replaces it with a new list on each
    /// successful call, so the returned list holds only that step's clones.
    /// </summary>
    List<GameObject> guideGameObjList = null;
    /// <summary>
    /// Guide page from the latest Fun call; clones are parented to it and effects are created on
    /// it.
    /// </summary>
    YJUiGuidePage guidePage = null;
    /// <summary>
    /// Node ID of the first non-null map node, stored by FirstNode and read by FirstNodeClick and
    /// NodeEnterBtnClick; it stays 0 when FirstNode finds no node.
    /// </summary>
    private int nodeID = 0;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
    }
    /// <summary>
    /// fun的总调用
    /// </summary>
    /// <param name="_key">Key.</param>
    /// <param name="_par">parameter.</param>
    /// <param name="_guidePage">引导页面</param>
    public List<GameObject> Fun(string _key, string _par, YJUiGuidePage _guidePage)
    {
        if (_guidePage != null)
        {
            guidePage = _guidePage;
            // GetMethod with only a name finds public methods alone, so a key can reach the public
            // step methods but not the private click handlers, including the parameterless
            // SelectChapterOkBtn overload.
            MethodInfo methodInfo = this.GetType().GetMethod(_key);
            if (methodInfo != null)
            {
                // A fresh list is made before the invoke because every step appends to
                // guideGameObjList; a step that finds nothing returns an empty list here, not
                // null.
                guideGameObjList = new List<GameObject>();
                List<string> parList = MyGirl.utilString.CutString(_par, ',');
                object[] parameters = new object[] { parList };
                methodInfo.Invoke(this, parameters);
                return guideGameObjList;
            }
        }
        // Null means the guide page was null or no public method matches the key.
        return null;
    }
    /// <summary>
    /// 光环
    /// </summary>
    /// <param name="_parList"></param>
    public void BackBtn(List<string> _parList)
    {
        string effectStrBtn = null;
        string effectStrHead = null;
        // Entry 0 is the button effect and entry 1 the head effect; with fewer than two entries
        // both stay null and no effect is made.
        if (_parList != null && _parList.Count >= 2)
        {
            effectStrBtn = _parList[0];
            effectStrHead = _parList[1];
        }

        GameObject guideObj = this.CreateObj(MyGirl.sceneMgr.yj.ui.chapter.index.backBtn.gameObject);
        Button button = guideObj.GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(this.BackBtnClick);
        }
        if (!string.IsNullOrEmpty(effectStrBtn))
        {
            // Both effects take the clone's local position under the guide page, so they appear at
            // the clone's spot.
            guidePage.CreateEffect(effectStrBtn, guideObj.transform.localPosition, guidePage.transform, 0f);
        }
        if (!string.IsNullOrEmpty(effectStrHead))
        {
            guidePage.CreateEffect(effectStrHead, guideObj.transform.localPosition, guidePage.transform, 0f);
        }
        guideGameObjList.Add(guideObj);
    }
    /// <summary>
    /// Performs the real back action: open the index page, close the chapter page, then advance the
    /// guide.
    /// </summary>
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.CHAPTER);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }
    /// <summary>
    /// 光环
    /// </summary>
    /// <param name="_parList"></param>
    public void FirstNode(List<string> _parList)
    {
        string effectStrBtn = null;
        string effectStrHead = null;
        if (_parList != null && _parList.Count >= 2)
        {
            effectStrBtn = _parList[0];
            effectStrHead = _parList[1];
        }

        // Reset first, so an empty or all-null node list leaves 0 for the later clicks.
        nodeID = 0;
        if (MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList != null && MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList.Count>0)
        {
            // Only the first non-null node is highlighted and the break ends the loop; for a list
            // [null, A, B], A is cloned and A's ID is stored.
            for (int i = 0; i < MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList.Count; i++)
            {
                if (MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList[i] != null)
                {
                    nodeID = MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList[i].GetNodeID();
                    GameObject guideObj = this.CreateObj(MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList[i].gameObject);
                    Button button = guideObj.GetComponent<Button>();
                    if (button != null)
                    {
                        button.onClick.AddListener(this.FirstNodeClick);
                    }
                    if (!string.IsNullOrEmpty(effectStrBtn))
                    {
                        guidePage.CreateEffect(effectStrBtn, guideObj.transform.localPosition, guidePage.transform, 0f);
                    }
                    if (!string.IsNullOrEmpty(effectStrHead))
                    {
                        guidePage.CreateEffect(effectStrHead, guideObj.transform.localPosition, guidePage.transform, 0f);
                    }
                    guideGameObjList.Add(guideObj);
                    break;
                }
            }
        }
    }
    private void FirstNodeClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Opens node info and feeds it the node ID stored by FirstNode.
        MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.Open();
        MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.SetData(nodeID);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// 开始标记
    /// </summary>
    /// <param name="_parList"></param>
    public void NodeEnterBtn(List<string> _parList)
    {
        string effectStrBtn = null;
        string effectStrHead = null;
        if (_parList != null && _parList.Count >= 2)
        {
            effectStrBtn = _parList[0];
            effectStrHead = _parList[1];
        }

        GameObject guideObj = this.CreateObj(MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.enterBtn.gameObject);
        Button button = guideObj.GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(this.NodeEnterBtnClick);
        }
        if (!string.IsNullOrEmpty(effectStrBtn))
        {
            guidePage.CreateEffect(effectStrBtn, guideObj.transform.localPosition, guidePage.transform, 0f);
        }
        if (!string.IsNullOrEmpty(effectStrHead))
        {
            guidePage.CreateEffect(effectStrHead, guideObj.transform.localPosition, guidePage.transform, 0f);
        }
        guideGameObjList.Add(guideObj);
    }
    private void NodeEnterBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // The select page gets the same stored nodeID; node info is closed only after the select
        // page has its data.
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.Open();
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.SetData(nodeID);
        MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.Close();
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }
    public void AddBtn(List<string> _parList)
    {
        string effectStrBtn = null;
        string effectStrHead = null;
        if (_parList != null && _parList.Count >= 2)
        {
            effectStrBtn = _parList[0];
            effectStrHead = _parList[1];
        }

        // As in FirstNode, only the first non-null add slot is cloned.
        if (MyGirl.sceneMgr.yj.ui.chapter.selectPage.addBtnList != null && MyGirl.sceneMgr.yj.ui.chapter.selectPage.addBtnList.Count > 0)
        {
            for (int i = 0; i < MyGirl.sceneMgr.yj.ui.chapter.selectPage.addBtnList.Count; i++)
            {
                if (MyGirl.sceneMgr.yj.ui.chapter.selectPage.addBtnList[i] != null)
                {
                    GameObject guideObj = this.CreateObj(MyGirl.sceneMgr.yj.ui.chapter.selectPage.addBtnList[i].gameObject);
                    Button button = guideObj.GetComponent<Button>();
                    if (button != null)
                    {
                        button.onClick.AddListener(this.AddBtnClick);
                    }
                    if (!string.IsNullOrEmpty(effectStrBtn))
                    {
                        guidePage.CreateEffect(effectStrBtn, guideObj.transform.localPosition, guidePage.transform, 0f);
                    }
                    if (!string.IsNullOrEmpty(effectStrHead))
                    {
                        guidePage.CreateEffect(effectStrHead, guideObj.transform.localPosition, guidePage.transform, 0f);
                    }
                    guideGameObjList.Add(guideObj);
                    break;
                }
            }
        }
    }
    private void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.chapter.selectCharacter.Open();
        // The select page is hidden with SetActive(false) rather than Close; SelectChapterOkBtn
        // reads this active flag, and while it is false that step closes the guide page instead of
        // highlighting.
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.gameObject.SetActive(false);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }
    public void SelectChapterOkBtn(List<string> _parList)
    {
        // When the select page is inactive, nothing is added and the guide page closes, so Fun
        // returns an empty list.
        if (MyGirl.sceneMgr.yj.ui.chapter.selectPage.gameObject.activeSelf)
        {
            string effectStrBtn = null;
            string effectStrHead = null;
            if (_parList != null && _parList.Count >= 2)
            {
                effectStrBtn = _parList[0];
                effectStrHead = _parList[1];
            }
            GameObject guideObj = this.CreateObj(MyGirl.sceneMgr.yj.ui.chapter.selectPage.okBtn.gameObject);
            Button button = guideObj.GetComponent<Button>();
            if (button != null)
            {
                // The listener is the private parameterless overload of the same name, which runs
                // the page's own OK handler and then advances the guide.
                button.onClick.AddListener(this.SelectChapterOkBtn);
            }
            if (!string.IsNullOrEmpty(effectStrBtn))
            {
                guidePage.CreateEffect(effectStrBtn, guideObj.transform.localPosition, guidePage.transform, 0f);
            }
            if (!string.IsNullOrEmpty(effectStrHead))
            {
                guidePage.CreateEffect(effectStrHead, guideObj.transform.localPosition, guidePage.transform, 0f);
            }
            guideGameObjList.Add(guideObj);
        }
        else
        {
            guidePage.Close();
        }
    }
    private void SelectChapterOkBtn()
    {
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.OkBtnClick();
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }
    public void FinishCharacterExp(List<string> _parList)
    {
        // Same active check as SelectChapterOkBtn, applied to the finish page.
        if (MyGirl.sceneMgr.yj.ui.chapter.finish.gameObject.activeSelf)
        {
            string effectStrHead = null;
            // Only one entry is read here, the head effect; this step adds no button effect and no
            // click listener.
            if (_parList != null && _parList.Count >= 1)
            {
                effectStrHead = _parList[0];
            }

            if (MyGirl.sceneMgr.yj.ui.chapter.finish.characterIconList != null && MyGirl.sceneMgr.yj.ui.chapter.finish.characterIconList.Count > 0)
            {
                // Only the first non-null character icon is cloned.
                for (int i = 0; i < MyGirl.sceneMgr.yj.ui.chapter.finish.characterIconList.Count; i++)
                {
                    if (MyGirl.sceneMgr.yj.ui.chapter.finish.characterIconList[i] != null)
                    {
                        GameObject guideObj = this.CreateObj(MyGirl.sceneMgr.yj.ui.chapter.finish.characterIconList[i].gameObject);
                        if (!string.IsNullOrEmpty(effectStrHead))
                        {
                            guidePage.CreateEffect(effectStrHead, guideObj.transform.localPosition, guidePage.transform, 0f);
                        }
                        guideGameObjList.Add(guideObj);
                        break;
                    }
                }
            }
        }
        else
        {
            guidePage.Close();
        }
    }
    public void FinishCloseBtn(List<string> _parList)
    {
        string effectStrBtn = null;
        string effectStrHead = null;
        if (_parList != null && _parList.Count >= 2)
        {
            effectStrBtn = _parList[0];
            effectStrHead = _parList[1];
        }
        GameObject guideObj = this.CreateObj(MyGirl.sceneMgr.yj.ui.chapter.finish.closeBtn.gameObject);
        Button button = guideObj.GetComponent<Button>();
        if (button != null)
        {
            button.onClick.AddListener(this.FinishCloseBtnClick);
        }
        if (!string.IsNullOrEmpty(effectStrBtn))
        {
            guidePage.CreateEffect(effectStrBtn, guideObj.transform.localPosition, guidePage.transform, 0f);
        }
        if (!string.IsNullOrEmpty(effectStrHead))
        {
            guidePage.CreateEffect(effectStrHead, guideObj.transform.localPosition, guidePage.transform, 0f);
        }
        guideGameObjList.Add(guideObj);
    }
    private void FinishCloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Closes both the select page and the finish page before advancing the guide.
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.Close();
        MyGirl.sceneMgr.yj.ui.chapter.finish.Close();
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// 生成标记
    /// </summary>
    /// <param name="_obj"></param>
    /// <returns></returns>
    private GameObject CreateObj(GameObject _obj)
    {
        GameObject goAdd = null;

        // The root canvas camera is needed for both conversions below; if the root has no Canvas,
        // no clone is made and null is returned.
        Canvas maskRoot = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        if (maskRoot != null)
        {
            // The clone is parented to the guide page and its scale is reset to one regardless of
            // that parent.
            goAdd = GameObject.Instantiate<GameObject>(_obj, guidePage.transform);
            goAdd.transform.localScale = Vector3.one;

            // maskRoot是Canvas
            Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(maskRoot.worldCamera, new Vector2(_obj.transform.position.x, _obj.transform.position.y));
            // The original's world x and y go to a screen point through the canvas camera and then
            // to a local point in the root canvas rectangle; that point, with z set to 0, becomes
            // the clone's local position.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), screenPos, maskRoot.worldCamera, out screenPos);
            goAdd.transform.localPosition = new Vector3(screenPos.x, screenPos.y, 0f);
        }
        return goAdd;
    }
}
