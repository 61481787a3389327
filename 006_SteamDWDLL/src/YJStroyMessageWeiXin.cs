/*
 * Runs the active WeiXin story conversations, one YJStroyMessageWeiXinItem per conversation.
 * StartWeiXin opens a new conversation at the first step of its story, and CheckFinish resumes
 * every conversation the message data still marks as running. Run ticks all items on each call.
 * StartTime, EndTime, Select and Finish route to the first item whose girl, event and story IDs
 * all match, while CheckContinueSelect reaches every item of one girl. Finish removes the item, so
 * later calls for that conversation do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJStroyMessageWeiXin
{
    private YJUiStroyCheck check;
    /// <summary>
    /// Active conversation items, ticked in list order by Run.
    /// </summary>
    private List<YJStroyMessageWeiXinItem> weiXinList = new List<YJStroyMessageWeiXinItem>();

    public YJStroyMessageWeiXin() 
    {
	
	}

	public void Init()
    {
        check = new YJUiStroyCheck();
        check.Init();
	}

    public void Clear()
    {
        weiXinList.Clear();
    }

    /// <summary>
    /// Passes _time unchanged to each item.
    /// </summary>
    public void Run(float _time)
    {
        if (weiXinList != null && weiXinList.Count > 0)
        {
            for (int i = 0; i < weiXinList.Count; ++i)
            {
                weiXinList[i].Run(_time);
            }
        }
    }

    /// <summary>
    /// Resumes each conversation that YJDataMessage still marks as running (state 0). The local
    /// list shadows the field: it is the stored message data, and the items created go into the
    /// field through ContinueWeiXin.
    /// </summary>
    public void CheckFinish()
    {
        List<YJDataMessageInfo> weiXinList = MyGirl.sceneMgr.yj.data.message.GetWeiXinInfo();

        if (weiXinList != null && weiXinList.Count > 0)
        {
            for (int i = 0; i < weiXinList.Count; ++i)
            {
                for (int j = 0; j < weiXinList[i].weiXin.Count; ++j)
                {
                    if (weiXinList[i].weiXin[j].state == YJDataMessageDef.WEIXIN_STATE_RUNING)
                    {
                        // Resume step rule: when steps are recorded, take the last one. If that
                        // step offers text choices, resume on it so the choice is shown again;
                        // otherwise move to its nextid. Example: for steps [101, 102], where step
                        // 102 has no choices and nextid 103, the result is 103. With no recorded
                        // steps, the story's first entry is used, and stepID stays 0 if the story
                        // has no config.
                        int stepID = 0;

                        if (weiXinList[i].weiXin[j].stepList != null && weiXinList[i].weiXin[j].stepList.Count > 0)
                        {
                            // If the last step has no entry in the story config, or the story has
                            // no config, the last step ID itself is kept.
                            stepID = weiXinList[i].weiXin[j].stepList[weiXinList[i].weiXin[j].stepList.Count - 1];

                            ConfigDefYJ.YJStory[] stroy = MyGirl.configMgr.yj.GetStroyInfo(weiXinList[i].weiXin[j].stroyID.ToString());

                            if (stroy != null)
                            {
                                for (int k = 0; k < stroy.Length; ++k)
                                {
                                    if (stroy[k].id == weiXinList[i].weiXin[j].stepList[weiXinList[i].weiXin[j].stepList.Count - 1])
                                    {
                                        if (stroy[k].textselect != null && stroy[k].textselect.Count > 0)
                                        {
                                            stepID = stroy[k].id;
                                        }
                                        else
                                        {
                                            stepID = stroy[k].nextid;
                                        }

                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            ConfigDefYJ.YJStory[] stroy = MyGirl.configMgr.yj.GetStroyInfo(weiXinList[i].weiXin[j].stroyID.ToString());

                            if (stroy != null)
                            {
                                stepID = stroy[0].id;
                            }
                        }

                        // Called for every running conversation, even when stepID stayed 0;
                        // ContinueWeiXin adds an item only if the story config exists.
                        ContinueWeiXin(weiXinList[i].girlID, weiXinList[i].weiXin[j].eventID, weiXinList[i].weiXin[j].stroyID, stepID);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Creates a resumed item with the last Init argument false, in contrast to StartWeiXin's true.
    /// Nothing is added when the story has no config.
    /// </summary>
    private void ContinueWeiXin(int _girlID, int _eventID, int _stroyID, int _stepID)
    {
        ConfigDefYJ.YJStory[] info = MyGirl.configMgr.yj.GetStroyInfo(_stroyID.ToString());

        if (info != null)
        {
            YJStroyMessageWeiXinItem item = new YJStroyMessageWeiXinItem();
            item.Init(_girlID, _eventID, _stroyID, _stepID, false);

            weiXinList.Add(item);
        }
    }

    /// <summary>
    /// Starts a conversation at the first entry of its story config. For the heroine ID from the
    /// base config, background music stops and the UI switches from the story line page to the
    /// WeiXin message page before the item is created. If the story has no config, nothing happens.
    /// </summary>
    public void StartWeiXin(int _girlID, int _eventID, int _stroyID)
    {
        ConfigDefYJ.YJStory[] info = MyGirl.configMgr.yj.GetStroyInfo(_stroyID.ToString());

        if (info != null)
        {
            int stepID = info[0].id;

            if (_girlID == MyGirl.configMgr.yj.GetBase().heroineID)
            {
                MyGirl.sound.StopBgMusic();

                MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.MESSAGE_WEIXIN);
                MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY_LINE);
            }

            YJStroyMessageWeiXinItem item = new YJStroyMessageWeiXinItem();
            item.Init(_girlID, _eventID, _stroyID, stepID, true);
            weiXinList.Add(item);
        }
    }

    /// <summary>
    /// Forwards a wait time to the first matching item only; with no match, nothing happens.
    /// </summary>
    public void StartTime(int _girlID, int _eventID, int _stroyID, int _waitTime)
    {
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].GetGirlID() == _girlID && weiXinList[i].GetEventID() == _eventID && weiXinList[i].GetStroyID() == _stroyID)
            {
                weiXinList[i].StartTime(_waitTime);

                break;
            }
        }
    }

    /// <summary>
    /// Uses the same matching as StartTime.
    /// </summary>
    public void EndTime(int _girlID, int _eventID, int _stroyID, int _waitTime)
    {
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].GetGirlID() == _girlID && weiXinList[i].GetEventID() == _eventID && weiXinList[i].GetStroyID() == _stroyID)
            {
                weiXinList[i].EndTime(_waitTime);

                break;
            }
        }
    }

    /// <summary>
    /// Passes the chosen step and its next ID to the first matching item.
    /// </summary>
    public void Select(int _girlID, int _eventID, int _stroyID, int _step, int _nextID)
    {
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].GetGirlID() == _girlID && weiXinList[i].GetEventID() == _eventID && weiXinList[i].GetStroyID() == _stroyID)
            {
                weiXinList[i].Next(_step, _nextID);

                break;
            }
        }
    }

    /// <summary>
    /// Removing at i and breaking right away keeps the loop index valid; only the first matching
    /// item is removed.
    /// </summary>
    public void Finish(int _girlID, int _eventID, int _stroyID)
    {
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].GetGirlID() == _girlID && weiXinList[i].GetEventID() == _eventID && weiXinList[i].GetStroyID() == _stroyID)
            {
                weiXinList.RemoveAt(i);

                break;
            }
        }
    }

    /// <summary>
    /// Unlike the other routing methods there is no break, so every item of this girl is asked to
    /// check.
    /// </summary>
    public void CheckContinueSelect(int _girlID)
    {
        for (int i = 0; i < weiXinList.Count; ++i)
        {
            if (weiXinList[i].GetGirlID() == _girlID)
            {
                weiXinList[i].CheckContinueSelect();
            }
        }
    }
}
