/*
 * Shows at most one tip dialog of each kind, a one-button page or an OK/cancel page, built from
 * prefabs on MyGirl.resourcesMgr.lab under its canvas root. Callers store handlers in
 * okBtnClickFun and cancelBtnClickFun, and the pages' buttons call back into OkBtnClick or
 * CancelBtnClick through MyGirl.sceneMgr.tip. Each handler runs its callback and then, when
 * isClear is set, Clear destroys both pages and drops both callbacks. OpenTip does not reset the
 * callbacks, so they may be assigned before or after opening.
 */
using UnityEngine;

public class SceneTip : MonoBehaviour
{
    private SceneTipPage tipPage;
    private SceneTipPage1 tipPage1;

    public BtnFunction okBtnClickFun = null;
    public BtnFunction cancelBtnClickFun = null;
    /// <summary>
    /// When true, OK or cancel tears down the pages after running the callback; every OpenTip and
    /// OpenTip1 call overwrites it with its own argument.
    /// </summary>
    private bool isClear = false;

    public void Init()
    {
        okBtnClickFun = null;
        cancelBtnClickFun = null;

        isClear = true;
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        // Both kinds are destroyed, so Clear closes whichever page is open.
        if(tipPage != null)
        {
            GameObject.DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if(tipPage1 != null)
        {
            GameObject.DestroyImmediate(tipPage1.gameObject);
            tipPage1 = null;
        }

        okBtnClickFun = null;
        cancelBtnClickFun = null;

        isClear = true;
    }

    public void OpenTip(string _tip, bool _isClear = true)
    {
        isClear = _isClear;

        // A second call while the page exists only swaps its text; if the prefab or canvas root is
        // missing, nothing is shown and no error is raised.
        if (tipPage == null)
        {
            if (MyGirl.resourcesMgr.lab.tipObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                GameObject obj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.tipObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                tipPage = obj.GetComponent<SceneTipPage>();
                tipPage.Init();
                tipPage.SetData(_tip);
            }
        }
        else
        {
            tipPage.SetData(_tip);
        }
    }

    public void OpenTip1(string _tip, bool _isClear = true)
    {
        isClear = _isClear;

        if (tipPage1 == null)
        {
            if (MyGirl.resourcesMgr.lab.tipObj1 != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                GameObject obj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.tipObj1, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                tipPage1 = obj.GetComponent<SceneTipPage1>();
                tipPage1.Init();
                tipPage1.SetData(_tip);
            }
        }
        else
        {
            tipPage1.SetData(_tip);
        }
    }

    public void OkBtnClick()
    {
        if (okBtnClickFun != null)
        {
            // The callback runs before Clear, so it still finds the page and both callbacks in
            // place.
            okBtnClickFun();
        }

        if(isClear)
        {
            Clear();
        }
    }

    public void CancelBtnClick()
    {
        if (cancelBtnClickFun != null)
        {
            cancelBtnClickFun();
        }

        if(isClear)
        {
            Clear();
        }
    }

    public void SetIsClear(bool _isClear)
    {
        isClear = _isClear;
    }

    public delegate void BtnFunction();
}
