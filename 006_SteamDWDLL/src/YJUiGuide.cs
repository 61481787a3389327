/*
 * Runs a step-by-step guide whose steps come from config, keyed by a guide ID and a step number.
 * StartGuide resumes after the role's saved guide ID and follows jump steps until it finds a step
 * it can show. NextGuide then advances the step, saves a finished guide and moves on to the next
 * one. A step is displayed only when its scene matches the page open at that moment, and
 * CheckGuide shows the current step again for the page now open. Clear, which EndGuide also uses,
 * hides the page and resets all progress.
 */
using System;
using UnityEngine;

public class YJUiGuide : MonoBehaviour
{
    public YJUiGuideFun fun;
    public YJUiGuidePage page;

    int guideID;
    int skip;

    bool isStartGuide;
    bool isAddSkip;  //是否要增加步骤+1


    /// <summary>
    /// page is set up before fun, because fun.Init hands page on to its helpers.
    /// </summary>
    public void Init()
    {
        page.Init();
        fun.Init(page);
        Clear();
    }

    public void Run(float _time)
    {
    }

    public void Clear()
    {
        page.Close();
        guideID = 0;
        skip = 0;
        isStartGuide = false;
        isAddSkip = true;
    }

    public void UpdateUi()
    {
    }

    public bool IsGuideNow()
    {
        return isStartGuide;
    }

    public void StartGuide()
    {
        // The search resumes one past the saved ID: with a saved guideID of 3 it starts at guide
        // 4, step 1.
        guideID = MyGirl.sceneMgr.yj.data.role.guideID;
        guideID = guideID + 1;
        skip = 1;

        // The loop runs until a step can be displayed, or until no config exists for the current
        // guide ID, which ends the guide. isnext and isback steps only move the guide ID up or
        // down by one.
        while (true)
        {
            ConfigDefYJ.YJGuide guide = MyGirl.configMgr.yj.GetGuide(guideID, skip);
            if (guide != null)
            {
                if (guide.isnext == 1)
                {
                    guideID = guideID + 1;
                    skip = 1;
                }
                else if (guide.isback == 1)
                {
                    guideID = guideID - 1;
                    skip = 1;
                }
                else if (!string.IsNullOrEmpty(guide.nextbackcheck))
                {
                    // The check text has the form name(arguments). For "f(ab)" the '(' is at index
                    // 1, so funStr is "f" and parStr takes 5-1-2 = 2 characters, "ab", because the
                    // last character is treated as the closing bracket.
                    int leftKuohao = guide.nextbackcheck.IndexOf('(');
                    string funStr = guide.nextbackcheck.Substring(0, leftKuohao);
                    string parStr = guide.nextbackcheck.Substring(leftKuohao + 1, guide.nextbackcheck.Length - 1 - (leftKuohao + 1));
                    bool nextBack = fun.RunFun(funStr, parStr);
                    if (nextBack)
                    {
                        guideID = guideID + 1;
                        skip = 1;
                    }
                    else
                    {
                        guideID = guideID - 1;
                        skip = 1;
                    }
                }
                else
                {
                    isStartGuide = true;
                    if (!string.IsNullOrEmpty(guide.starttarget))
                    {
                        // With a starttarget, a built step holding only that scene and target,
                        // with isbgclick 0, is displayed first. isAddSkip set to false then makes
                        // the next NextGuide show step 1 itself rather than step 2.
                        isAddSkip = false;

                        ConfigDefYJ.YJGuide backImg = new ConfigDefYJ.YJGuide();
                        backImg.scene = guide.startscene;
                        backImg.target = guide.starttarget;
                        backImg.isbgclick = 0;

                        CreateGuide(backImg);
                    }
                    else
                    {
                        isAddSkip = true;
                        CreateGuide(guide);
                    }
                    break;
                }
            }
            else
            {
                EndGuide();
                break;
            }
        }
    }

    public void NextGuide()
    {
        ConfigDefYJ.YJGuide guide = null;
        if (isAddSkip)
        {
            guide = MyGirl.configMgr.yj.GetGuide(guideID, skip + 1);
        }
        else
        {
            guide = MyGirl.configMgr.yj.GetGuide(guideID, skip);
        }

        if (guide != null)
        {
            if (isAddSkip)
            {
                skip = skip + 1;
            }
            else
            {
                isAddSkip = true;
            }

            CreateGuide(guide);
        }
        else
        {
            // When the current guide has no further step, it is recorded through SaveGuide and the
            // following guide starts at step 1. If that guide has no config either, the guide
            // ends.
            MyGirl.commandMgr.yj.SaveGuide(guideID);
            guideID = guideID + 1;
            skip = 1;
            guide = MyGirl.configMgr.yj.GetGuide(guideID, skip);
            if (guide != null)
            {
                CreateGuide(guide);
            }
            else
            {
                EndGuide();
            }
        }
    }

    public void CheckGuide()
    {
        if (isStartGuide)
        {
            ConfigDefYJ.YJGuide guide = MyGirl.configMgr.yj.GetGuide(guideID, skip);
            if (guide != null)
            {
                CreateGuide(guide);
            }
        }
    }

    void EndGuide()
    {
        Clear();
    }

    void CreateGuide(ConfigDefYJ.YJGuide _config)
    {
        if (_config != null)
        {
            bool findPage = false;
            // findPage stays false for scene values not listed here, so such steps always close
            // the page.
            if (_config.scene == (int)YJUiIndex.TYPE.INDEX && MyGirl.sceneMgr.yj.ui.IsPageIndex())
            {
                findPage = true;
            }
            else if (_config.scene == (int)YJUiIndex.TYPE.STORY_LINE
                    && MyGirl.sceneMgr.yj.ui.IsPageStroyLine())
            {
                findPage = true;
            }
            else if (_config.scene == (int)YJUiIndex.TYPE.STORY_SETTLEMENT
                    && MyGirl.sceneMgr.yj.ui.IsOpenStroySettlement())
            {
                findPage = true;
            }
            else if (_config.scene == (int)YJUiIndex.TYPE.LUCK_DRAW
                    && MyGirl.sceneMgr.yj.ui.IsPageLuckDraw())
            {
                findPage = true;
            }
            else if (_config.scene == (int)YJUiIndex.TYPE.COMPANY
                    && MyGirl.sceneMgr.yj.ui.IsPageCompany())
            {
                findPage = true;
            }
            else if (_config.scene == (int)YJUiIndex.TYPE.CHAPTER
                    && MyGirl.sceneMgr.yj.ui.IsPageChapter())
            {
                findPage = true;
            }

            if (findPage)
            {
                page.Open();
                page.SetData(_config);
            }
            else
            {
                page.Close();
            }
        }
    }
}
