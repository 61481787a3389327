/*
 * Turns each incoming server message into a queued entry of command id, sub-command name and
 * message, and later replays the entries in arrival order into MyGirl.commandMgr.Analytical from
 * CheckParamQueue. Init must run before any handler, Clear or CheckParamQueue, because the queue
 * only exists after it. The queue is a synchronized wrapper, so enqueuing and draining can run on
 * different threads. Every handler drops its session argument and puts exactly one entry on the
 * queue, except the empty handlers, whose messages are discarded.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using GameProtocolClient;
using SteamDWDLL;

public class NetCallbackYKQ : MessageHandler
{

	/// <summary>
	/// Null until Init runs. Each element is an ArrayList laid out as [int command, string
	/// sub-command, message], built by MethodViewResponse.
	/// </summary>
	public Queue _paramQueue;

	/// <summary>
	/// Does no setup; callers must call Init before using the queue.
	/// </summary>
	public NetCallbackYKQ ()
	{
	}

	public void Init ()
	{
		// The synchronized wrapper serializes each Enqueue, Dequeue, Count, ToArray and Clear
		// call, but not a sequence of them.
		_paramQueue = Queue.Synchronized (new Queue ());
	}
	
	/// <summary>
	/// Drops every entry that CheckParamQueue has not yet dispatched.
	/// </summary>
	public void Clear ()
	{
		_paramQueue.Clear();
	}
	
	/// <summary>
	/// Dispatches each pending entry once and removes it. For example, [YKQ, "RtLogin", msg]
	/// becomes Analytical(YKQ, "RtLogin", new object[] { msg }). Entries enqueued while this runs
	/// fall outside the ToArray snapshot and wait for the next call.
	/// </summary>
	public void CheckParamQueue ()
	{
		lock (_paramQueue) {
			if (_paramQueue.Count > 0) {
				// Works on a snapshot so the loop never enumerates the live queue while it is
				// being dequeued.
				Array list = _paramQueue.ToArray ();
				
				foreach (ArrayList queued in list) {
					// Works on a copy so the RemoveAt calls below leave the queued list unchanged.
					ArrayList entry = new ArrayList (queued);
					try {
					// An entry with a null head is not dispatched, but the finally block still
					// dequeues it.
					if (entry [0] != null) {
						// The cast throws if slot 0 is not a boxed int. The finally block still
						// removes the entry, and the exception then ends the loop, leaving the
						// rest of the snapshot queued for the next call.
						int cmd = (int)entry [0];
						entry.RemoveAt (0);
						string subcmd = (string)entry [0];
						entry.RemoveAt (0);
						// After the two header slots are stripped, any remaining items become the
						// parameter array; with none left, Analytical gets null. Every entry built
						// by the handlers below carries one message, so param is a one-element
						// array.
						object[] param = entry.Count > 0 ? entry.ToArray () : null;
						// When the command manager is missing, the entry is still dequeued, so its
						// message is lost rather than retried.
						if (MyGirl.commandMgr != null) {
							MyGirl.commandMgr.Analytical (cmd, subcmd, param);
						}
					} 
					} finally {
						// Dequeue removes the head of the queue. That head is the entry just
						// handled, because the snapshot is walked front to back in the queue's
						// FIFO order. Doing this in finally keeps the queue in step with the
						// snapshot even when dispatch throws.
						_paramQueue.Dequeue ();
					}
				}
			}
		}
	}

	/// <summary>
	/// Mutates the caller's list in place, shifting its items right. For example, [msg] becomes
	/// [cmd, subCmd, msg], which is the layout CheckParamQueue expects.
	/// </summary>
	private void MethodViewResponse (int _cmd, string _subCmd, ArrayList list)
	{
		list.Insert (0, _cmd);
		list.Insert (1, _subCmd);
		_paramQueue.Enqueue (list);
	}

	#region 网络数据处理

	/// <summary>
	/// Every handler in this region follows the same pattern: the command is always CommandDef.YKQ,
	/// and the sub-command string is the key Analytical receives to choose the response logic.
	/// </summary>
	public override void onSC_SESSION_OPEN (System.Object session, SC_SESSION_OPEN message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtSessionOpen";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	/// <summary>
	/// A session close is queued like any other response, so it is dispatched in order after the
	/// messages received before it.
	/// </summary>
	public override void onSC_SESSION_CLOSE (System.Object session, SC_SESSION_CLOSE message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtSessionClose";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	/// <summary>
	/// Only the message object travels with the entry; the session argument is never stored.
	/// </summary>
	public override void onSC_Login (System.Object session, SC_Login message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtLogin";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_GameResource (System.Object session, SC_GameResource message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtResource";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_GameProcess (System.Object session, SC_GameProcess message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtStart";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerInfo (System.Object session, SC_PlayerInfo message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetMyInfo";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	/// <summary>
	/// The schedule handlers from here through onSC_PlayerScheduleNext differ only in the
	/// sub-command name they attach.
	/// </summary>
	public override void onSC_PlayerScheduleList (System.Object session, SC_PlayerScheduleList message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetCalendar";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerAffairList (System.Object session, SC_PlayerAffairList message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetEventList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerScheduleFinish (System.Object session, SC_PlayerScheduleFinish message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtEventFinish";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerScheduleProceed (System.Object session, SC_PlayerScheduleProceed message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtEventRun";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerScheduleRemove (System.Object session, SC_PlayerScheduleRemove message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtEventCancel";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerSetSchedule (System.Object session, SC_PlayerSetSchedule message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtEventArrange";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerScheduleNext (System.Object session, SC_PlayerScheduleNext message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtNextWeek";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	/// <summary>
	/// Chat and phone record responses each map to their own sub-command, so Analytical can tell
	/// additions from list refreshes.
	/// </summary>
	public override void onSC_PlayerWechatAdd (System.Object session, SC_PlayerWechatAdd message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtAddWeiXinRecord";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerWechatList (System.Object session, SC_PlayerWechatList message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetWeiXinRecordList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerPhoneAdd (System.Object session, SC_PlayerPhoneAdd message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtAddPhoneRecord";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerPhoneList (System.Object session, SC_PlayerPhoneList message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetPhoneRecordList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	/// <summary>
	/// Item list, use and change responses are queued separately, so a change notice is handled in
	/// arrival order relative to the list that preceded it.
	/// </summary>
	public override void onSC_PlayerItemList (System.Object session, SC_PlayerItemList message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetEquipList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerUseItem (System.Object session, SC_PlayerUseItem message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtUseEquip";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerItemChange (System.Object session, SC_PlayerItemChange message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtEquipChange";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerSign (System.Object session, SC_PlayerSign message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtSign";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerSignInfo (System.Object session, SC_PlayerSignInfo message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetSignInfo";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	/// <summary>
	/// Memory list, add and unlock responses each carry their own message type, passed through
	/// untouched as the single parameter.
	/// </summary>
	public override void onSC_PlayerMemory (System.Object session, SC_PlayerMemory message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetMemoryList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_AddMemory (System.Object session, SC_AddMemory message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtAddMemory";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_MomoryUnLocked (System.Object session, SC_MomoryUnLocked message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtBuyMomery";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerChangeSceneId (System.Object session, SC_PlayerChangeSceneId message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtChangeIndexBg";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerWorkPlanList (System.Object session, SC_PlayerWorkPlanList message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetMemorandumList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerWorkPlanReward (System.Object session, SC_PlayerWorkPlanReward message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtMemorandumGetPrize";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerWorkPlanUpdate (System.Object session, SC_PlayerWorkPlanUpdate message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtMemorandumUpdate";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerEventList (System.Object session, SC_PlayerEventList message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetEventDataList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	/// <summary>
	/// Shop purchase and shop list responses are routed by sub-command only; the message contents
	/// are not inspected here.
	/// </summary>
	public override void onSC_MarketItem (System.Object session, SC_MarketItem message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtShopBuy";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_MarketChargeList (System.Object session, SC_MarketChargeList message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetShopList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	/// <summary>
	/// This sub-command string is passed through as written, and Analytical must match it exactly.
	/// </summary>
	public override void onSC_BillActivityList (System.Object session, SC_BillActivityList message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "GetRtActivityList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_BillActivityReward (System.Object session, SC_BillActivityReward message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtActivityPrize";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_BillBoard (System.Object session, SC_BillBoard message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetLiveInfo";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerApplyKey (System.Object session, SC_PlayerApplyKey message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtPlayerKey";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_ReStart (System.Object session, SC_ReStart message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtReStart";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_WXVideoChat (System.Object session, SC_WXVideoChat message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtUseWeiXinEquip";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_LinkMobilePhone (System.Object session, SC_LinkMobilePhone message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtLinkPhone";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_LinkWeChat (System.Object session, SC_LinkWeChat message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtLinkWeiXin";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	/// <summary>
	/// Logout is queued rather than handled immediately, so it is processed after the entries ahead
	/// of it.
	/// </summary>
	public override void onSC_LoginOut (System.Object session, SC_LoginOut message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtQuitGame";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_AddClothes (System.Object session, SC_AddClothes message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtAddWardrobeList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerClothesList (System.Object session, SC_PlayerClothesList message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetWardrobeList";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_UnlockClothes (System.Object session, SC_UnlockClothes message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtUnlockWardrobe";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerMainVideoUnlocked (System.Object session, SC_PlayerMainVideoUnlocked message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtUnLockHyVideo";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PlayerGuideStep (System.Object session, SC_PlayerGuideStep message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtSaveGuide";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	/// <summary>
	/// The story line handlers from here through onSC_UnlockPlayerFastScheme queue their messages
	/// like the rest, each under its own sub-command.
	/// </summary>
	public override void onSC_PlayerFinishScheme (System.Object session, SC_PlayerFinishScheme message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtDailyStroyLineFinish";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerMainSchemeList (System.Object session, SC_PlayerMainSchemeList message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtGetStroyLine";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerProcessScheme (System.Object session, SC_PlayerProcessScheme message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtDailyStroyLineRun";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerSchemeAdd (System.Object session, SC_PlayerSchemeAdd message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtStroyLineAdd";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerFastProcessScheme (System.Object session, SC_PlayerFastProcessScheme message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtDailyFastRun";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_UnlockPlayerFastScheme (System.Object session, SC_UnlockPlayerFastScheme message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtUnlockDailyFast";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerPowerReward (System.Object session, SC_PlayerPowerReward message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtPowerReceive";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	public override void onSC_PlayerNotifyPowerReward (System.Object session, SC_PlayerNotifyPowerReward message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtPowerReceiveInfo";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}
	
	/// <summary>
	/// The empty handlers from here on queue nothing, so these messages never reach Analytical.
	/// </summary>
	public override void onSC_PlayerTaskList (System.Object session, SC_PlayerTaskList message)
	{
		
	}
	
	public override void onSC_PlayerTaskReward (System.Object session, SC_PlayerTaskReward message)
	{
		
	}
	
	public override void onSC_SESSION_HB (System.Object session, SC_SESSION_HB message)
	{
	}
	
	public override void onSC_WebSocketError (System.Object session, SC_WebSocketError message)
	{
	
	}
	
	public override void onSessionHB (System.Object session, SESSION_HB message)
	{
	}
	
	public override void onSC_PlayerAffairAdd (System.Object session, SC_PlayerAffairAdd message)
	{	
	}
	
	public override void onSC_NOTIFY (System.Object session, SC_NOTIFY message)
	{
	}

	/// <summary>
	/// Payment completion is the one handler after the empty ones that still queues an entry.
	/// </summary>
	public override void onSC_NotifyPaymentDone (System.Object session, SC_NotifyPaymentDone message)
	{
		int _cmd = CommandDef.YKQ;
		string _subCmd = "RtPaymentDone";
		ArrayList list = new ArrayList ();
		list.Add (message);
		MethodViewResponse (_cmd, _subCmd, list);
	}

	public override void onSC_PaymentOrderId (System.Object session, SC_PaymentOrderId message)
	{
	}

	public override void onSC_CheckProtocol (System.Object session, SC_CheckProtocol message)
	{
	}
	#endregion
}
