/*
 * Sends the client's game requests for the YKQ story mode and applies the server's replies to the
 * game's data and screens. Each request method builds a GameProtocolClient CS_ message, copies its
 * arguments into fields and passes it to the inherited SendCmd. The reply arrives as an SC_
 * message at the matching Rt method. Most handlers treat result 0 as success, write the reply into
 * a data store under MyGirl.dataMgr or MyGirl.sceneMgr.ykq.data, and only then refresh the user
 * interface. Nearly every handler first checks both IsYKQ() and a non-null sceneMgr.ykq, because
 * both the data stores and the panels hang off that scene object.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

/// <summary>
/// Collects all YKQ protocol traffic in one class. Handlers that fail log the message name and
/// result code through Debug.Log, and some also pass the code to an error panel.
/// </summary>
public class CommandYKQ : CommandBase {
    public CommandYKQ() { }
    public override void Init() { }
    /// <summary>
    /// Sends an empty open request; the reply is applied by RtSessionOpen.
    /// </summary>
    public void SessionOpen()
    {
        GameProtocolClient.CS_SESSION_OPEN cs = new GameProtocolClient.CS_SESSION_OPEN();

        SendCmd(cs);
    }

    /// <summary>
    /// Success here is a non-empty sessionId rather than a result code, so both null and "" take
    /// the else branch.
    /// </summary>
    public void RtSessionOpen(GameProtocolClient.SC_SESSION_OPEN _buff)
    {
        if (!string.IsNullOrEmpty(_buff.sessionId))
        {
            // The session ID is stored and the heart and check timers are started before the start
            // scene is told. The start scene's SessionOpen therefore runs with a live session.
            MyGirl.dataMgr.stroy.SaveStroySessionID(_buff.sessionId);
            MyGirl.netMgr.heart.Start();
            MyGirl.netMgr.check.Start();
            // startAndLoading is null when the reply comes outside the start scene. The ID is
            // still saved and the timers still run; only the notification is skipped.
            if (MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.SessionOpen();
            }
        }
        else
        {
            // On failure only the heart timer is ended, and the stored ID is overwritten with
            // string.Empty so no earlier ID survives.
            MyGirl.netMgr.heart.End();
            MyGirl.dataMgr.stroy.SaveStroySessionID(string.Empty);
        }
    }

    /// <summary>
    /// Sends an empty close request; RtSessionClose does the teardown.
    /// </summary>
    public void SessionClose()
    {
        GameProtocolClient.CS_SESSION_CLOSE cs = new GameProtocolClient.CS_SESSION_CLOSE();

        SendCmd(cs);
    }

    /// <summary>
    /// Teardown goes from the screen to the data. The wait mask is cleared, both timers stop, the
    /// phase is reset to NULL, the connection closes, the login session ID is cleared, the link is
    /// marked disconnected and the server's close type is saved. The login scene is opened last,
    /// after all of this state has been reset.
    /// </summary>
    public void RtSessionClose(GameProtocolClient.SC_SESSION_CLOSE _buff)
    {
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.netMgr.heart.End();
        MyGirl.netMgr.check.End();
        MyGirl.netMgr.SetNetPhase(NetDef.NetPhase.NULL);
        MyGirl.netMgr.Close();
        MyGirl.dataMgr.login.ClearLoginSessionID();
        MyGirl.dataMgr.net.SetIsConnect(false);
        MyGirl.dataMgr.net.SaveSessionCloseType(_buff.type);

        // An active guide is ended only while the YKQ scene still exists, since the guide lives on
        // that scene's UI.
        if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
        {
            MyGirl.sceneMgr.ykq.ui.guide.EndGuide();
        }

        MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.LOGIN, 0);
    }

    /// <summary>
    /// The sign string is sent unchanged; this method does no checks on it.
    /// </summary>
    public void Login(string _sign)
    {
        GameProtocolClient.CS_Login cs = new GameProtocolClient.CS_Login();
        cs.sign = _sign;

        SendCmd(cs);
    }

    /// <summary>
    /// Only result 0 moves the start scene on; any other code is written to the log and nothing is
    /// shown to the player.
    /// </summary>
    public void RtLogin(GameProtocolClient.SC_Login _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.LoginComplete();
            }
        }
        else
        {
            Debug.Log("SC_Login : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty logout request; the answer arrives at RtQuitGame.
    /// </summary>
    public void QuitGame()
    {
        GameProtocolClient.CS_LoginOut cs = new GameProtocolClient.CS_LoginOut();

        SendCmd(cs);
    }

    /// <summary>
    /// Both outcomes are reported to the game-settings panel, as QuitGameComplete or QuitGameFail.
    /// A failure is also logged with its code.
    /// </summary>
    public void RtQuitGame(GameProtocolClient.SC_LoginOut _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gameSet.QuitGameComplete();
            }
        }
        else
        {
            MyGirl.sceneMgr.ykq.ui.gameSet.QuitGameFail();
            Debug.Log("SC_LoginOut : " + _buff.result);
        }
    }

    /// <summary>
    /// Resource info can arrive over several messages. Every entry in each one is saved through
    /// SaveLoadingInfo(type, name, ver), and a null list saves nothing.
    /// </summary>
    public void RtResource(GameProtocolClient.SC_GameResource _buff)
    {
        if (_buff.resourcelist != null)
        {
            for (int i = 0; i < _buff.resourcelist.Length; i++)
            {
                MyGirl.dataMgr.loading.SaveLoadingInfo(_buff.resourcelist[i].type, _buff.resourcelist[i].name, _buff.resourcelist[i].ver);
            }
        }

        // Loading starts only on the message whose end flag is set. For example, a first message
        // with 3 entries and end false, then a second with 2 entries and end true, saves 5 entries
        // and calls StartLoading once.
        if (_buff.end)
        {
            if (MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.StartLoading();
            }
        }
    }

    /// <summary>
    /// Sends an empty message telling the server that loading on this side is done.
    /// </summary>
    public void LoadingFinish()
    {
        GameProtocolClient.CS_LoadingFinish cs = new GameProtocolClient.CS_LoadingFinish();

        SendCmd(cs);
    }

    /// <summary>
    /// A result of 0 lets the start scene begin the story through StartStroy; failure is only
    /// logged.
    /// </summary>
    public void RtStart(GameProtocolClient.SC_GameProcess _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.sceneMgr.startAndLoading != null)
            {
                MyGirl.sceneMgr.startAndLoading.StartStroy();
            }
        }
        else
        {
            Debug.Log("SC_GameProcess : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty player-info request.
    /// </summary>
    public void GetMyInfo()
    {
        GameProtocolClient.CS_PlayerInfo cs = new GameProtocolClient.CS_PlayerInfo();

        SendCmd(cs);
    }

    /// <summary>
    /// The player info is saved into the role data before GetMyInfoFinish runs, so that call
    /// already sees the new values.
    /// </summary>
    public void RtGetMyInfo(GameProtocolClient.SC_PlayerInfo _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.role.SaveRoleInfo(_buff.playerinfo);
                MyGirl.sceneMgr.ykq.GetMyInfoFinish();
            }
        }
        else
        {
            Debug.Log("SC_PlayerInfo : " + _buff.result);
        }
    }

    /// <summary>
    /// Asks for the schedule of the given week number.
    /// </summary>
    public void GetCalendar(int _week)
    {
        GameProtocolClient.CS_PlayerScheduleList cs = new GameProtocolClient.CS_PlayerScheduleList();
        cs.week = _week;

        SendCmd(cs);
    }

    /// <summary>
    /// The data is always saved first: the week's schedule with its restart flag, then the current
    /// progress as week, day and time. Which screen update follows depends on whether a week
    /// selection is in progress.
    /// </summary>
    public void RtGetCalendar(GameProtocolClient.SC_PlayerScheduleList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.calendar.SaveCalendar(_buff.schedulelist.indexweek, _buff.schedulelist.ScheduleList, _buff.restart);
                MyGirl.sceneMgr.ykq.data.calendar.SaveCurrentEvent(_buff.scheduleproceed.week, _buff.scheduleproceed.day, _buff.scheduleproceed.time);

                // Outside week selection the calendar view is redrawn in place. Inside it, only
                // SelectWeekComplete is called and the week view is left as it is.
                if (!MyGirl.sceneMgr.ykq.ui.calendar.selectWeek.IsSelectWeek())
                {
                    // restart == 1 clears every event from the week view before the full redraw.
                    // Any other value redraws over the events that are already there.
                    if (_buff.restart == 1)
                    {
                        MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();
                    }

                    MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll();
                    MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
                }
                else
                {
                    MyGirl.sceneMgr.ykq.ui.calendar.selectWeek.SelectWeekComplete();
                }
            }
        }
        else
        {
            // A failed calendar reply is reported to the week selector only when a selection is in
            // progress; otherwise the failure goes only to the log.
            Debug.Log("SC_PlayerScheduleList : " + _buff.result);

            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null && MyGirl.sceneMgr.ykq.ui.calendar.selectWeek.IsSelectWeek())
            {
                MyGirl.sceneMgr.ykq.ui.calendar.selectWeek.SelectWeekFail();
            }
        }
    }

    /// <summary>
    /// Sends an empty request for the list of events that can still be scheduled.
    /// </summary>
    public void GetEventList()
    {
        GameProtocolClient.CS_PlayerAffairList cs = new GameProtocolClient.CS_PlayerAffairList();

        SendCmd(cs);
    }

    /// <summary>
    /// On success the reply's affair list is handed to SaveEventList; failure is only logged.
    /// </summary>
    public void RtGetEventList(GameProtocolClient.SC_PlayerAffairList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.eventList.SaveEventList(_buff.affairList);
            }
        }
        else
        {
            Debug.Log("SC_PlayerAffairList : " + _buff.result);
        }
    }

    /// <summary>
    /// Asks the server to place event _eventID on day _day at slot _startTime.
    /// </summary>
    public void EventArrange(int _eventID, int _day, int _startTime)
    {
        GameProtocolClient.CS_PlayerSetSchedule cs = new GameProtocolClient.CS_PlayerSetSchedule();
        cs.scheduleID = _eventID;
        cs.day = _day;
        cs.time = _startTime;

        SendCmd(cs);
    }

    /// <summary>
    /// The reply lists schedules to remove and schedules to add, and it may carry both, for example
    /// when a new event replaces an old one. Removals are applied before additions so that a freed
    /// slot is empty again before it is refilled.
    /// </summary>
    public void RtEventArrange(GameProtocolClient.SC_PlayerSetSchedule _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                bool refreshList = false;

                if (_buff.removeschedulelist != null)
                {
                    // For each removal the calendar slot at indexday/indextime is cleared and the
                    // event ID goes back to the event list through AddEvent. The same slot is then
                    // cleared in the week view.
                    for (int i = 0; i < _buff.removeschedulelist.Length; i++)
                    {
                        MyGirl.sceneMgr.ykq.data.calendar.DelCurrentWeekCalendar(_buff.removeschedulelist[i].indexday, _buff.removeschedulelist[i].indextime);

                        bool isSave = MyGirl.sceneMgr.ykq.data.eventList.AddEvent(_buff.removeschedulelist[i].id);

                        // refreshList turns true if any AddEvent or DelEvent in either loop
                        // reports a change. One true value is enough to force a full list rebuild
                        // later.
                        if (isSave)
                        {
                            refreshList = true;
                        }

                        MyGirl.sceneMgr.ykq.ui.calendar.week.DelCurrentWeekEvent(_buff.removeschedulelist[i].indexday, _buff.removeschedulelist[i].indextime);
                    }
                }

                if (_buff.addschedulelist != null)
                {
                    for (int i = 0; i < _buff.addschedulelist.Length; i++)
                    {
                        // AddCurrentWeekCalendar builds the CalendarEvent that the week view then
                        // draws. The data has to be added before the view can show it.
                        YKQDataCalendarWeek.CalendarEvent calendarEvent = MyGirl.sceneMgr.ykq.data.calendar.AddCurrentWeekCalendar(_buff.addschedulelist[i]);

                        // A placed event is taken out of the list of events still to schedule.
                        bool isSave = MyGirl.sceneMgr.ykq.data.eventList.DelEvent(_buff.addschedulelist[i].id);

                        if (isSave)
                        {
                            refreshList = true;
                        }

                        // The reply's self flag is passed along with each added event to the week
                        // view.
                        MyGirl.sceneMgr.ykq.ui.calendar.week.AddCurrentWeekEvent(calendarEvent, _buff.self);
                    }
                }

                // The current event is checked again only after both loops, so it sees the final
                // calendar.
                MyGirl.sceneMgr.ykq.data.calendar.CheckCurrentEvent();

                // UpdateList rebuilds the list when its contents changed; otherwise UpdateListData
                // only refreshes the data of the entries already shown. For example, replacing the
                // event with ID 5 by the one with ID 7 changes the list, so UpdateList runs.
                if (refreshList)
                {
                    MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.UpdateList();
                }
                else
                {
                    MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.UpdateListData();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                // The error tip gets both the result code and the scheduleID echoed back by the
                // server.
                MyGirl.sceneMgr.ykq.ui.errorTip.EventArrangeFail(_buff.result, _buff.scheduleID);
            }

            Debug.Log("SC_PlayerSetSchedule : " + _buff.result);
        }
    }

    /// <summary>
    /// Asks the server to remove event _eventID from day _day at slot _startTime.
    /// </summary>
    public void EventCancel(int _eventID, int _day, int _startTime)
    {
        GameProtocolClient.CS_PlayerScheduleRemove cs = new GameProtocolClient.CS_PlayerScheduleRemove();
        cs.scheduleID = _eventID;
        cs.day = _day;
        cs.time = _startTime;

        SendCmd(cs);
    }

    /// <summary>
    /// Uses the same remove-then-add steps as RtEventArrange, because the server may fill the freed
    /// slot with another event.
    /// </summary>
    public void RtEventCancel(GameProtocolClient.SC_PlayerScheduleRemove _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                bool refreshList = false;

                if (_buff.removeschedulelist != null)
                {
                    for (int i = 0; i < _buff.removeschedulelist.Length; i++)
                    {
                        MyGirl.sceneMgr.ykq.data.calendar.DelCurrentWeekCalendar(_buff.removeschedulelist[i].indexday, _buff.removeschedulelist[i].indextime);

                        bool isSave = MyGirl.sceneMgr.ykq.data.eventList.AddEvent(_buff.removeschedulelist[i].id);

                        if (isSave)
                        {
                            refreshList = true;
                        }

                        MyGirl.sceneMgr.ykq.ui.calendar.week.DelCurrentWeekEvent(_buff.removeschedulelist[i].indexday, _buff.removeschedulelist[i].indextime);
                    }
                }

                if (_buff.addschedulelist != null)
                {
                    // 约会取消会自动安排其他事件
                    for (int i = 0; i < _buff.addschedulelist.Length; i++)
                    {
                        YKQDataCalendarWeek.CalendarEvent calendarEvent = MyGirl.sceneMgr.ykq.data.calendar.AddCurrentWeekCalendar(_buff.addschedulelist[i]);

                        bool isSave = MyGirl.sceneMgr.ykq.data.eventList.DelEvent(_buff.addschedulelist[i].id);

                        if (isSave)
                        {
                            refreshList = true;
                        }

                        // Events that the server adds after a cancel are always shown with true as
                        // the second argument, where RtEventArrange uses the reply's self flag.
                        MyGirl.sceneMgr.ykq.ui.calendar.week.AddCurrentWeekEvent(calendarEvent, true);
                    }
                }

                MyGirl.sceneMgr.ykq.data.calendar.CheckCurrentEvent();

                if (refreshList)
                {
                    MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.UpdateList();
                }
                else
                {
                    MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.UpdateListData();
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                // Unlike a failed arrange, only the result code is passed to the error tip.
                MyGirl.sceneMgr.ykq.ui.errorTip.EventCancelFail(_buff.result);
            }

            Debug.Log("SC_PlayerScheduleRemove : " + _buff.result);
        }
    }

    /// <summary>
    /// Asks the server to run the scheduled event _ID at the given day and slot.
    /// </summary>
    public void EventRun(int _ID, int _day, int _startTime)
    {
        GameProtocolClient.CS_PlayerScheduleProceed cs = new GameProtocolClient.CS_PlayerScheduleProceed();
        cs.scheduleID = _ID;
        cs.day = _day;
        cs.time = _startTime;

        SendCmd(cs);
    }

    /// <summary>
    /// Each returned schedule state is saved before a single CheckState call after the loop. When
    /// the list is null, the state is not checked at all.
    /// </summary>
    public void RtEventRun(GameProtocolClient.SC_PlayerScheduleProceed _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                if (_buff.schedulelist != null)
                {
                    for (int i = 0; i < _buff.schedulelist.Length; i++)
                    {
                        MyGirl.sceneMgr.ykq.data.calendar.SaveCurrentEventState(_buff.schedulelist[i]);
                    }

                    MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
                }

                // sceneType picks the player: 1 opens the story view, 2 the phone chat and 3 the
                // WeiXin chat, each with command type STROY. Any other value opens nothing.
                if (_buff.sceneType == 1)
                {
                    MyGirl.sceneMgr.ykq.ui.stroy.StartStroy(_buff.storyID, YKQUiStroy.CommandType.STROY);
                }
                else if (_buff.sceneType == 2)
                {
                    MyGirl.sceneMgr.ykq.ui.phone.StartChat(_buff.storyID, YKQUiPhone.CommandType.STROY);
                }
                else if (_buff.sceneType == 3)
                {
                    MyGirl.sceneMgr.ykq.ui.weiXin.StartChat(_buff.storyID, YKQUiWeiXin.CommandType.STROY);
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.errorTip.EventRunFail(_buff.result);
            }

            Debug.Log("SC_PlayerScheduleProceed : " + _buff.result);
        }
    }

    /// <summary>
    /// _dialogueIDList must not be null here, since ToArray is called on it without a check.
    /// </summary>
    public void EventFinish(int _ID, int _day, int _startTime, List<int> _dialogueIDList)
    {
        GameProtocolClient.CS_PlayerScheduleFinish cs = new GameProtocolClient.CS_PlayerScheduleFinish();
        cs.scheduleID = _ID;
        cs.day = _day;
        cs.time = _startTime;
        cs.selectlist = _dialogueIDList.ToArray();

        SendCmd(cs);
    }

    /// <summary>
    /// The reward and the new progress are saved before UpdateRoleInfo, so the role panel already
    /// shows the reward.
    /// </summary>
    public void RtEventFinish(GameProtocolClient.SC_PlayerScheduleFinish _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.role.SaveRewardInfo(_buff.reward);
                MyGirl.sceneMgr.ykq.data.calendar.SaveCurrentEvent(_buff.scheduleproceed.week, _buff.scheduleproceed.day, _buff.scheduleproceed.time);

                MyGirl.sceneMgr.ykq.ui.UpdateRoleInfo();

                // Schedule states are updated, and the week view checked, only when the reply
                // carries a list.
                if (_buff.schedulelist != null)
                {
                    for (int i = 0; i < _buff.schedulelist.Length; i++)
                    {
                        MyGirl.sceneMgr.ykq.data.calendar.SaveCurrentEventState(_buff.schedulelist[i]);
                    }

                    MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
                }

                // The settlement panel gets its reward and item data before Show, so it opens
                // already filled.
                MyGirl.sceneMgr.ykq.ui.settlement.SetRewardData(_buff.reward, _buff.itemList);
                MyGirl.sceneMgr.ykq.ui.settlement.Show();
            }
        }
        else
        {
            Debug.Log("SC_PlayerScheduleFinish : " + _buff.result);
        }
    }

    /// <summary>
    /// Moves the calendar to a new week. The schedule is saved with restart 0, and role.week is set
    /// to the new indexweek together with the new progress.
    /// </summary>
    public void RtNextWeek(GameProtocolClient.SC_PlayerScheduleNext _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.calendar.SaveCalendar(_buff.schedulelist.indexweek, _buff.schedulelist.ScheduleList, 0);
                MyGirl.sceneMgr.ykq.data.role.week = _buff.schedulelist.indexweek;
                MyGirl.sceneMgr.ykq.data.calendar.SaveCurrentEvent(_buff.scheduleproceed.week, _buff.scheduleproceed.day, _buff.scheduleproceed.time);

                // All old events are removed from the view before the redraw, and the week
                // selector opens once the view is up to date.
                MyGirl.sceneMgr.ykq.ui.calendar.week.DelAllEvent();
                MyGirl.sceneMgr.ykq.ui.calendar.UpdateCalendarAll();
                MyGirl.sceneMgr.ykq.ui.calendar.week.CheckState();
                MyGirl.sceneMgr.ykq.ui.calendar.selectWeek.Open();
            }
        }
        else
        {
            Debug.Log("SC_PlayerScheduleNext : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request for the WeiXin chat records.
    /// </summary>
    public void GetWeiXinRecordList()
    {
        GameProtocolClient.CS_PlayerWechatList cs = new GameProtocolClient.CS_PlayerWechatList();

        SendCmd(cs);
    }

    /// <summary>
    /// On success the reply's whole list is handed to SaveRecordList; failure is only logged.
    /// </summary>
    public void RtGetWeiXinRecordList(GameProtocolClient.SC_PlayerWechatList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.weiXin.SaveRecordList(_buff.wechatlist);
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatList : " + _buff.result);
        }
    }

    /// <summary>
    /// An added record is handled exactly like a full list reply: the reply's whole wechatlist goes
    /// to the same SaveRecordList.
    /// </summary>
    public void RtAddWeiXinRecord(GameProtocolClient.SC_PlayerWechatAdd _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.weiXin.SaveRecordList(_buff.wechatlist);
            }
        }
        else
        {
            Debug.Log("SC_PlayerWechatAdd : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request for the phone call records.
    /// </summary>
    public void GetPhoneRecordList()
    {
        GameProtocolClient.CS_PlayerPhoneList cs = new GameProtocolClient.CS_PlayerPhoneList();

        SendCmd(cs);
    }

    /// <summary>
    /// On success the reply's whole list is handed to SaveRecordList; failure is only logged.
    /// </summary>
    public void RtGetPhoneRecordList(GameProtocolClient.SC_PlayerPhoneList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.phone.SaveRecordList(_buff.phonelist);
            }
        }
        else
        {
            Debug.Log("SC_PlayerPhoneList : " + _buff.result);
        }
    }

    /// <summary>
    /// Like the WeiXin case, an added record passes the reply's whole phonelist to SaveRecordList.
    /// </summary>
    public void RtAddPhoneRecord(GameProtocolClient.SC_PlayerPhoneAdd _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.phone.SaveRecordList(_buff.phonelist);
            }
        }
        else
        {
            Debug.Log("SC_PlayerPhoneAdd : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request for the player's item list.
    /// </summary>
    public void GetEquipList()
    {
        GameProtocolClient.CS_PlayerItemList cs = new GameProtocolClient.CS_PlayerItemList();

        SendCmd(cs);
    }

    /// <summary>
    /// The item list is saved before three views redraw from it: the bag, the gallery's info bar
    /// and the wardrobe's info bar.
    /// </summary>
    public void RtGetEquipList(GameProtocolClient.SC_PlayerItemList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.equip.SaveEquipList(_buff.itemList);
                MyGirl.sceneMgr.ykq.ui.bag.UpdateUi();
                MyGirl.sceneMgr.ykq.ui.gallery.myInfo.UpdateUi();
                MyGirl.sceneMgr.ykq.ui.wardrobe.myInfo.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerItemList : " + _buff.result);
        }
    }

    /// <summary>
    /// This change notice has no result code. Type 0 adds the listed items and type 1 removes them.
    /// Any other type changes no data, but the three views still refresh.
    /// </summary>
    public void RtEquipChange(GameProtocolClient.SC_PlayerItemChange _buff)
    {
        if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
        {
            if (_buff.type == 0)
            {
                MyGirl.sceneMgr.ykq.data.equip.AddEquip(_buff.itemList);
            }
            else if (_buff.type == 1)
            {
                MyGirl.sceneMgr.ykq.data.equip.DelEquip(_buff.itemList);
            }

            MyGirl.sceneMgr.ykq.ui.bag.UpdateUi();
            MyGirl.sceneMgr.ykq.ui.gallery.myInfo.UpdateUi();
            MyGirl.sceneMgr.ykq.ui.wardrobe.myInfo.UpdateUi();
        }
    }

    /// <summary>
    /// Asks to use _count of the item _ID.
    /// </summary>
    public void UseEquip(int _ID, int _count)
    {
        GameProtocolClient.CS_PlayerUseItem cs = new GameProtocolClient.CS_PlayerUseItem();
        cs.itemid = _ID;
        cs.itemcount = _count;

        SendCmd(cs);
    }

    /// <summary>
    /// The prize tip shows the item ID and count from the reply, which may differ from the values
    /// in the request.
    /// </summary>
    public void RtUseEquip(GameProtocolClient.SC_PlayerUseItem _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.UseEquip(_buff.itemid, _buff.itemcount);
            }
        }
        else
        {
            Debug.Log("SC_PlayerUseItem : " + _buff.result);
        }
    }

    /// <summary>
    /// Uses an item on the given WeiXin ID, sending the item ID, the count and the WeiXin ID
    /// string.
    /// </summary>
    public void UseWeiXinEquip(int _ID, int _count, string _weiXin)
    {
        GameProtocolClient.CS_WXVideoChat cs = new GameProtocolClient.CS_WXVideoChat();
        cs.itemid = _ID;
        cs.count = _count;
        cs.wechatid = _weiXin;

        SendCmd(cs);
    }

    /// <summary>
    /// Success shows the used item and a fixed tip text. Failure shows a fixed failure tip through
    /// sceneMgr.tip, which does not depend on the YKQ scene.
    /// </summary>
    public void RtUseWeiXinEquip(GameProtocolClient.SC_WXVideoChat _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.UseEquip(_buff.itemid, _buff.count);
                MyGirl.sceneMgr.tip.OpenTip("可晴接受了你的邀请", true);
            }
        }
        else
        {
            MyGirl.sceneMgr.tip.OpenTip("道具使用失败", true);
            Debug.Log("SC_WXVideoChat : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request for the daily sign-in state.
    /// </summary>
    public void GetSignInfo()
    {
        GameProtocolClient.CS_PlayerSignInfo cs = new GameProtocolClient.CS_PlayerSignInfo();

        SendCmd(cs);
    }

    /// <summary>
    /// The day and sign type are stored on the sign data before the sign panel redraws from them.
    /// </summary>
    public void RtGetSignInfo(GameProtocolClient.SC_PlayerSignInfo _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.sign.day = _buff.day;
                MyGirl.sceneMgr.ykq.data.sign.signType = _buff.type;
                MyGirl.sceneMgr.ykq.ui.sign.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerSignInfo : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty sign-in request.
    /// </summary>
    public void Sign()
    {
        GameProtocolClient.CS_PlayerSign cs = new GameProtocolClient.CS_PlayerSign();

        SendCmd(cs);
    }

    /// <summary>
    /// Only a failed sign-in leaves a trace, as a log line with the result code.
    /// </summary>
    public void RtSign(GameProtocolClient.SC_PlayerSign _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
            }
        }
        else
        {
            Debug.Log("SC_PlayerSign : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request for the memory list.
    /// </summary>
    public void GetMemoryList()
    {
        GameProtocolClient.CS_PlayerMemory cs = new GameProtocolClient.CS_PlayerMemory();

        SendCmd(cs);
    }

    /// <summary>
    /// On success the reply's memory list is stored through SaveVideoList; failure is only logged.
    /// </summary>
    public void RtGetMemoryList(GameProtocolClient.SC_PlayerMemory _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.viedo.SaveVideoList(_buff.memorylist);
            }
        }
        else
        {
            Debug.Log("SC_PlayerMemory : " + _buff.result);
        }
    }

    /// <summary>
    /// New memories go through AddVideo, unlike the full list's SaveVideoList, and the gallery is
    /// then redrawn.
    /// </summary>
    public void RtAddMemory(GameProtocolClient.SC_AddMemory _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.viedo.AddVideo(_buff.memorylist);
                MyGirl.sceneMgr.ykq.ui.gallery.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_AddMemory : " + _buff.result);
        }
    }

    /// <summary>
    /// Both unlock requests use CS_MomoryUnLocked. This one sets only momoryid and leaves textureid
    /// unset.
    /// </summary>
    public void BuyMomeryVideo(int _ID)
    {
        GameProtocolClient.CS_MomoryUnLocked cs = new GameProtocolClient.CS_MomoryUnLocked();
        cs.momoryid = _ID;

        SendCmd(cs);
    }

    /// <summary>
    /// Sets only textureid and leaves momoryid unset. Replies to either request come to
    /// RtBuyMomery.
    /// </summary>
    public void BuyMomeryPicture(int _ID)
    {
        GameProtocolClient.CS_MomoryUnLocked cs = new GameProtocolClient.CS_MomoryUnLocked();
        cs.textureid = _ID;

        SendCmd(cs);
    }

    /// <summary>
    /// Success redraws only the gallery's info bar; failure passes the result code to the gallery's
    /// BuyMomeryFail.
    /// </summary>
    public void RtBuyMomery(GameProtocolClient.SC_MomoryUnLocked _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gallery.myInfo.UpdateUi();
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gallery.BuyMomeryFail(_buff.result);
            }

            Debug.Log("SC_MomoryUnLocked : " + _buff.result);
        }
    }

    /// <summary>
    /// Asks to set the main screen's background scene to _ID.
    /// </summary>
    public void ChangeIndexBg(int _ID)
    {
        GameProtocolClient.CS_PlayerChangeSceneId cs = new GameProtocolClient.CS_PlayerChangeSceneId();
        cs.sceneid = _ID;

        SendCmd(cs);
    }

    /// <summary>
    /// The confirmed sceneid is stored as indexBgID before ChangeBgVideo, so the new video is
    /// loaded from the new ID. The gallery and wardrobe are then redrawn.
    /// </summary>
    public void RtChangeIndexBg(GameProtocolClient.SC_PlayerChangeSceneId _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.role.indexBgID = _buff.sceneid;
                MyGirl.sceneMgr.ykq.ui.index.ChangeBgVideo();
                MyGirl.sceneMgr.ykq.ui.gallery.UpdateUi();
                MyGirl.sceneMgr.ykq.ui.wardrobe.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerChangeSceneId : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request for the memo list.
    /// </summary>
    public void GetMemorandumList()
    {
        GameProtocolClient.CS_PlayerWorkPlanList cs = new GameProtocolClient.CS_PlayerWorkPlanList();

        SendCmd(cs);
    }

    /// <summary>
    /// On success the list is saved before the memo panel redraws from it.
    /// </summary>
    public void RtGetMemorandumList(GameProtocolClient.SC_PlayerWorkPlanList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.memorandum.SaveMemorandumList(_buff.workplanlist);
                MyGirl.sceneMgr.ykq.ui.memorandum.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerWorkPlanList : " + _buff.result);
        }
    }

    /// <summary>
    /// Asks for the reward of the memo entry at _index.
    /// </summary>
    public void MemorandumGetPrize(int _index)
    {
        GameProtocolClient.CS_PlayerWorkPlanReward cs = new GameProtocolClient.CS_PlayerWorkPlanReward();
        cs.idx = _index;

        SendCmd(cs);
    }

    /// <summary>
    /// On success the memo panel's GetPrize is called; no data is changed here.
    /// </summary>
    public void RtMemorandumGetPrize(GameProtocolClient.SC_PlayerWorkPlanReward _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.memorandum.GetPrize();
            }
        }
        else
        {
            Debug.Log("SC_PlayerWorkPlanReward : " + _buff.result);
        }
    }

    /// <summary>
    /// Update notices go through UpdateMemorandum rather than SaveMemorandumList, and the panel is
    /// redrawn after that.
    /// </summary>
    public void RtMemorandumUpdate(GameProtocolClient.SC_PlayerWorkPlanUpdate _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.memorandum.UpdateMemorandum(_buff.workplanlist);
                MyGirl.sceneMgr.ykq.ui.memorandum.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_PlayerWorkPlanUpdate : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request for the event data list.
    /// </summary>
    public void GetEventDataList()
    {
        GameProtocolClient.CS_PlayerEventList cs = new GameProtocolClient.CS_PlayerEventList();

        SendCmd(cs);
    }

    /// <summary>
    /// There is no result or scene check here, so sceneMgr.ykq must be non-null when this reply
    /// arrives.
    /// </summary>
    public void RtGetEventDataList(GameProtocolClient.SC_PlayerEventList _buff)
    {
        MyGirl.sceneMgr.ykq.data.role.SaveEventList(_buff.eventList);
    }

    /// <summary>
    /// Sends an empty request for the shop's item and charge lists.
    /// </summary>
    public void GetShopList()
    {
        GameProtocolClient.CS_MarketChargeList cs = new GameProtocolClient.CS_MarketChargeList();

        SendCmd(cs);
    }

    /// <summary>
    /// Like RtGetEventDataList, this needs sceneMgr.ykq to exist. Both lists are saved before the
    /// shop panel redraws.
    /// </summary>
    public void RtGetShopList(GameProtocolClient.SC_MarketChargeList _buff)
    {
        MyGirl.sceneMgr.ykq.data.shop.SaveBuyList(_buff.buyitemList);
        MyGirl.sceneMgr.ykq.data.shop.SaveFirstList(_buff.chargeList);
        MyGirl.sceneMgr.ykq.ui.shop.UpdateUi();
    }

    /// <summary>
    /// Asks to buy _count units of shop item _ID.
    /// </summary>
    public void ShopBuy(int _ID, int _count)
    {
        GameProtocolClient.CS_MarketItem cs = new GameProtocolClient.CS_MarketItem();
        cs.count = _count;
        cs.id = _ID;

        SendCmd(cs);
    }

    /// <summary>
    /// A purchase can be started from the power-buy tips on four screens: index, calendar, daily
    /// and story line. Each of the four tips gets the bought ID, and each decides for itself
    /// whether that ID is its own.
    /// </summary>
    public void RtShopBuy(GameProtocolClient.SC_MarketItem _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.index.myInfo.buyPowerTip.BuyComplete(_buff.id);
                MyGirl.sceneMgr.ykq.ui.calendar.myInfo.buyPowerTip.BuyComplete(_buff.id);
                MyGirl.sceneMgr.ykq.ui.daily.myInfo.buyPowerTip.BuyComplete(_buff.id);
                MyGirl.sceneMgr.ykq.ui.stroyLine.myInfo.buyPowerTip.BuyComplete(_buff.id);
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                // Each tip's BuyFail returns true if the tip accepts the failure, and every such
                // screen then opens its fail tip with the result code. The shop panel is told only
                // when no tip accepted it and the shop is active. For example, a buy from the shop
                // with all four tips returning false and the shop visible ends in
                // shop.BuyFail(result).
                bool handled = false;

                if (MyGirl.sceneMgr.ykq.ui.index.myInfo.buyPowerTip.BuyFail())
                {
                    handled = true;
                    MyGirl.sceneMgr.ykq.ui.index.myInfo.OpenBuyPowerFailTip(_buff.result);
                }
                if (MyGirl.sceneMgr.ykq.ui.calendar.myInfo.buyPowerTip.BuyFail())
                {
                    handled = true;
                    MyGirl.sceneMgr.ykq.ui.calendar.myInfo.OpenBuyPowerFailTip(_buff.result);
                }
                if (MyGirl.sceneMgr.ykq.ui.daily.myInfo.buyPowerTip.BuyFail())
                {
                    handled = true;
                    MyGirl.sceneMgr.ykq.ui.daily.myInfo.OpenBuyPowerFailTip(_buff.result);
                }
                if (MyGirl.sceneMgr.ykq.ui.stroyLine.myInfo.buyPowerTip.BuyFail())
                {
                    handled = true;
                    MyGirl.sceneMgr.ykq.ui.stroyLine.myInfo.OpenBuyPowerFailTip(_buff.result);
                }

                if(!handled && MyGirl.sceneMgr.ykq.ui.shop.gameObject.activeSelf)
                {
                    MyGirl.sceneMgr.ykq.ui.shop.BuyFail(_buff.result);
                }
            }

            Debug.Log("SC_MarketItem : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request for the activity list.
    /// </summary>
    public void GetActivityList()
    {
        GameProtocolClient.CS_BillActivityList cs = new GameProtocolClient.CS_BillActivityList();

        SendCmd(cs);
    }

    /// <summary>
    /// On success the activity list is saved before the activity panel redraws from it.
    /// </summary>
    public void GetRtActivityList(GameProtocolClient.SC_BillActivityList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.activity.SaveActivityList(_buff.playeractivitylist);
                MyGirl.sceneMgr.ykq.ui.activity.UpdateUi();
            }
        }
        else
        {
            Debug.Log("SC_BillActivityList : " + _buff.result);
        }
    }

    /// <summary>
    /// Asks for the reward of activity task _ID.
    /// </summary>
    public void ActivityPrize(int _ID)
    {
        GameProtocolClient.CS_BillActivityReward cs = new GameProtocolClient.CS_BillActivityReward();
        cs.taskid = _ID;

        SendCmd(cs);
    }

    /// <summary>
    /// On success EndData is called on the role copy before Clear, so it runs while the copy still
    /// holds its data.
    /// </summary>
    public void RtActivityPrize(GameProtocolClient.SC_BillActivityReward _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.roleCopy.EndData();
                MyGirl.sceneMgr.ykq.data.roleCopy.Clear();
            }
        }
        else
        {
            Debug.Log("SC_BillActivityReward : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request for the live-board info.
    /// </summary>
    public void GetLiveInfo()
    {
        GameProtocolClient.CS_BillBoard cs = new GameProtocolClient.CS_BillBoard();

        SendCmd(cs);
    }

    /// <summary>
    /// The whole reply object goes to SaveInfo, and the live panel then checks the saved data.
    /// </summary>
    public void RtGetLiveInfo(GameProtocolClient.SC_BillBoard _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.live.SaveInfo(_buff);
                MyGirl.sceneMgr.ykq.ui.live.CheckData();
            }
        }
        else
        {
            Debug.Log("SC_BillBoard : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends the exchange key string unchanged.
    /// </summary>
    public void PlayerKey(string _key)
    {
        GameProtocolClient.CS_PlayerApplyKey cs = new GameProtocolClient.CS_PlayerApplyKey();
        cs.applykey = _key;

        SendCmd(cs);
    }

    /// <summary>
    /// The exchange panel is told first. Then one prize tip is shown for each item in applykeyList,
    /// and a null list shows none.
    /// </summary>
    public void RtPlayerKey(GameProtocolClient.SC_PlayerApplyKey _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gameSet.exchange.ExchangeComplete();

                if (_buff.applykeyList != null)
                {
                    for (int i = 0; i < _buff.applykeyList.Length; i++)
                    {
                        MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(_buff.applykeyList[i].itemid, _buff.applykeyList[i].itemcount);
                    }
                }
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                // The exchange panel gets the result code.
                MyGirl.sceneMgr.ykq.ui.gameSet.exchange.ExchangeFail(_buff.result);
            }

            Debug.Log("SC_PlayerApplyKey : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty click notice.
    /// </summary>
    public void LiveBtnClick()
    {
        GameProtocolClient.CS_BillBoardClick cs = new GameProtocolClient.CS_BillBoardClick();

        SendCmd(cs);
    }

    /// <summary>
    /// Sends an empty heartbeat message each time it is called.
    /// </summary>
    public void Heart()
    {
        GameProtocolClient.CS_SESSION_HB cs = new GameProtocolClient.CS_SESSION_HB();

        SendCmd(cs);
    }

    /// <summary>
    /// The player ID is read from the YKQ role data, so sceneMgr.ykq must exist when this is
    /// called.
    /// </summary>
    public void ReStart()
    {
        GameProtocolClient.CS_ReStart cs = new GameProtocolClient.CS_ReStart();
        cs.playerid = MyGirl.sceneMgr.ykq.data.role.playerID;

        SendCmd(cs);
    }

    /// <summary>
    /// Both outcomes go to the story part of the game-settings panel, as ReStartComplete or
    /// ReStartFail with the code.
    /// </summary>
    public void RtReStart(GameProtocolClient.SC_ReStart _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gameSet.stroy.ReStartComplete();
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gameSet.stroy.ReStartFail(_buff.result);
            }

            Debug.Log("SC_ReStart : " + _buff.result);
        }
    }


    /// <summary>
    /// The verification code, phone number and password are copied into the message as given.
    /// </summary>
    public void LinkPhone(string _verificationCode, string _phoneNumber, string _password)
    {
        GameProtocolClient.CS_LinkMobilePhone cs = new GameProtocolClient.CS_LinkMobilePhone();
        cs.authcode = _verificationCode;
        cs.phoneid = _phoneNumber;
        cs.password = _password;

        SendCmd(cs);
    }

    /// <summary>
    /// Both outcomes go to the phone-register panel, as LinkPhoneComplete or LinkPhoneFail with the
    /// code.
    /// </summary>
    public void RtLinkPhone(GameProtocolClient.SC_LinkMobilePhone _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gameSet.phoneRegister.LinkPhoneComplete();
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gameSet.phoneRegister.LinkPhoneFail(_buff.result);
            }

            Debug.Log("SC_LinkMobilePhone : " + _buff.result);
        }
    }

    public void LinkWeiXin(string _nickName, string _unionID)
    {
        GameProtocolClient.CS_LinkWeChat cs = new GameProtocolClient.CS_LinkWeChat();
        // iconurl is always the constant "1"; only the nickname and union ID come from the
        // arguments.
        cs.iconurl = "1";
        cs.nickname = _nickName;
        cs.wechatuid = _unionID;

        SendCmd(cs);
    }

    /// <summary>
    /// Both outcomes go to the game-settings panel; the failure log uses the label RtLinkWeiXin.
    /// </summary>
    public void RtLinkWeiXin(GameProtocolClient.SC_LinkWeChat _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gameSet.LinkWeiXinComplete();
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gameSet.LinkWeiXinFail(_buff.result);
            }

            Debug.Log("RtLinkWeiXin : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request for the wardrobe list.
    /// </summary>
    public void GetWardrobeList()
    {
        GameProtocolClient.CS_PlayerClothesList cs = new GameProtocolClient.CS_PlayerClothesList();

        SendCmd(cs);
    }
    /// <summary>
    /// The full clothes list is stored with SaveVideoList. Unlike an added item, it does not redraw
    /// the wardrobe.
    /// </summary>
    public void RtGetWardrobeList(GameProtocolClient.SC_PlayerClothesList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.wardrobe.SaveVideoList(_buff.clothesList);
            }

        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
            }
            Debug.Log("SC_PlayerClothesList : " + _buff.result);
        }
    }

    /// <summary>
    /// Added clothes go through AddVideo, and the wardrobe is then redrawn.
    /// </summary>
    public void RtAddWardrobeList(GameProtocolClient.SC_AddClothes _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.wardrobe.AddVideo(_buff.clothesList);
                MyGirl.sceneMgr.ykq.ui.wardrobe.UpdateUi();
            }

        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
            }
            Debug.Log("SC_PlayerClothesList : " + _buff.result);
        }
    }

    /// <summary>
    /// Asks to unlock clothing item _ID.
    /// </summary>
    public void UnlockWardrobe(int _ID)
    {
        GameProtocolClient.CS_UnlockClothes cs = new GameProtocolClient.CS_UnlockClothes();
        cs.clothid = _ID;

        SendCmd(cs);
    }

    /// <summary>
    /// Only a failure reaches the wardrobe, through UnlockWardrobeFail with the result code.
    /// </summary>
    public void RtUnlockWardrobe(GameProtocolClient.SC_UnlockClothes _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
            }

        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.wardrobe.UnlockWardrobeFail(_buff.result);
            }
            Debug.Log("SC_UnlockClothes : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty unlock request.
    /// </summary>
    public void UnLockHyVideo()
    {
        GameProtocolClient.CS_PlayerMainVideoUnlocked cs = new GameProtocolClient.CS_PlayerMainVideoUnlocked();

        SendCmd(cs);
    }

    /// <summary>
    /// Both outcomes go to the gallery, as BuyHyComplete or BuyHyFail with the code.
    /// </summary>
    public void RtUnLockHyVideo(GameProtocolClient.SC_PlayerMainVideoUnlocked _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gallery.BuyHyComplete();
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.gallery.BuyHyFail(_buff.result);
            }
            Debug.Log("SC_PlayerMainVideoUnlocked : " + _buff.result);
        }
    }

    /// <summary>
    /// The guide ID is sent in the message's step field.
    /// </summary>
    public void SaveGuide(int _guideID)
    {
        GameProtocolClient.CS_PlayerGuideStep cs = new GameProtocolClient.CS_PlayerGuideStep();
        cs.step = _guideID;

        SendCmd(cs);
    }

    /// <summary>
    /// Only a failure is logged; success changes no data here.
    /// </summary>
    public void RtSaveGuide(GameProtocolClient.SC_PlayerGuideStep _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
            }

        }
        else
        {
            Debug.Log("SC_PlayerGuideStep : " + _buff.result);
        }
    }

    /// <summary>
    /// DailyRun and StroyRun share CS_PlayerProcessScheme and both replies reach
    /// RtDailyStroyLineRun. A daily run sends its type with schemeid 0; for example, DailyRun(2)
    /// sends type 2 and schemeid 0.
    /// </summary>
    public void DailyRun(int _dailyType)
    {
        GameProtocolClient.CS_PlayerProcessScheme cs = new GameProtocolClient.CS_PlayerProcessScheme();
        cs.type = _dailyType;
        cs.schemeid = 0;

        SendCmd(cs);
    }

    /// <summary>
    /// A story-line run sends the scheme ID with type 0, the reverse of DailyRun.
    /// </summary>
    public void StroyRun(int _ID)
    {
        GameProtocolClient.CS_PlayerProcessScheme cs = new GameProtocolClient.CS_PlayerProcessScheme();
        cs.schemeid = _ID;
        cs.type = 0;

        SendCmd(cs);
    }

    /// <summary>
    /// As in RtEventRun, scene type 1/2/3 opens the story, phone or WeiXin view, but with command
    /// type STROY_LINE. The reply does not tell a daily run from a story-line run.
    /// </summary>
    public void RtDailyStroyLineRun(GameProtocolClient.SC_PlayerProcessScheme _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                if (_buff.scenetype == 1)
                {
                    MyGirl.sceneMgr.ykq.ui.stroy.StartStroy(_buff.storyid, YKQUiStroy.CommandType.STROY_LINE);
                }
                else if (_buff.scenetype == 2)
                {
                    MyGirl.sceneMgr.ykq.ui.phone.StartChat(_buff.storyid, YKQUiPhone.CommandType.STROY_LINE);
                }
                else if (_buff.scenetype == 3)
                {
                    MyGirl.sceneMgr.ykq.ui.weiXin.StartChat(_buff.storyid, YKQUiWeiXin.CommandType.STROY_LINE);
                }
            }
        }
        else
        {
            // Since the reply does not say which panel asked, the failure goes to every active
            // panel: both if both are open, none if neither is.
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
                {
                    MyGirl.sceneMgr.ykq.ui.stroyLine.LoveRunFail(_buff.result);
                }

                if (MyGirl.sceneMgr.ykq.ui.daily.gameObject.activeSelf)
                {
                    MyGirl.sceneMgr.ykq.ui.daily.RunFail(_buff.result);
                }
            }

            Debug.Log("SC_PlayerProcessScheme : " + _buff.result);
        }
    }

    /// <summary>
    /// Same field pattern as DailyRun, using the fast message.
    /// </summary>
    public void DailyFastRun(int _dailyType)
    {
        GameProtocolClient.CS_PlayerFastProcessScheme cs = new GameProtocolClient.CS_PlayerFastProcessScheme();
        cs.type = _dailyType;
        cs.schemeid = 0;

        SendCmd(cs);
    }

    /// <summary>
    /// On success the daily panel gets the reply's type, secend and schemeid.
    /// </summary>
    public void RtDailyFastRun(GameProtocolClient.SC_PlayerFastProcessScheme _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.daily.RunDailyFastCopmlete(_buff.type, _buff.secend, _buff.schemeid);
            }

        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.daily.RunFail(_buff.result);
            }
            Debug.Log("SC_PlayerFastProcessScheme : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request to unlock fast runs.
    /// </summary>
    public void UnlockDailyFast()
    {
        GameProtocolClient.CS_UnlockPlayerFastScheme cs = new GameProtocolClient.CS_UnlockPlayerFastScheme();

        SendCmd(cs);
    }

    /// <summary>
    /// Both outcomes go to the daily panel, as BuyFastComplete or BuyFastFail with the code.
    /// </summary>
    public void RtUnlockDailyFast(GameProtocolClient.SC_UnlockPlayerFastScheme _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.daily.BuyFastComplete();
            }
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.daily.BuyFastFail(_buff.result);
            }
            Debug.Log("SC_UnlockPlayerFastScheme : " + _buff.result);
        }
    }

    /// <summary>
    /// The guide ID and guide step default to 0. The dialogue choices are copied only when the list
    /// is non-null; otherwise selectlist is left unset.
    /// </summary>
    public void DailyStroyLineFinish(int _ID, List<int> _dialogueIDList, int _guideID = 0, int _guideSkip = 0)
    {
        GameProtocolClient.CS_PlayerFinishScheme cs = new GameProtocolClient.CS_PlayerFinishScheme();
        cs.schemeid = _ID;
        cs.guideid = _guideID;
        cs.guidestepid = _guideSkip;
        if (_dialogueIDList != null)
        {
            cs.selectlist = _dialogueIDList.ToArray();
        }
        else
        {
            _dialogueIDList = null;
        }

        SendCmd(cs);
    }

    /// <summary>
    /// On success the reward is saved and the role panel refreshed before the settlement panel is
    /// filled and shown.
    /// </summary>
    public void RtDailyStroyLineFinish(GameProtocolClient.SC_PlayerFinishScheme _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.role.SaveRewardInfo(_buff.reward);
                MyGirl.sceneMgr.ykq.ui.UpdateRoleInfo();
                MyGirl.sceneMgr.ykq.ui.daily.Settlement();
                MyGirl.sceneMgr.ykq.ui.settlement.SetRewardData(_buff.reward, _buff.itemList);
                MyGirl.sceneMgr.ykq.ui.settlement.Show();
            }
        }
        else
        {
            // The daily panel's Settlement runs on failure too, before the error tip is shown with
            // the result code.
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.ui.daily.Settlement();
                MyGirl.sceneMgr.ykq.ui.errorTip.DailyStroyLineEventFinishFail(_buff.result);
            }
            Debug.Log("SC_PlayerFinishScheme : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty request for the story-line list.
    /// </summary>
    public void GetStroyLine()
    {
        GameProtocolClient.CS_PlayerMainSchemeList cs = new GameProtocolClient.CS_PlayerMainSchemeList();

        SendCmd(cs);
    }

    /// <summary>
    /// The full list reply stores mainid, state and unlocklist, then calls CheckLoveBtnEffect with
    /// true. An added entry calls it with false.
    /// </summary>
    public void RtGetStroyLine(GameProtocolClient.SC_PlayerMainSchemeList _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.stroyLine.SaveStroyLine(_buff.mainid, _buff.state, _buff.unlocklist);
                MyGirl.sceneMgr.ykq.ui.stroyLine.UpdateUi();
                MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
            }
        }
        else
        {
            Debug.Log("SC_PlayerMainSchemeList : " + _buff.result);
        }
    }

    /// <summary>
    /// Adds one story line by mainid and state, then redraws the story-line panel.
    /// </summary>
    public void RtStroyLineAdd(GameProtocolClient.SC_PlayerSchemeAdd _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.stroyLine.AddStroyLine(_buff.mainid, _buff.state);
                MyGirl.sceneMgr.ykq.ui.stroyLine.UpdateUi();
                MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(false);
            }
        }
        else
        {
            Debug.Log("SC_PlayerSchemeAdd : " + _buff.result);
        }
    }

    /// <summary>
    /// Sends an empty power-claim request.
    /// </summary>
    public void PowerReceive()
    {
        GameProtocolClient.CS_PlayerPowerReward cs = new GameProtocolClient.CS_PlayerPowerReward();

        SendCmd(cs);
    }

    /// <summary>
    /// The claimed power is added to the role, and GetMyInfoFinish runs as after a full info reply.
    /// A tip is then shown whose text comes from the language table.
    /// </summary>
    public void RtPowerReceive(GameProtocolClient.SC_PlayerPowerReward _buff)
    {
        if (_buff.result == 0)
        {
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
            {
                MyGirl.sceneMgr.ykq.data.role.PowerReceive(_buff.power);
                MyGirl.sceneMgr.ykq.GetMyInfoFinish();
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Index(14), true);
            }
        }
        else
        {
            // The failure code goes to the error tip's PowerReceiveFail.
            MyGirl.sceneMgr.ykq.ui.errorTip.PowerReceiveFail(_buff.result);
            Debug.Log("SC_PlayerPowerReward : " + _buff.result);
        }
    }

    /// <summary>
    /// This notice's result field is stored as the claim state rather than tested. After that the
    /// power button effect on the index screen is turned off.
    /// </summary>
    public void RtPowerReceiveInfo(GameProtocolClient.SC_PlayerNotifyPowerReward _buff)
    {
        if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
        {
            MyGirl.sceneMgr.ykq.data.powerReceive.SaveReceiveState(_buff.result);
            MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(false);
        }
    }

    /// <summary>
    /// The bought item is looked up in the YKQ config by buyId, and an ID that isn't found does
    /// nothing.
    /// </summary>
    public void RtPaymentDone(GameProtocolClient.SC_NotifyPaymentDone _buff)
    {
        ConfigDefYKQ.YKQShop shopItem = MyGirl.configMgr.ykq.GetShopItem(_buff.buyId);

        if (shopItem != null)
        {
            // Type 4 items finish through the gift-bag panel with the item's ID and title, which
            // needs the YKQ scene. Every other type shows a shop tip from the language table,
            // whichever scene is active.
            if (shopItem.type == 4)
            {
                if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
                {
                    MyGirl.sceneMgr.ykq.ui.index.giftBag.BuyGiftBagComplete(shopItem.id, shopItem.title);
                }
            }
            else
            {
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Shop(1), true);
            }
        }
    }
}
