/*
 * Decodes incoming messages and routes each one to an abstract callback for its type. parseMessage
 * reads a short size and a short protocol id from the buffer. A switch then picks the SC_ or
 * SESSION_HB class for that id, and that class's constructor reads the body from the same buffer.
 * The new object is passed, together with the untouched session, to the matching on... method.
 * Listed ids with an empty case, and any id not listed, are dropped without reading their body, so
 * the buffer must be at the start of a message when parseMessage is called.
 */
using SteamDWDLL;
using TalsaTo;
using RenveVik;

namespace RenveVik
{
	/// <summary>
	/// Abstract, so it is only used through a subclass. Every on... member is abstract, so that
	/// subclass must override all of them, even the ones it has no use for. Adding a new abstract
	/// member here breaks every existing subclass until it adds an override. A new message type
	/// needs both a member here and a case in parseMessage, or it will never be called.
	/// </summary>
	public abstract class MessageHandler
	{
		
		/// <summary>
		/// Called for protocol 235 with a SESSION_HB whose constructor has read one long timestamp.
		/// SESSION_HB also implements IWriteMessage with getProtocol 235, so the same id and class
		/// serve both directions.
		/// </summary>
		public abstract void onSessionHB(object session, SESSION_HB message);
		/// <summary>
		/// Called for protocol 231. SC_SESSION_HB, SC_SESSION_OPEN under 226 and SC_SESSION_CLOSE
		/// under 229 are matched near the end of the switch. Their place there does not change
		/// which case runs, because case labels are matched exactly.
		/// </summary>
		public abstract void onSC_SESSION_HB(object session, SC_SESSION_HB message);
		public abstract void onSC_SESSION_OPEN(object session, SC_SESSION_OPEN message);
		public abstract void onSC_NOTIFY(object session, SC_NOTIFY message);
		public abstract void onSC_SESSION_CLOSE(object session, SC_SESSION_CLOSE message);
		/// <summary>
		/// SC_CheckProtocol arrives under 3074 and SC_Login under 3076, far above the other ids.
		/// 3075, between them, has an empty case and reaches no callback.
		/// </summary>
		public abstract void onSC_CheckProtocol(object session, SC_CheckProtocol message);
		public abstract void onSC_Login(object session, SC_Login message);
		public abstract void onSC_LoginOut(object session, SC_LoginOut message);
		/// <summary>
		/// Each callback receives an object that parseMessage created with new just before the
		/// call. A handler may therefore keep the reference it is given without a later parse
		/// overwriting its fields. The buffer itself is not passed on, and the session argument is
		/// handed through exactly as parseMessage received it.
		/// </summary>
		public abstract void onSC_GameProcess(object session, SC_GameProcess message);
		public abstract void onSC_GameResource(object session, SC_GameResource message);
		public abstract void onSC_WebSocketError(object session, SC_WebSocketError message);
		public abstract void onSC_PlayerAffairList(object session, SC_PlayerAffairList message);
		public abstract void onSC_PlayerAffairAdd(object session, SC_PlayerAffairAdd message);
		public abstract void onSC_PlayerInfo(object session, SC_PlayerInfo message);
		public abstract void onSC_PlayerMemory(object session, SC_PlayerMemory message);
		public abstract void onSC_AddMemory(object session, SC_AddMemory message);
		public abstract void onSC_PlayerWechatList(object session, SC_PlayerWechatList message);
		public abstract void onSC_PlayerWechatAdd(object session, SC_PlayerWechatAdd message);
		public abstract void onSC_PlayerWechatStartTime(object session, SC_PlayerWechatStartTime message);
		public abstract void onSC_PlayerWechatFinishTime(object session, SC_PlayerWechatFinishTime message);
		public abstract void onSC_PlayerWechatStart(object session, SC_PlayerWechatStart message);
		public abstract void onSC_PlayerWechatFinish(object session, SC_PlayerWechatFinish message);
		public abstract void onSC_PlayerPhoneList(object session, SC_PlayerPhoneList message);
		public abstract void onSC_PlayerPhoneFinish(object session, SC_PlayerPhoneFinish message);
		public abstract void onSC_PlayerPhoneStart(object session, SC_PlayerPhoneStart message);
		public abstract void onSC_PlayerSignInfo(object session, SC_PlayerSignInfo message);
		public abstract void onSC_PlayerSign(object session, SC_PlayerSign message);
		public abstract void onSC_PlayerApplyKey(object session, SC_PlayerApplyKey message);
		public abstract void onSC_PlayerItemList(object session, SC_PlayerItemList message);
		public abstract void onSC_PlayerUseItem(object session, SC_PlayerUseItem message);
		public abstract void onSC_PlayerItemChange(object session, SC_PlayerItemChange message);
		public abstract void onSC_PlayerChangeSceneId(object session, SC_PlayerChangeSceneId message);
		public abstract void onSC_MomoryUnLocked(object session, SC_MomoryUnLocked message);
		public abstract void onSC_MarketItem(object session, SC_MarketItem message);
		public abstract void onSC_MarketChargeList(object session, SC_MarketChargeList message);
		public abstract void onSC_NotifyPaymentDone(object session, SC_NotifyPaymentDone message);
		public abstract void onSC_PlayerEventList(object session, SC_PlayerEventList message);
		public abstract void onSC_PaymentOrderId(object session, SC_PaymentOrderId message);
		public abstract void onSC_BillBoard(object session, SC_BillBoard message);
		public abstract void onSC_BillActivityList(object session, SC_BillActivityList message);
		public abstract void onSC_BillActivityAddList(object session, SC_BillActivityAddList message);
		public abstract void onSC_BillActivityReward(object session, SC_BillActivityReward message);
		public abstract void onSC_ReStart(object session, SC_ReStart message);
		public abstract void onSC_LinkWeChat(object session, SC_LinkWeChat message);
		public abstract void onSC_LinkMobilePhone(object session, SC_LinkMobilePhone message);
		public abstract void onSC_WXVideoChat(object session, SC_WXVideoChat message);
		public abstract void onSC_UnlockClothes(object session, SC_UnlockClothes message);
		public abstract void onSC_PlayerClothesList(object session, SC_PlayerClothesList message);
		public abstract void onSC_AddClothes(object session, SC_AddClothes message);
		public abstract void onSC_PlayerMainVideoUnlocked(object session, SC_PlayerMainVideoUnlocked message);
		public abstract void onSC_PlayerGuideStep(object session, SC_PlayerGuideStep message);
		public abstract void onSC_PlayerMainSchemeList(object session, SC_PlayerMainSchemeList message);
		public abstract void onSC_PlayerSchemeAdd(object session, SC_PlayerSchemeAdd message);
		public abstract void onSC_PlayerProcessScheme(object session, SC_PlayerProcessScheme message);
		public abstract void onSC_PlayerFinishScheme(object session, SC_PlayerFinishScheme message);
		public abstract void onSC_PlayerFastProcessScheme(object session, SC_PlayerFastProcessScheme message);
		public abstract void onSC_UnlockPlayerFastScheme(object session, SC_UnlockPlayerFastScheme message);
		public abstract void onSC_UnlockPlayerFastWX(object session, SC_UnlockPlayerFastWX message);
		public abstract void onSC_PlayerPowerReward(object session, SC_PlayerPowerReward message);
		public abstract void onSC_PlayerNotifyPowerReward(object session, SC_PlayerNotifyPowerReward message);
		public abstract void onSC_NewMailNotify(object session, SC_NewMailNotify message);
		public abstract void onSC_MailList(object session, SC_MailList message);
		public abstract void onSC_ReadMail(object session, SC_ReadMail message);
		public abstract void onSC_GetMailAttachment(object session, SC_GetMailAttachment message);
		public abstract void onSC_DeleteMail(object session, SC_DeleteMail message);
		public abstract void onSC_PlayerRankList(object session, SC_PlayerRankList message);
		public abstract void onSC_PlayerFavoriteList(object session, SC_PlayerFavoriteList message);
		public abstract void onSC_RollLotteryCharacter(object session, SC_RollLotteryCharacter message);
		public abstract void onSC_RollLotteryEquip(object session, SC_RollLotteryEquip message);
		/// <summary>
		/// onSC_PlayerCharacterList under 372 and onSC_PlayerCharacterAdd under 373 receive objects
		/// with the same result and characterInfolist fields, filled by the same read sequence. Any
		/// equip slot inside may be null.
		/// </summary>
		public abstract void onSC_PlayerCharacterList(object session, SC_PlayerCharacterList message);
		public abstract void onSC_PlayerCharacterAdd(object session, SC_PlayerCharacterAdd message);
		/// <summary>
		/// Receives result, persionid, exp and level as four ints. This is the reply dispatched
		/// under 375 to the CS_PlayerCharacterLevelUp request sent under 374.
		/// </summary>
		public abstract void onSC_PlayerCharacterLevelUp(object session, SC_PlayerCharacterLevelUp message);
		public abstract void onSC_SynthesisItem(object session, SC_SynthesisItem message);
		public abstract void onSC_PlayerUseExpItem(object session, SC_PlayerUseExpItem message);
		public abstract void onSC_PlayerChangeSkin(object session, SC_PlayerChangeSkin message);
		/// <summary>
		/// onSC_PlayerInstanceList under 383 and onSC_PlayerInstanceAdd under 384 both get result,
		/// allstar and an instancelist array, which is empty rather than null when the count is
		/// zero.
		/// </summary>
		public abstract void onSC_PlayerInstanceList(object session, SC_PlayerInstanceList message);
		public abstract void onSC_PlayerInstanceAdd(object session, SC_PlayerInstanceAdd message);
		/// <summary>
		/// The message's playerInstanceResult is null when its presence flag was not 1. Its
		/// rewardlist is always an array, possibly empty.
		/// </summary>
		public abstract void onSC_PlayerFinishInstance(object session, SC_PlayerFinishInstance message);
		/// <summary>
		/// Reads exactly two header shorts. For a dispatched id, how far the buffer then advances
		/// is set only by what that message's constructor reads. Exceptions thrown by a constructor
		/// or by a callback are not caught here and reach the caller.
		/// </summary>
		public void parseMessage(object session, OutStream buffer)
		{	// read header 
			// The first short is consumed so that the protocol id after it is read from the right
			// position.
			short size = buffer.ReadShort();
			short protocol = buffer.ReadShort();
			// Ids are compared exactly with the case labels. A short that equals none of them goes
			// to default, where nothing happens and the body is left unread.
			switch(protocol)
			{
                // Id 235 builds a SESSION_HB, which reads a single long, and hands it to
                // onSessionHB.
                case 235:
                    onSessionHB(session, new SESSION_HB(buffer));
                    break;
                case 257:
                    onSC_NOTIFY(session, new SC_NOTIFY(buffer));
                    break;
                case 259:
                    onSC_LoginOut(session, new SC_LoginOut(buffer));
                    break;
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
                    onSC_PlayerAffairList(session, new SC_PlayerAffairList(buffer));
                    break;
                case 266:
                    onSC_PlayerAffairAdd(session, new SC_PlayerAffairAdd(buffer));
                    break;
                case 268:
                    onSC_PlayerInfo(session, new SC_PlayerInfo(buffer));
                    break;
                case 270:
                    onSC_PlayerMemory(session, new SC_PlayerMemory(buffer));
                    break;
                case 271:
                    onSC_AddMemory(session, new SC_AddMemory(buffer));
                    break;
                case 273:
                    onSC_PlayerWechatList(session, new SC_PlayerWechatList(buffer));
                    break;
                case 275:
                    onSC_PlayerWechatAdd(session, new SC_PlayerWechatAdd(buffer));
                    break;
                case 277:
                    onSC_PlayerWechatStartTime(session, new SC_PlayerWechatStartTime(buffer));
                    break;
                case 279:
                    onSC_PlayerWechatFinishTime(session, new SC_PlayerWechatFinishTime(buffer));
                    break;
                case 281:
                    onSC_PlayerWechatStart(session, new SC_PlayerWechatStart(buffer));
                    break;
                case 283:
                    onSC_PlayerWechatFinish(session, new SC_PlayerWechatFinish(buffer));
                    break;
                case 285:
                    onSC_PlayerPhoneList(session, new SC_PlayerPhoneList(buffer));
                    break;
                case 287:
                    onSC_PlayerPhoneFinish(session, new SC_PlayerPhoneFinish(buffer));
                    break;
                case 288:
                    onSC_PlayerPhoneStart(session, new SC_PlayerPhoneStart(buffer));
                    break;
                case 290:
                    onSC_PlayerSignInfo(session, new SC_PlayerSignInfo(buffer));
                    break;
                case 292:
                    onSC_PlayerSign(session, new SC_PlayerSign(buffer));
                    break;
                case 294:
                    onSC_PlayerApplyKey(session, new SC_PlayerApplyKey(buffer));
                    break;
                case 296:
                    onSC_PlayerItemList(session, new SC_PlayerItemList(buffer));
                    break;
                case 298:
                    onSC_PlayerUseItem(session, new SC_PlayerUseItem(buffer));
                    break;
                case 299:
                    onSC_PlayerItemChange(session, new SC_PlayerItemChange(buffer));
                    break;
                case 301:
                    onSC_PlayerChangeSceneId(session, new SC_PlayerChangeSceneId(buffer));
                    break;
                case 303:
                    onSC_MomoryUnLocked(session, new SC_MomoryUnLocked(buffer));
                    break;
                case 305:
                    onSC_MarketItem(session, new SC_MarketItem(buffer));
                    break;
                case 307:
                    onSC_MarketChargeList(session, new SC_MarketChargeList(buffer));
                    break;
                case 308:
                    onSC_NotifyPaymentDone(session, new SC_NotifyPaymentDone(buffer));
                    break;
                case 310:
                    onSC_PlayerEventList(session, new SC_PlayerEventList(buffer));
                    break;
                case 312:
                    onSC_PaymentOrderId(session, new SC_PaymentOrderId(buffer));
                    break;
                case 314:
                    onSC_BillBoard(session, new SC_BillBoard(buffer));
                    break;
                case 317:
                    onSC_BillActivityList(session, new SC_BillActivityList(buffer));
                    break;
                case 318:
                    onSC_BillActivityAddList(session, new SC_BillActivityAddList(buffer));
                    break;
                case 320:
                    onSC_BillActivityReward(session, new SC_BillActivityReward(buffer));
                    break;
                case 322:
                    onSC_ReStart(session, new SC_ReStart(buffer));
                    break;
                case 324:
                    onSC_LinkWeChat(session, new SC_LinkWeChat(buffer));
                    break;
                case 326:
                    onSC_LinkMobilePhone(session, new SC_LinkMobilePhone(buffer));
                    break;
                case 328:
                    onSC_WXVideoChat(session, new SC_WXVideoChat(buffer));
                    break;
                case 330:
                    onSC_UnlockClothes(session, new SC_UnlockClothes(buffer));
                    break;
                case 332:
                    onSC_PlayerClothesList(session, new SC_PlayerClothesList(buffer));
                    break;
                case 333:
                    onSC_AddClothes(session, new SC_AddClothes(buffer));
                    break;
                case 335:
                    onSC_PlayerMainVideoUnlocked(session, new SC_PlayerMainVideoUnlocked(buffer));
                    break;
                case 337:
                    onSC_PlayerGuideStep(session, new SC_PlayerGuideStep(buffer));
                    break;
                case 339:
                    onSC_PlayerMainSchemeList(session, new SC_PlayerMainSchemeList(buffer));
                    break;
                case 340:
                    onSC_PlayerSchemeAdd(session, new SC_PlayerSchemeAdd(buffer));
                    break;
                case 342:
                    onSC_PlayerProcessScheme(session, new SC_PlayerProcessScheme(buffer));
                    break;
                case 344:
                    onSC_PlayerFinishScheme(session, new SC_PlayerFinishScheme(buffer));
                    break;
                case 346:
                    onSC_PlayerFastProcessScheme(session, new SC_PlayerFastProcessScheme(buffer));
                    break;
                case 348:
                    onSC_UnlockPlayerFastScheme(session, new SC_UnlockPlayerFastScheme(buffer));
                    break;
                case 350:
                    onSC_UnlockPlayerFastWX(session, new SC_UnlockPlayerFastWX(buffer));
                    break;
                case 352:
                    onSC_PlayerPowerReward(session, new SC_PlayerPowerReward(buffer));
                    break;
                case 353:
                    onSC_PlayerNotifyPowerReward(session, new SC_PlayerNotifyPowerReward(buffer));
                    break;
                case 354:
                    onSC_NewMailNotify(session, new SC_NewMailNotify(buffer));
                    break;
                case 356:
                    onSC_MailList(session, new SC_MailList(buffer));
                    break;
                case 358:
                    onSC_ReadMail(session, new SC_ReadMail(buffer));
                    break;
                case 360:
                    onSC_GetMailAttachment(session, new SC_GetMailAttachment(buffer));
                    break;
                case 362:
                    onSC_DeleteMail(session, new SC_DeleteMail(buffer));
                    break;
                case 364:
                    onSC_PlayerRankList(session, new SC_PlayerRankList(buffer));
                    break;
                case 366:
                    onSC_PlayerFavoriteList(session, new SC_PlayerFavoriteList(buffer));
                    break;
                case 368:
                    onSC_RollLotteryCharacter(session, new SC_RollLotteryCharacter(buffer));
                    break;
                case 370:
                    onSC_RollLotteryEquip(session, new SC_RollLotteryEquip(buffer));
                    break;
                // 372 and 373 build SC_PlayerCharacterList and SC_PlayerCharacterAdd, which read
                // an identical body layout. Only the callback they reach differs.
                case 372:
                    onSC_PlayerCharacterList(session, new SC_PlayerCharacterList(buffer));
                    break;
                case 373:
                    onSC_PlayerCharacterAdd(session, new SC_PlayerCharacterAdd(buffer));
                    break;
                case 375:
                    onSC_PlayerCharacterLevelUp(session, new SC_PlayerCharacterLevelUp(buffer));
                    break;
                // 377 builds SC_SynthesisItem, which reads its result as an sbyte, unlike the int
                // result of the other SC_ readers here.
                case 377:
                    onSC_SynthesisItem(session, new SC_SynthesisItem(buffer));
                    break;
                case 379:
                    onSC_PlayerUseExpItem(session, new SC_PlayerUseExpItem(buffer));
                    break;
                // Example: a message whose id short is 381 constructs SC_PlayerChangeSkin. It
                // reads an int result, an int persionid and the skin and idle strings from buffer.
                // parseMessage then calls onSC_PlayerChangeSkin with that object and the same
                // session.
                case 381:
                    onSC_PlayerChangeSkin(session, new SC_PlayerChangeSkin(buffer));
                    break;
                // 383 and 384 likewise read the same layout into SC_PlayerInstanceList and
                // SC_PlayerInstanceAdd.
                case 383:
                    onSC_PlayerInstanceList(session, new SC_PlayerInstanceList(buffer));
                    break;
                case 384:
                    onSC_PlayerInstanceAdd(session, new SC_PlayerInstanceAdd(buffer));
                    break;
                // 386 builds SC_PlayerFinishInstance, whose optional result block and reward list
                // are both read before onSC_PlayerFinishInstance runs.
                case 386:
                    onSC_PlayerFinishInstance(session, new SC_PlayerFinishInstance(buffer));
                    break;
                // From here through 385, and for 230 below, the ids are matched but their cases do
                // nothing: no message is built, no callback runs, and the body stays unread. Among
                // them are the ids returned by the CS_ writers, 374, 376, 378, 380, 382 and 385.
                // The callbacks for those requests are reached through 375, 377, 379, 381, 383 and
                // 386 instead. An id moved out of this block needs a constructor call and a
                // callback like the cases above, or its body will still be skipped.
                case 258:
                    break;
                case 260:
                    break;
                case 264:
                    break;
                case 267:
                    break;
                case 269:
                    break;
                case 272:
                    break;
                case 274:
                    break;
                case 276:
                    break;
                case 278:
                    break;
                case 280:
                    break;
                case 282:
                    break;
                case 284:
                    break;
                case 286:
                    break;
                case 289:
                    break;
                case 291:
                    break;
                case 293:
                    break;
                case 295:
                    break;
                case 297:
                    break;
                case 300:
                    break;
                case 302:
                    break;
                case 304:
                    break;
                case 306:
                    break;
                case 309:
                    break;
                case 311:
                    break;
                case 313:
                    break;
                case 315:
                    break;
                case 316:
                    break;
                case 319:
                    break;
                case 321:
                    break;
                case 323:
                    break;
                case 325:
                    break;
                case 327:
                    break;
                case 329:
                    break;
                case 331:
                    break;
                case 334:
                    break;
                case 336:
                    break;
                case 338:
                    break;
                case 341:
                    break;
                case 343:
                    break;
                case 345:
                    break;
                case 347:
                    break;
                case 349:
                    break;
                case 351:
                    break;
                case 355:
                    break;
                case 357:
                    break;
                case 359:
                    break;
                case 361:
                    break;
                case 363:
                    break;
                case 365:
                    break;
                case 367:
                    break;
                case 369:
                    break;
                case 371:
                    break;
                case 374:
                    break;
                case 376:
                    break;
                case 378:
                    break;
                case 380:
                    break;
                case 382:
                    break;
                case 385:
                    break;
                // 230 sits beside 226, 229 and 231, which build the SC_SESSION_ messages, but like
                // the block above it is ignored.
                case 230:
                    break;
                // 3076 builds SC_Login and 3074 builds SC_CheckProtocol. These ids lie well
                // outside the 226 to 386 range used by the other cases, and their neighbour 3075
                // is ignored.
                case 3076:
                    onSC_Login(session, new SC_Login(buffer));
                    break;
                case 3074:
                    onSC_CheckProtocol(session, new SC_CheckProtocol(buffer));
                    break;
                case 231:
                    onSC_SESSION_HB(session, new SC_SESSION_HB(buffer));
                    break;
                case 226:
                    onSC_SESSION_OPEN(session, new SC_SESSION_OPEN(buffer));
                    break;
                case 229:
                    onSC_SESSION_CLOSE(session, new SC_SESSION_CLOSE(buffer));
                    break;
                case 3075:
                    break;
                // Any other id, including a negative short, lands here and is dropped the same way
                // as the empty cases.
                default:
                break;
			}
		}
	}
}
