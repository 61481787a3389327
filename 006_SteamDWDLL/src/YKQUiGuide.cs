/*
 * Runs the step-by-step tutorial. Progress is held as a pair, where currentGuideID picks a guide
 * and currentGuideSkip picks a step inside it, and both are looked up in the guide config.
 * StartGuide resumes at the guide after the one stored on the role. NextGuide advances one step
 * or, after a guide's last step, saves that guide and moves to the next. CheckGuide shows the
 * step's overlay page only when the UI page it names is open. At most one overlay exists at a
 * time: CreateGuidePage builds it, DelGudiePage removes it, and isStartGuide gates NextGuide and
 * CheckGuide.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class YKQUiGuide : MonoBehaviour
{
    /// <summary>
    /// Added in Init and shared with every overlay page, so each page can resolve its targets
    /// through it.
    /// </summary>
    private YKQUiGuideFunction  guideFun;
    private YKQUiGuidePage      guidePage;

    private bool    isStartGuide;
    private int     currentGuideID;
    /// <summary>
    /// The 1-based step inside the current guide; it resets to 1 whenever the guide ID moves on.
    /// </summary>
    private int     currentGuideSkip;
    

    public void Init()
    {
        // Added to this same GameObject, so the handler components it creates live here too.
        guideFun            = gameObject.AddComponent<YKQUiGuideFunction>();
        guideFun.Init();

        isStartGuide        = false;
        currentGuideID      = 0;
        currentGuideSkip    = 0;
    }

    public void Run(float _time)
    {

    }


    public void StartGuide()
    {
        isStartGuide        = true;
        // Resumes after the saved guide: a stored guideID of 3 starts at guide 4, step 1.
        currentGuideID      = MyGirl.sceneMgr.ykq.data.role.guideID;
        currentGuideID++;
        currentGuideSkip    = 1;
        while(true)
        {
            ConfigDefYKQ.YKQGuide config = null;
            config = MyGirl.configMgr.ykq.GetGuide(currentGuideID, currentGuideSkip);
            // No config for (ID, 1) means no guides remain, so the tutorial ends at once.
            if(config == null)
            {
                EndGuide();
                break;
            }

            // Flagged guides are passed over without being shown or saved. For example, if guide 4
            // is flagged and guide 5 has no config, the loop ends the tutorial.
            if(config.isSkipToNext)
            {
                currentGuideID++;
            }
            else
            {
                // Start types 1 and 2 build an overlay with no config and point it at a fixed
                // index button; any other type waits for its page through CheckGuide.
                if(config.startType == 1)
                {
                    CreateGuidePage(null);
                    guidePage.CreateTarget(1, "IndexCalendarBtn1", "zhishi_02,zhishi_03");
                    break;
                }
                else if(config.startType == 2)
                {
                    CreateGuidePage(null);
                    guidePage.CreateTarget(1, "IndexLoveBtn1", "zhishi_02,zhishi_03");
                    break;
                }
                else
                {
                    CheckGuide();
                    break;
                }
            }
        }
    }

    public void EndGuide()
    {
        DelGudiePage();
        isStartGuide = false;
        if(MyGirl.configMgr.ykq.GetYKQBase().isOpenActivity)
        {
            MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenActivity();
        }
    }


    public void NextGuide()
    {
        // Does nothing before StartGuide or after EndGuide.
        if(isStartGuide)
        {
            ConfigDefYKQ.YKQGuide config = null;
            config = MyGirl.configMgr.ykq.GetGuide(currentGuideID, currentGuideSkip + 1);

            // Another step exists in this guide, for example moving from (4,2) to (4,3).
            if(config != null)
            {
                currentGuideSkip++;
                CheckGuide();
            }
            else
            {
                // A guide is saved only after its last step. Then (4,last) becomes (5,1), or the
                // tutorial ends if guide 5 has no config.
                MyGirl.commandMgr.ykq.SaveGuide(currentGuideID);
                currentGuideID++;
                currentGuideSkip = 1;
                config = MyGirl.configMgr.ykq.GetGuide(currentGuideID, currentGuideSkip);
                if(config == null)
                {
                    EndGuide();
                }
                else
                {
                    CheckGuide();
                }
            }
        }
    }


    public void CheckGuide()
    {
        if(isStartGuide)
        {
            ConfigDefYKQ.YKQGuide config = null;
            config = MyGirl.configMgr.ykq.GetGuide(currentGuideID, currentGuideSkip);

            if(config != null)
            {
                bool isStart = false;
                // The branches are checked in order and the first page match decides; a match also
                // requires that page's UI object to be active.
                if(config.page == YKQDataGuideDef.PAGE_INDEX && MyGirl.sceneMgr.ykq.ui.index.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_INDEX");
                    isStart = true;
                }
                else if(config.page == YKQDataGuideDef.PAGE_CALENDAR && MyGirl.sceneMgr.ykq.ui.calendar.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_CALENDAR");
                    isStart = true;
                }
                else if(config.page == YKQDataGuideDef.PAGE_EVENT && MyGirl.sceneMgr.ykq.ui.calendar.eventPage.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_EVENT");
                    isStart = true;
                }
                else if(config.page == YKQDataGuideDef.PAGE_ROLE_INFO && MyGirl.sceneMgr.ykq.ui.roleInfo.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_ROLE_INFO");
                    isStart = true;
                }
                else if(config.page == YKQDataGuideDef.PAGE_SETTLEMENT && MyGirl.sceneMgr.ykq.ui.settlement.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_SETTLEMENT");
                    isStart = true;
                }
                else if(config.page == YKQDataGuideDef.PAGE_STROY_DIALOGUE_CONTENT && MyGirl.sceneMgr.ykq.ui.stroy.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_STROY_DIALOGUE");
                    // Dialogue steps also wait while the dialogue reports a video.
                    if(!MyGirl.sceneMgr.ykq.ui.stroy.dialogue.IsHavenVideo())
                    {
                        isStart = true;
                    }
                }
                else if(config.page == YKQDataGuideDef.PAGE_STROY_SELECT_LIST && MyGirl.sceneMgr.ykq.ui.stroy.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_STROY_SELECT_LIST");
                    if(MyGirl.sceneMgr.ykq.ui.stroy.dialogue.btnList.gameObject.activeSelf)
                    {
                        isStart = true;
                    }
                }
                else if(config.page == YKQDataGuideDef.PAGE_WARDROBE && MyGirl.sceneMgr.ykq.ui.wardrobe.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_WARDROBE");
                    isStart = true;
                }
                else if(config.page == YKQDataGuideDef.PAGE_EQUIP_USE && MyGirl.sceneMgr.ykq.ui.bag.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_EQUIP_USE");
                    // Equip-use steps need both the bag and its equip-use sub page to be open.
                    if(MyGirl.sceneMgr.ykq.ui.bag.equipUsePage.gameObject.activeSelf)
                    {
                        isStart = true;
                    }
                }
                else if(config.page == YKQDataGuideDef.PAGE_BAG && MyGirl.sceneMgr.ykq.ui.bag.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_BAG");
                    isStart = true;
                }
                else if(config.page == YKQDataGuideDef.PAGE_DAILY && MyGirl.sceneMgr.ykq.ui.daily.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_DAILY");
                    isStart = true;
                }
                else if(config.page == YKQDataGuideDef.PAGE_STROY_LINE && MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_STROY_LINE");
                    isStart = true;
                }

                // With no match nothing changes; the step stays pending until a later CheckGuide
                // finds its page open.
                if(isStart)
                {
                    // The old overlay is removed first so that only one exists.
                    DelGudiePage();
                    CreateGuidePage(config);
                    if(MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
                    {
                        MyGirl.sceneMgr.ykq.ui.stroyLine.HideAllEffect();
                    }
                }
            }
        }
    }

    void CreateGuidePage(ConfigDefYKQ.YKQGuide _config)
    {
        // If the prefab or the canvas root is missing, nothing is built and guidePage keeps its
        // previous value.
        if(MyGirl.sceneMgr.ykq.resources.guidePage != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
        {
            GameObject gb = Instantiate(MyGirl.sceneMgr.ykq.resources.guidePage, MyGirl.resourcesMgr.lab.canvasRoot.transform);
            gb.transform.localScale     = Vector3.one;
            // Zero position and unit scale line the overlay up with the canvas root. The target
            // handlers depend on this when they place clones in canvas-root coordinates.
            gb.transform.localPosition  = Vector3.zero;
            guidePage                   = gb.GetComponent<YKQUiGuidePage>();
            guidePage.Init(guideFun);
            guidePage.SetData(_config);
        }
    }

    public void DelGudiePage()
    {
        if(guidePage != null)
        {
            guidePage.Clear();
            // Clearing the reference lets later calls skip this block.
            DestroyImmediate(guidePage.gameObject);
            guidePage = null;
        }

        // Runs even when no overlay existed, and re-checks story-line events whenever that page is
        // open without the story page.
        if(MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf && !MyGirl.sceneMgr.ykq.ui.stroy.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.ykq.ui.stroyLine.CheckEventState();
        }
    }

    public bool IsGuideNow()
    {
        return isStartGuide;
    }

    public int GetCurrentGuideID()
    {
        return currentGuideID;
    }

    public int GetCurrentGuideSkip()
    {
        return currentGuideSkip;
    }
}
