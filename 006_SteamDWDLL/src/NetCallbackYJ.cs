/*
 * Turns incoming server messages into deferred commands. Each override that handles a message tags
 * it with CommandDef.YJ and a fixed sub-command string, and MethodViewResponse appends that entry
 * to a shared synchronized queue instead of acting on it. CheckParamQueue later drains the queue,
 * strips the two header items from each entry and passes the rest to MyGirl.commandMgr.Analytical,
 * so the messages are processed wherever CheckParamQueue is called rather than inside the
 * callback. Init must run before any callback, Clear or poll, because _paramQueue stays null until
 * then. Overrides with empty bodies drop their messages without queuing anything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RenveVik;

/// <summary>
/// Only the overrides with bodies feed the queue, and no override here reads its session argument,
/// so queued entries carry the message alone.
/// </summary>
public class NetCallbackYJ : MessageHandler
{
    /// <summary>
    /// Holds one ArrayList per received message, laid out as [int command, string sub-command,
    /// message]. It is public and shared by the producer overrides and CheckParamQueue, and it is
    /// null until Init runs.
    /// </summary>
    public Queue _paramQueue;

    /// <summary>
    /// Leaves _paramQueue unset, so construction must be followed by Init before the handler
    /// receives messages.
    /// </summary>
    public NetCallbackYJ()
    {
    }

    /// <summary>
    /// Replaces the queue with a new synchronized wrapper. Calling it a second time therefore
    /// discards every pending entry without dispatching it.
    /// </summary>
    public void Init()
    {
        // Queue.Synchronized makes each single Enqueue, Dequeue, Clear or ToArray call thread-safe
        // by itself. Multi-step sequences, such as taking a snapshot and then dequeuing, are not
        // made atomic by the wrapper alone.
        _paramQueue = Queue.Synchronized(new Queue());
    }

    /// <summary>
    /// Drops pending entries without dispatching them. It throws NullReferenceException if Init has
    /// not run.
    /// </summary>
    public void Clear()
    {
        _paramQueue.Clear();
    }

    /// <summary>
    /// Dispatches, in arrival order, every entry that is present when the call starts, and removes
    /// each one after handling it. Entries enqueued while it runs are not in the snapshot and wait
    /// for the next call. An empty queue makes it return without doing anything.
    /// </summary>
    public void CheckParamQueue()
    {
        // A second CheckParamQueue call on another thread waits until the current drain finishes,
        // including every Analytical call, so two drains cannot dequeue each other's entries.
        lock (_paramQueue)
        {
            // Skipping ToArray when the count is zero avoids allocating an array on polls that
            // have nothing to do.
            if (_paramQueue.Count > 0)
            {
                // The loop iterates over a snapshot rather than the live queue. Enumerating a
                // Queue while Dequeue changes it would throw InvalidOperationException, and
                // Dequeue runs inside this loop.
                System.Array retDataArray = _paramQueue.ToArray();
                // Each element is cast to ArrayList. MethodViewResponse is the only producer
                // shown, and it always enqueues an ArrayList.
                foreach (ArrayList objList in retDataArray)
                {
                    // The code works on a copy, so the RemoveAt calls below do not change the list
                    // that is still sitting in the queue.
                    ArrayList list = new ArrayList(objList);
                    try
                    {
                    // An entry whose first slot is null is skipped, but the finally block still
                    // dequeues it.
                    if (list[0] != null)
                    {
                        // Unboxes the command id that MethodViewResponse placed first, which is
                        // CommandDef.YJ for every producer shown. A non-int value would throw
                        // InvalidCastException here, and the finally block would still remove the
                        // entry.
                        int cmd = (int)list[0];
                        list.RemoveAt(0);
                        // After the first RemoveAt, the sub-command string has shifted to index 0,
                        // which is why both reads use index 0.
                        string subCmd = (string)list[0];
                        list.RemoveAt(0);

                        // Worked example: onSC_Login queues [CommandDef.YJ, "RtLogin", message].
                        // After both removals the list is [message], so paramList is a one-element
                        // array holding the SC_Login. paramList is null only when an entry has
                        // nothing after its two header items, and no producer shown creates such
                        // an entry.
                        object[] paramList = list.Count > 0 ? list.ToArray() : null;
                        // If the command manager is not set yet, the entry is still dequeued, so
                        // that message is lost rather than retried on a later poll.
                        if (MyGirl.commandMgr != null)
                        {
                            // If Analytical throws, the exception leaves CheckParamQueue after the
                            // finally block has removed this entry. The remaining snapshot entries
                            // stay queued for the next call.
                            MyGirl.commandMgr.Analytical(cmd, subCmd, paramList);
                        }
                    }
                    }
                    finally
                    {
                        // Dequeue removes the head, which is the snapshot element just handled,
                        // because snapshot order matches queue order. It runs even if Analytical
                        // throws, so the entry is not dispatched again on the next poll.
                        _paramQueue.Dequeue();
                    }
                }
            }
        }
    }


    //统一接收协议做 队列事件 处理
    private void MethodViewResponse(int _cmd, string _subCmd, ArrayList list)
    {
        // Inserting at index 0 and then index 1 puts the command first and the sub-command second,
        // which pushes the message the caller added to index 2. CheckParamQueue depends on this
        // order. The caller's list itself is queued, not a copy.
        list.Insert(0, _cmd);
        list.Insert(1, _subCmd);
        // Enqueue goes through the synchronized wrapper, so no explicit lock is taken here.
        _paramQueue.Enqueue(list);
    }

    /// <summary>
    /// Each queuing override below follows the same steps: it builds a fresh list holding only the
    /// message and tags it with CommandDef.YJ and a sub-command string. That string reaches
    /// Analytical unchanged, so renaming it changes what Analytical receives for this message type.
    /// </summary>
    public override void onSC_SESSION_OPEN(object session, SC_SESSION_OPEN message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtSessionOpen";
        // A new list is built for each message because MethodViewResponse inserts into, and then
        // queues, the very list it is given. Reusing a list would corrupt entries that are already
        // queued.
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_SESSION_CLOSE(object session, SC_SESSION_CLOSE message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtSessionClose";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_Login(object session, SC_Login message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtLogin";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    /// <summary>
    /// The logout message is queued as RtQuitGame, so its sub-command does not follow the message
    /// type's name. To trace handling, search for the string rather than the type.
    /// </summary>
    public override void onSC_LoginOut(object session, SC_LoginOut message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtQuitGame";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }


    public override void onSC_GameResource(object session, SC_GameResource message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtResource";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    /// <summary>
    /// SC_GameProcess is queued under RtStart, another case where the sub-command and the message
    /// name differ.
    /// </summary>
    public override void onSC_GameProcess(object session, SC_GameProcess message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtStart";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerInfo(object session, SC_PlayerInfo message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetMyInfo";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerItemList(object session, SC_PlayerItemList message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetEquipList";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerItemChange(object session, SC_PlayerItemChange message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtEquipChange";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerUseItem(object session, SC_PlayerUseItem message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtUseEquip";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }
    public override void onSC_WXVideoChat(object session, SC_WXVideoChat message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtUseWeiXinEquip";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }
    /// <summary>
    /// Market item replies are queued as RtShopBuy, and the charge list below is queued as
    /// RtGetShopList.
    /// </summary>
    public override void onSC_MarketItem(object session, SC_MarketItem message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtShopBuy";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_MarketChargeList(object session, SC_MarketChargeList message) //获取商城列表
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetShopList";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerSign(object session, SC_PlayerSign message)//签到请求
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtSign";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerSignInfo(object session, SC_PlayerSignInfo message)//签到信息
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetSignInfo";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_BillActivityList(object session, SC_BillActivityList message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetActivityList";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_BillActivityReward(object session, SC_BillActivityReward message)//排行榜奖励
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtActivityPrize";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }


    public override void onSC_BillActivityAddList(object session, SC_BillActivityAddList message)//排行榜信息
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtActivityAdd";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerApplyKey(object session, SC_PlayerApplyKey message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtExchange";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerWechatList(object session, SC_PlayerWechatList message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetWeiXinRecordList";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerWechatAdd(object session, SC_PlayerWechatAdd message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtAddWeiXinRecord";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerWechatStart(object session, SC_PlayerWechatStart message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtWeiXinStart";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerWechatFinish(object session, SC_PlayerWechatFinish message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtWeiXinFinish";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerWechatStartTime(object session, SC_PlayerWechatStartTime message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtWeiXinTimeStart";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerWechatFinishTime(object session, SC_PlayerWechatFinishTime message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtWeiXinTimeEnd";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerPhoneList(object session, SC_PlayerPhoneList message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetPhoneRecordList";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerPhoneStart(object session, SC_PlayerPhoneStart message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtPhoneStart";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerPhoneFinish(object session, SC_PlayerPhoneFinish message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtPhoneFinish";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }


    /// <summary>
    /// The sub-command strings in this scheme group are spelled StroyLine and are passed exactly as
    /// written. Any lookup of their handling must use that spelling.
    /// </summary>
    public override void onSC_PlayerMainSchemeList(object session, SC_PlayerMainSchemeList message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetStroyLine";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerSchemeAdd(object session, SC_PlayerSchemeAdd message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtStroyLineAdd";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerFinishScheme(object session, SC_PlayerFinishScheme message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtStroyLineFinish";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerProcessScheme(object session, SC_PlayerProcessScheme message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtStroyLineRun";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_DeleteMail(object session, SC_DeleteMail message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtDelMail";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_GetMailAttachment(object session, SC_GetMailAttachment message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetMail";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_MailList(object session, SC_MailList message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetMailList";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    /// <summary>
    /// A new-mail notice is queued like any reply, so it is acted on only at the next
    /// CheckParamQueue call, not when it arrives.
    /// </summary>
    public override void onSC_NewMailNotify(object session, SC_NewMailNotify message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtNewMail";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_ReadMail(object session, SC_ReadMail message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtReadMail";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_RollLotteryCharacter(object session, SC_RollLotteryCharacter message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtLuckdrawGirl";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_RollLotteryEquip(object session, SC_RollLotteryEquip message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtLuckdrawEquip";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_AddClothes(object session, SC_AddClothes message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtAddWardrobe";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerClothesList(object session, SC_PlayerClothesList message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetWardrobeList";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_UnlockClothes(object session, SC_UnlockClothes message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtUnlockWardrobe";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerCharacterAdd(object session, SC_PlayerCharacterAdd message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtAddCharacter";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    /// <summary>
    /// This sub-command has a lowercase c after Rt, unlike its neighbours, and it is passed exactly
    /// as written.
    /// </summary>
    public override void onSC_PlayerCharacterLevelUp(object session, SC_PlayerCharacterLevelUp message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtcharacterLevelUp";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }


    public override void onSC_PlayerCharacterList(object session, SC_PlayerCharacterList message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetCharacterList";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerUseExpItem(object session, SC_PlayerUseExpItem message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtCharacterUseExpEquip";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerChangeSkin(object session, SC_PlayerChangeSkin message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtChangeCharacterSkin";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_SynthesisItem(object session, SC_SynthesisItem message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtCompose";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerChangeSceneId(object session, SC_PlayerChangeSceneId message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtChangeIndexBg";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerFinishInstance(object session, SC_PlayerFinishInstance message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtChapterFinish";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerInstanceList(object session, SC_PlayerInstanceList message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetChapterList";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerInstanceAdd(object session, SC_PlayerInstanceAdd message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtChapterAdd";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    /// <summary>
    /// Main-video unlocks and the memory messages below are all queued under Gallery sub-commands.
    /// The RtGalleryBuyMomery spelling is kept exactly as written.
    /// </summary>
    public override void onSC_PlayerMainVideoUnlocked(object session, SC_PlayerMainVideoUnlocked message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGalleryUnLockHy";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_MomoryUnLocked(object session, SC_MomoryUnLocked message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGalleryBuyMomery";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerMemory(object session, SC_PlayerMemory message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtGetGalleryList";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_AddMemory(object session, SC_AddMemory message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtAddGallery";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }


    #region 留空没用的方法
    /// <summary>
    /// Overrides with empty bodies accept their message type and discard it. Nothing is queued, and
    /// Analytical never sees these messages.
    /// </summary>
    public override void onSC_PlayerAffairList(object session, SC_PlayerAffairList message)
    {
    }

    public override void onSC_PlayerEventList(object session, SC_PlayerEventList message)
    {
    }

    public override void onSC_BillBoard(object session, SC_BillBoard message)
    {
    }

    public override void onSC_ReStart(object session, SC_ReStart message)
    {
    }

    public override void onSC_LinkMobilePhone(object session, SC_LinkMobilePhone message)
    {
    }

    public override void onSC_LinkWeChat(object session, SC_LinkWeChat message)
    {
    }

    /// <summary>
    /// Although it sits among the empty overrides, this one queues its message as RtSaveGuide.
    /// </summary>
    public override void onSC_PlayerGuideStep(object session, SC_PlayerGuideStep message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtSaveGuide";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PlayerFastProcessScheme(object session, SC_PlayerFastProcessScheme message)
    {
    }

    public override void onSC_UnlockPlayerFastScheme(object session, SC_UnlockPlayerFastScheme message)
    {
    }
    public override void onSC_PlayerPowerReward(object session, SC_PlayerPowerReward message)
    {
    }
    public override void onSC_PlayerNotifyPowerReward(object session, SC_PlayerNotifyPowerReward message)
    {
    }

    /// <summary>
    /// Heartbeat and WebSocket error messages are likewise discarded here without reaching the
    /// queue.
    /// </summary>
    public override void onSC_SESSION_HB(object session, SC_SESSION_HB message)
    {
    }
    public override void onSC_WebSocketError(object session, SC_WebSocketError message)
    {
    }
    public override void onSessionHB(object session, SESSION_HB message)
    {
    }
    public override void onSC_PlayerAffairAdd(object session, SC_PlayerAffairAdd message)
    {
    }
    public override void onSC_NOTIFY(object session, SC_NOTIFY message)
    {
    }

    /// <summary>
    /// Payment notifications are queued for CommandYJ.RtPaymentDone; order ids are dropped here.
    /// </summary>
    public override void onSC_NotifyPaymentDone(object session, SC_NotifyPaymentDone message)
    {
        int _cmd = CommandDef.YJ;
        string _subCmd = "RtPaymentDone";
        ArrayList al = new ArrayList();
        al.Add(message);
        MethodViewResponse(_cmd, _subCmd, al);
    }

    public override void onSC_PaymentOrderId(object session, SC_PaymentOrderId message)
    {

    }
    public override void onSC_CheckProtocol(object session, SC_CheckProtocol message)
    {

    }
    public override void onSC_UnlockPlayerFastWX(object session, SC_UnlockPlayerFastWX message)
    {
    }
    #endregion

    /// <summary>
    /// These two overrides sit outside the region but also discard their messages.
    /// </summary>
    public override void onSC_PlayerFavoriteList(object session, SC_PlayerFavoriteList message)
    {
    }

    public override void onSC_PlayerRankList(object session, SC_PlayerRankList message)
    {
    }
}
