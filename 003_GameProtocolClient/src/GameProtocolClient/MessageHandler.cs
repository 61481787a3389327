/*
 * Decodes one incoming frame and hands it on. parseMessage reads two shorts, a length and then a
 * message id, from the OutStream. It then builds the message class for that id from the same
 * buffer, so each constructor starts reading right after the header. The result goes, with the
 * caller's session object unchanged, to one abstract callback that a subclass must implement. The
 * class keeps no state, so each call stands alone. An id with no case produces no call at all.
 */
using GameProtocolClient;
using SteamDWDLL;
using GameDWDLL;

namespace GameProtocolClient
{
    /// <summary>
    /// Subclasses supply every on* callback. Adding a message means adding a case and an abstract
    /// method here, and each concrete subclass must then implement that method to compile.
    /// </summary>
    public abstract class MessageHandler
    {
        /// <summary>
        /// The buffer must be positioned at the start of a frame. Both header shorts are consumed
        /// before any message constructor runs, so the constructor sees only the body. Example: a
        /// frame whose second short is 284 leads to onSC_PlayerInfo(session, new
        /// SC_PlayerInfo(buffer)).
        /// </summary>
        public void parseMessage(object session, OutStream buffer)
        {
            // Read first only to move past the first header field; the body length is not checked
            // against it here.
            short length = buffer.ReadShort();
            // The second short selects the message type; it must be read after the length, because
            // ReadShort takes values in sequence from the buffer.
            short protocol = buffer.ReadShort();
            // With no default branch, an unknown id, and every CS_ id, matches nothing. The header
            // has then been read but the body has not, and no callback runs.
            switch (protocol)
            {
                // The case labels are literal numbers equal to Protocol constants (231 is
                // SC_SESSION_HB), so renumbering a constant there does not change this switch.
                case 231:
									onSC_SESSION_HB(session, new SC_SESSION_HB(buffer));
									break;
								// 235 is Protocol.SESSION_HB, the one id without an SC_ prefix,
								// and it goes to onSessionHB instead of an onSC_ method.
								case 235:
									onSessionHB(session, new SESSION_HB(buffer));
									break;
								case 226:
									onSC_SESSION_OPEN(session, new SC_SESSION_OPEN(buffer));
									break;
								case 257:
									onSC_NOTIFY(session, new SC_NOTIFY(buffer));
									break;
								case 229:
									onSC_SESSION_CLOSE(session, new SC_SESSION_CLOSE(buffer));
									break;

								// 3074 and 3076 are SC_CHECKPROTOCOL and SC_LOGIN, the only ids
								// outside the 2xx–3xx block.
								case 3074:
									onSC_CheckProtocol(session, new SC_CheckProtocol(buffer));
									break;
								case 3076:
									onSC_Login(session, new SC_Login(buffer));
									break;
								case 259:
									onSC_LoginOut(session, new SC_LoginOut(buffer));
									break;
								// 261, 262 and 263 have no CS_ request ids in Protocol, but are
								// decoded like any other reply.
								case 261:
									onSC_GameProcess(session, new SC_GameProcess(buffer));
									break;
								case 262:
									onSC_GameResource(session, new SC_GameResource(buffer));
									break;
								case 263:
									onSC_WebSocketError(session, new SC_WebSocketError(buffer));
									break;
								case 265:
									onSC_PlayerSetSchedule(session, new SC_PlayerSetSchedule(buffer));
									break;
								case 267:
									onSC_PlayerScheduleRemove(session, new SC_PlayerScheduleRemove(buffer));
									break;
								case 269:
									onSC_PlayerScheduleProceed(session, new SC_PlayerScheduleProceed(buffer));
									break;
								case 271:
									onSC_PlayerScheduleFinish(session, new SC_PlayerScheduleFinish(buffer));
									break;
								case 273:
									onSC_PlayerScheduleNext(session, new SC_PlayerScheduleNext(buffer));
									break;
								case 275:
									onSC_PlayerScheduleList(session, new SC_PlayerScheduleList(buffer));
									break;
								case 277:
									onSC_PlayerAffairList(session, new SC_PlayerAffairList(buffer));
									break;
								// 278, SC_PLAYERAFFAIRADD, has no CS_ partner, and its handler is
								// separate from the list reply at 277.
								case 278:
									onSC_PlayerAffairAdd(session, new SC_PlayerAffairAdd(buffer));
									break;
								case 280:
									onSC_PlayerTaskList(session, new SC_PlayerTaskList(buffer));
									break;
								case 282:
									onSC_PlayerTaskReward(session, new SC_PlayerTaskReward(buffer));
									break;
								case 284:
									onSC_PlayerInfo(session, new SC_PlayerInfo(buffer));
									break;
								case 286:
									onSC_PlayerWorkPlanList(session, new SC_PlayerWorkPlanList(buffer));
									break;
								// 287 carries SC_PlayerWorkPlanUpdate, a separate reply type
								// alongside the list (286) and reward (289) messages.
								case 287:
									onSC_PlayerWorkPlanUpdate(session, new SC_PlayerWorkPlanUpdate(buffer));
									break;
								case 289:
									onSC_PlayerWorkPlanReward(session, new SC_PlayerWorkPlanReward(buffer));
									break;
								case 291:
									onSC_PlayerMemory(session, new SC_PlayerMemory(buffer));
									break;
								// 292 is SC_ADDMEMORY. It differs from 291, the full memory reply,
								// and from 313 further down.
								case 292:
									onSC_AddMemory(session, new SC_AddMemory(buffer));
									break;
								case 294:
									onSC_PlayerWechatList(session, new SC_PlayerWechatList(buffer));
									break;
								case 295:
									onSC_PlayerWechatAdd(session, new SC_PlayerWechatAdd(buffer));
									break;
								case 297:
									onSC_PlayerPhoneList(session, new SC_PlayerPhoneList(buffer));
									break;
								case 298:
									onSC_PlayerPhoneAdd(session, new SC_PlayerPhoneAdd(buffer));
									break;
								case 300:
									onSC_PlayerSignInfo(session, new SC_PlayerSignInfo(buffer));
									break;
								case 302:
									onSC_PlayerSign(session, new SC_PlayerSign(buffer));
									break;
								case 304:
									onSC_PlayerApplyKey(session, new SC_PlayerApplyKey(buffer));
									break;
								case 306:
									onSC_PlayerItemList(session, new SC_PlayerItemList(buffer));
									break;
								case 308:
									onSC_PlayerUseItem(session, new SC_PlayerUseItem(buffer));
									break;
								// 309, SC_PLAYERITEMCHANGE, has no request id of its own.
								case 309:
									onSC_PlayerItemChange(session, new SC_PlayerItemChange(buffer));
									break;
								case 311:
									onSC_PlayerChangeSceneId(session, new SC_PlayerChangeSceneId(buffer));
									break;
								// The case and callback keep the MomoryUnLocked spelling, matching
								// the message class name.
								case 313:
									onSC_MomoryUnLocked(session, new SC_MomoryUnLocked(buffer));
									break;
								case 315:
									onSC_MarketItem(session, new SC_MarketItem(buffer));
									break;
								case 317:
									onSC_MarketChargeList(session, new SC_MarketChargeList(buffer));
									break;
								// 318, SC_NOTIFYPAYMENTDONE, has no request id; its handler is
								// independent of the order-id reply at 322.
								case 318:
									onSC_NotifyPaymentDone(session, new SC_NotifyPaymentDone(buffer));
									break;
								case 320:
									onSC_PlayerEventList(session, new SC_PlayerEventList(buffer));
									break;
								case 322:
									onSC_PaymentOrderId(session, new SC_PaymentOrderId(buffer));
									break;
								// No case handles 325 (CS_BILLBOARDCLICK), since Protocol defines
								// no reply for it.
								case 324:
									onSC_BillBoard(session, new SC_BillBoard(buffer));
									break;
								case 327:
									onSC_BillActivityList(session, new SC_BillActivityList(buffer));
									break;
								case 329:
									onSC_BillActivityReward(session, new SC_BillActivityReward(buffer));
									break;
								case 331:
									onSC_ReStart(session, new SC_ReStart(buffer));
									break;
								case 333:
									onSC_LinkWeChat(session, new SC_LinkWeChat(buffer));
									break;
								case 335:
									onSC_LinkMobilePhone(session, new SC_LinkMobilePhone(buffer));
									break;
								case 337:
									onSC_WXVideoChat(session, new SC_WXVideoChat(buffer));
									break;
								case 339:
									onSC_UnlockClothes(session, new SC_UnlockClothes(buffer));
									break;
								case 341:
									onSC_PlayerClothesList(session, new SC_PlayerClothesList(buffer));
									break;
								// 342, SC_ADDCLOTHES, has no request id, unlike the list (341) and
								// unlock (339) replies.
								case 342:
									onSC_AddClothes(session, new SC_AddClothes(buffer));
									break;
								case 344:
									onSC_PlayerMainVideoUnlocked(session, new SC_PlayerMainVideoUnlocked(buffer));
									break;
								case 346:
									onSC_PlayerGuideStep(session, new SC_PlayerGuideStep(buffer));
									break;
								case 348:
									onSC_PlayerMainSchemeList(session, new SC_PlayerMainSchemeList(buffer));
									break;
								// 349, SC_PLAYERSCHEMEADD, has no request id of its own.
								case 349:
									onSC_PlayerSchemeAdd(session, new SC_PlayerSchemeAdd(buffer));
									break;
								case 351:
									onSC_PlayerProcessScheme(session, new SC_PlayerProcessScheme(buffer));
									break;
								case 353:
									onSC_PlayerFinishScheme(session, new SC_PlayerFinishScheme(buffer));
									break;
								case 355:
									onSC_PlayerFastProcessScheme(session, new SC_PlayerFastProcessScheme(buffer));
									break;
								case 357:
									onSC_UnlockPlayerFastScheme(session, new SC_UnlockPlayerFastScheme(buffer));
									break;
								case 359:
									onSC_PlayerPowerReward(session, new SC_PlayerPowerReward(buffer));
									break;
								// 360 is the highest id handled in the 2xx–3xx block, and the only
								// one here that names a notify alongside a reward reply (359).
								case 360:
									onSC_PlayerNotifyPowerReward(session, new SC_PlayerNotifyPowerReward(buffer));
									break;

            }
        }

				/// <summary>
				/// Reached only for id 235. Every abstract method here gets the same untouched
				/// session object that parseMessage was given, plus a message already built from
				/// the buffer.
				/// </summary>
				abstract public void onSessionHB(object session, SESSION_HB message);

        /// <summary>
        /// A separate callback from onSessionHB; 231 and 235 arrive as different message classes.
        /// </summary>
        abstract public void onSC_SESSION_HB(object session, SC_SESSION_HB message);

        abstract public void onSC_SESSION_OPEN(object session, SC_SESSION_OPEN message);

        abstract public void onSC_NOTIFY(object session, SC_NOTIFY message);

        abstract public void onSC_SESSION_CLOSE(object session, SC_SESSION_CLOSE message);

        abstract public void onSC_CheckProtocol(object session, SC_CheckProtocol message);

        /// <summary>
        /// Called for id 3076 with an SC_Login built from the frame body.
        /// </summary>
        abstract public void onSC_Login(object session, SC_Login message);

        abstract public void onSC_LoginOut(object session, SC_LoginOut message);

        abstract public void onSC_GameProcess(object session, SC_GameProcess message);

        abstract public void onSC_GameResource(object session, SC_GameResource message);

        abstract public void onSC_WebSocketError(object session, SC_WebSocketError message);

        abstract public void onSC_PlayerSetSchedule(object session, SC_PlayerSetSchedule message);

        abstract public void onSC_PlayerScheduleRemove(object session, SC_PlayerScheduleRemove message);

        abstract public void onSC_PlayerScheduleProceed(object session, SC_PlayerScheduleProceed message);

        abstract public void onSC_PlayerScheduleFinish(object session, SC_PlayerScheduleFinish message);

        abstract public void onSC_PlayerScheduleNext(object session, SC_PlayerScheduleNext message);

        abstract public void onSC_PlayerScheduleList(object session, SC_PlayerScheduleList message);

        abstract public void onSC_PlayerAffairList(object session, SC_PlayerAffairList message);

        abstract public void onSC_PlayerAffairAdd(object session, SC_PlayerAffairAdd message);

        abstract public void onSC_PlayerTaskList(object session, SC_PlayerTaskList message);

        abstract public void onSC_PlayerTaskReward(object session, SC_PlayerTaskReward message);

        /// <summary>
        /// Called for id 284; the fields available depend on the SC_PlayerInfo constructor, which
        /// this class only invokes.
        /// </summary>
        abstract public void onSC_PlayerInfo(object session, SC_PlayerInfo message);

        abstract public void onSC_PlayerWorkPlanList(object session, SC_PlayerWorkPlanList message);

        abstract public void onSC_PlayerWorkPlanUpdate(object session, SC_PlayerWorkPlanUpdate message);

        abstract public void onSC_PlayerWorkPlanReward(object session, SC_PlayerWorkPlanReward message);

        abstract public void onSC_PlayerMemory(object session, SC_PlayerMemory message);

        abstract public void onSC_AddMemory(object session, SC_AddMemory message);

        abstract public void onSC_PlayerWechatList(object session, SC_PlayerWechatList message);

        abstract public void onSC_PlayerWechatAdd(object session, SC_PlayerWechatAdd message);

        abstract public void onSC_PlayerPhoneList(object session, SC_PlayerPhoneList message);

        abstract public void onSC_PlayerPhoneAdd(object session, SC_PlayerPhoneAdd message);

        abstract public void onSC_PlayerSignInfo(object session, SC_PlayerSignInfo message);

        abstract public void onSC_PlayerSign(object session, SC_PlayerSign message);

        abstract public void onSC_PlayerApplyKey(object session, SC_PlayerApplyKey message);

        abstract public void onSC_PlayerItemList(object session, SC_PlayerItemList message);

        abstract public void onSC_PlayerUseItem(object session, SC_PlayerUseItem message);

        abstract public void onSC_PlayerItemChange(object session, SC_PlayerItemChange message);

        abstract public void onSC_PlayerChangeSceneId(object session, SC_PlayerChangeSceneId message);

        /// <summary>
        /// The name keeps the Momory spelling used by the case for 313 and the SC_MomoryUnLocked
        /// type.
        /// </summary>
        abstract public void onSC_MomoryUnLocked(object session, SC_MomoryUnLocked message);

        abstract public void onSC_MarketItem(object session, SC_MarketItem message);

        abstract public void onSC_MarketChargeList(object session, SC_MarketChargeList message);

        /// <summary>
        /// Fired for 318, an id that has no CS_ request in Protocol.
        /// </summary>
        abstract public void onSC_NotifyPaymentDone(object session, SC_NotifyPaymentDone message);

        abstract public void onSC_PlayerEventList(object session, SC_PlayerEventList message);

        abstract public void onSC_PaymentOrderId(object session, SC_PaymentOrderId message);

        abstract public void onSC_BillBoard(object session, SC_BillBoard message);

        abstract public void onSC_BillActivityList(object session, SC_BillActivityList message);

        abstract public void onSC_BillActivityReward(object session, SC_BillActivityReward message);

        abstract public void onSC_ReStart(object session, SC_ReStart message);

        abstract public void onSC_LinkWeChat(object session, SC_LinkWeChat message);

        abstract public void onSC_LinkMobilePhone(object session, SC_LinkMobilePhone message);

        abstract public void onSC_WXVideoChat(object session, SC_WXVideoChat message);

        abstract public void onSC_UnlockClothes(object session, SC_UnlockClothes message);

        abstract public void onSC_PlayerClothesList(object session, SC_PlayerClothesList message);

        abstract public void onSC_AddClothes(object session, SC_AddClothes message);

        abstract public void onSC_PlayerMainVideoUnlocked(object session, SC_PlayerMainVideoUnlocked message);

        abstract public void onSC_PlayerGuideStep(object session, SC_PlayerGuideStep message);

        abstract public void onSC_PlayerMainSchemeList(object session, SC_PlayerMainSchemeList message);

        abstract public void onSC_PlayerSchemeAdd(object session, SC_PlayerSchemeAdd message);

        abstract public void onSC_PlayerProcessScheme(object session, SC_PlayerProcessScheme message);

        abstract public void onSC_PlayerFinishScheme(object session, SC_PlayerFinishScheme message);

        abstract public void onSC_PlayerFastProcessScheme(object session, SC_PlayerFastProcessScheme message);

        abstract public void onSC_UnlockPlayerFastScheme(object session, SC_UnlockPlayerFastScheme message);

        /// <summary>
        /// A subclass must implement both power-reward callbacks, because 359 and 360 arrive as
        /// different message classes.
        /// </summary>
        abstract public void onSC_PlayerPowerReward(object session, SC_PlayerPowerReward message);
        /// <summary>
        /// The last callback; a new message type added below it needs its own case in parseMessage
        /// as well, or its frames are skipped without any call.
        /// </summary>
        abstract public void onSC_PlayerNotifyPowerReward(object session, SC_PlayerNotifyPowerReward message);
    }

}
