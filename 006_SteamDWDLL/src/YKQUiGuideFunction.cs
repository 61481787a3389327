/*
 * Routes a guide step's target lookup to the handler for the page the step belongs to. Init adds
 * one handler component per page type to this GameObject and initialises each one. GuideFunction
 * then forwards the key, the parameter string and the overlay page to the handler for the given
 * page type, and returns whatever list of objects that handler builds. Init must run first; before
 * it, every field is null and each call returns null. The key and parameter string pass through
 * unchanged, so each handler defines what they mean.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class YKQUiGuideFunction : MonoBehaviour
{
    /// <summary>
    /// One handler per page type. Each is a component on this GameObject, which is the one
    /// YKQUiGuide adds this class to.
    /// </summary>
    private YKQUiGuideFunctionIndex                 funIndex;
    private YKQUiGuideFunctionCalendar              funCalendar;
    private YKQUiGuideFunctionEvent                 funEvent;
    private YKQUiGuideFunctionRoleInfo              funRoleInfo;
    private YKQUiGuideFunctionSettlement            funSettlement;
    private YKQUiGuideFunctionStroyDialogueContent  funStroyDialogueContent;
    private YKQUiGuideFunctionStroySelectList       funStroySelectList;
    private YKQUiGuideFunctionWardrobe              funWardrobe;
    private YKQUiGuideFunctionEquipUse              funEquipUse;
    private YKQUiGuideFunctionBag                   funBag;
    private YKQUiGuideFunctionDaily                 funDaily;
    private YKQUiGuideFunctionStroyLine             funStroyLine;


    /// <summary>
    /// Calling Init again would add a second set of handler components and point the fields at the
    /// new ones.
    /// </summary>
    public void Init()
    {
        // Handlers are created in the same order as the page checks in GuideFunction, and each is
        // initialised right after it is added.
        funIndex                    = gameObject.AddComponent<YKQUiGuideFunctionIndex>();
        funIndex.Init();
        funCalendar                 = gameObject.AddComponent<YKQUiGuideFunctionCalendar>();
        funCalendar.Init();
        funEvent                    = gameObject.AddComponent<YKQUiGuideFunctionEvent>();
        funEvent.Init();
        funRoleInfo                 = gameObject.AddComponent<YKQUiGuideFunctionRoleInfo>();
        funRoleInfo.Init();
        funSettlement               = gameObject.AddComponent<YKQUiGuideFunctionSettlement>();
        funSettlement.Init();
        funStroyDialogueContent     = gameObject.AddComponent<YKQUiGuideFunctionStroyDialogueContent>();
        funStroyDialogueContent.Init();
        funStroySelectList          = gameObject.AddComponent<YKQUiGuideFunctionStroySelectList>();
        funStroySelectList.Init();
        funWardrobe                 = gameObject.AddComponent<YKQUiGuideFunctionWardrobe>();
        funWardrobe.Init();
        funEquipUse                 = gameObject.AddComponent<YKQUiGuideFunctionEquipUse>();
        funEquipUse.Init();
        funBag                      = gameObject.AddComponent<YKQUiGuideFunctionBag>();
        funBag.Init();
        funDaily                    = gameObject.AddComponent<YKQUiGuideFunctionDaily>();
        funDaily.Init();
        funStroyLine                = gameObject.AddComponent<YKQUiGuideFunctionStroyLine>();
        funStroyLine.Init();
    }


    /// <summary>
    /// The checks are tried in order, and the first page type that has a handler returns. An
    /// unknown page type, or a handler that is still null, falls through to null. A handler's own
    /// result can also be null, and that is returned as is.
    /// </summary>
    public List<GameObject> GuideFunction(int _pageType, string _key, string _par, YKQUiGuidePage _guidePage)
    {
        if(_pageType == YKQDataGuideDef.PAGE_INDEX && funIndex != null)
        {
            return funIndex.GuideFunction(_key, _par, _guidePage);
        }
        if(_pageType == YKQDataGuideDef.PAGE_CALENDAR && funCalendar != null)
        {
            return funCalendar.GuideFunction(_key, _par, _guidePage);
        }
        if(_pageType == YKQDataGuideDef.PAGE_EVENT && funEvent != null)
        {
            return funEvent.GuideFunction(_key, _par, _guidePage);
        }
        if(_pageType == YKQDataGuideDef.PAGE_ROLE_INFO && funRoleInfo != null)
        {
            return funRoleInfo.GuideFunction(_key, _par, _guidePage);
        }
        if(_pageType == YKQDataGuideDef.PAGE_SETTLEMENT && funSettlement != null)
        {
            return funSettlement.GuideFunction(_key, _par, _guidePage);
        }
        if(_pageType == YKQDataGuideDef.PAGE_STROY_DIALOGUE_CONTENT && funStroyDialogueContent != null)
        {
            return funStroyDialogueContent.GuideFunction(_key, _par, _guidePage);
        }
        if(_pageType == YKQDataGuideDef.PAGE_STROY_SELECT_LIST && funStroySelectList != null)
        {
            return funStroySelectList.GuideFunction(_key, _par, _guidePage);
        }
        if(_pageType == YKQDataGuideDef.PAGE_WARDROBE && funWardrobe != null)
        {
            return funWardrobe.GuideFunction(_key, _par, _guidePage);
        }
        if(_pageType == YKQDataGuideDef.PAGE_EQUIP_USE && funEquipUse != null)
        {
            return funEquipUse.GuideFunction(_key, _par, _guidePage);
        }
        if(_pageType == YKQDataGuideDef.PAGE_BAG && funBag != null)
        {
            return funBag.GuideFunction(_key, _par, _guidePage);
        }
        if(_pageType == YKQDataGuideDef.PAGE_DAILY && funDaily != null)
        {
            return funDaily.GuideFunction(_key, _par, _guidePage);
        }
        if(_pageType == YKQDataGuideDef.PAGE_STROY_LINE && funStroyLine != null)
        {
            return funStroyLine.GuideFunction(_key, _par, _guidePage);
        }

        // Callers get null, not an empty list, when no handler took the page type.
        return null;
    }
}
