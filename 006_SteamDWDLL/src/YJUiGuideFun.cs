/*
 * Routes guide callbacks to per-page helper components, which Init adds to this game object,
 * initialises and gives the shared guide page. One RunFun overload picks the helper by page type
 * and returns the list of objects it yields. The other evaluates a named check through the check
 * helper and returns its bool, as YJUiGuide does for nextbackcheck steps. Before Init the helpers
 * are null, so the two overloads return null and false.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJUiGuideFun : MonoBehaviour
{
    private YJUiGuidePage page;

    YJUiGuideFunIndex index;
    YJUiGuideFunStroyLine stroyLine;
    YJUiGuideFunSettlement settlemenet;
    YJUiGuideFunLuckDraw luckDraw;
    YJUiGuideFunCompany company;
    YJUiGuideFunChapter chapter;
    YJUiGuideFunCheck check;

    public void Init(YJUiGuidePage _page)
    {
        page = _page;

        index = gameObject.AddComponent<YJUiGuideFunIndex>();
        index.Init();
        stroyLine = gameObject.AddComponent<YJUiGuideFunStroyLine>();
        stroyLine.Init();
        settlemenet = gameObject.AddComponent<YJUiGuideFunSettlement>();
        settlemenet.Init();
        luckDraw = gameObject.AddComponent<YJUiGuideFunLuckDraw>();
        luckDraw.Init();
        company = gameObject.AddComponent<YJUiGuideFunCompany>();
        company.Init();
        chapter = gameObject.AddComponent<YJUiGuideFunChapter>();
        chapter.Init();
        check = gameObject.AddComponent<YJUiGuideFunCheck>();
        check.Init();
    }

    /// <summary>
    /// Only the helper that matches _pageType is called, and a page type outside the six listed
    /// returns null.
    /// </summary>
    public List<GameObject> RunFun(int _pageType, string _key, string _par)
    {
        if (_pageType == (int)YJUiIndex.TYPE.INDEX && index != null)
        {
            return index.Fun(_key, _par, page);
        }
        else if (_pageType == (int)YJUiIndex.TYPE.STORY_LINE && stroyLine != null)
        {
            return stroyLine.Fun(_key, _par, page);
        }
        else if (_pageType == (int)YJUiIndex.TYPE.STORY_SETTLEMENT && settlemenet != null)
        {
            return settlemenet.Fun(_key, _par, page);
        }
        else if (_pageType == (int)YJUiIndex.TYPE.LUCK_DRAW && luckDraw != null)
        {
            return luckDraw.Fun(_key, _par, page);
        }
        else if (_pageType == (int)YJUiIndex.TYPE.COMPANY && company != null)
        {
            return company.Fun(_key, _par, page);
        }
        else if (_pageType == (int)YJUiIndex.TYPE.CHAPTER && chapter != null)
        {
            return chapter.Fun(_key, _par, page);
        }

        return null;
    }

    /// <summary>
    /// In YJUiGuide a false result moves back one guide ID, and true moves forward one.
    /// </summary>
    public bool RunFun(string _key, string _par)
    {
        if (check != null)
        {
            return check.Fun(_key, _par);
        }

        return false;
    }
}
