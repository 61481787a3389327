/*
 * Holds every message id used on the wire as short constants, plus one long VERSION value. Ids
 * named CS_ go out from this side and ids named SC_ come back, and most CS_ ids sit one below
 * their SC_ reply (CS_LOGIN 3075 → SC_LOGIN 3076). MessageHandler.parseMessage matches incoming
 * ids with literal numbers equal to these SC_ values rather than naming the constants, so changing
 * a value here does not change dispatch. Both places must be edited together.
 */
namespace GameDWDLL
{
		public class Protocol {

				/// <summary>
				/// A long constant kept separate from the short message ids; no code shown here
				/// compares it with anything.
				/// </summary>
				public const long VERSION = 2018006251733L;
				
				/// <summary>
				/// SESSION_HB has no CS_/SC_ prefix and no partner id; parseMessage routes 235 to
				/// onSessionHB.
				/// </summary>
				public const short SESSION_HB = 235;
				public const short CS_SESSION_HB = 230;
				public const short SC_SESSION_HB = 231;
				/// <summary>
				/// CS_SESSION_OPEN (225) and CS_SESSION_CLOSE (228) pair with SC ids one higher
				/// (226, 229), while CS_SESSION_TEST (256) has no SC_ partner.
				/// </summary>
				public const short CS_SESSION_OPEN = 225;
				public const short CS_SESSION_TEST = 256;
				public const short SC_SESSION_OPEN = 226;
				/// <summary>
				/// SC_NOTIFY has no CS_ request id; it is one of several SC_ ids that arrive
				/// without a matching request, like SC_PLAYERAFFAIRADD and SC_NOTIFYPAYMENTDONE.
				/// </summary>
				public const short SC_NOTIFY = 257;
				public const short CS_SESSION_CLOSE = 228;
				public const short SC_SESSION_CLOSE = 229;
				/// <summary>
				/// 3073..3076 lie far above the 2xx–3xx block but still fit in a short; every id
				/// must stay within -32768..32767 because the header field parseMessage reads is a
				/// short.
				/// </summary>
				public const short CS_CHECKPROTOCOL = 3073;
				public const short SC_CHECKPROTOCOL = 3074;
				public const short CS_LOGIN = 3075;
				public const short SC_LOGIN = 3076;
				public const short CS_LOGINOUT = 258;
				public const short SC_LOGINOUT = 259;
				/// <summary>
				/// CS_LOADINGFINISH (260) has no SC_ reply id; the next ids, 261..263, are replies
				/// with no request id of their own.
				/// </summary>
				public const short CS_LOADINGFINISH = 260;
				public const short SC_GAMEPROCESS = 261;
				public const short SC_GAMERESOURCE = 262;
				public const short SC_WEBSOCKETERROR = 263;
				public const short CS_PLAYERSETSCHEDULE = 264;
				public const short SC_PLAYERSETSCHEDULE = 265;
				public const short CS_PLAYERSCHEDULEREMOVE = 266;
				public const short SC_PLAYERSCHEDULEREMOVE = 267;
				public const short CS_PLAYERSCHEDULEPROCEED = 268;
				public const short SC_PLAYERSCHEDULEPROCEED = 269;
				public const short CS_PLAYERSCHEDULEFINISH = 270;
				public const short SC_PLAYERSCHEDULEFINISH = 271;
				public const short CS_PLAYERSCHEDULENEXT = 272;
				public const short SC_PLAYERSCHEDULENEXT = 273;
				public const short CS_PLAYERSCHEDULELIST = 274;
				public const short SC_PLAYERSCHEDULELIST = 275;
				public const short CS_PLAYERAFFAIRLIST = 276;
				public const short SC_PLAYERAFFAIRLIST = 277;
				/// <summary>
				/// SC_PLAYERAFFAIRADD breaks the even-request/odd-reply pattern here, so from 279
				/// on the parity of CS_ and SC_ ids swaps.
				/// </summary>
				public const short SC_PLAYERAFFAIRADD = 278;
				public const short CS_PLAYERTASKLIST = 279;
				public const short SC_PLAYERTASKLIST = 280;
				public const short CS_PLAYERTASKREWARD = 281;
				public const short SC_PLAYERTASKREWARD = 282;
				public const short CS_PLAYERINFO = 283;
				public const short SC_PLAYERINFO = 284;
				public const short CS_PLAYERWORKPLANLIST = 285;
				public const short SC_PLAYERWORKPLANLIST = 286;
				/// <summary>
				/// SC_PLAYERWORKPLANUPDATE (287) is an extra reply with no CS_ partner; it shifts
				/// the parity again for the following pairs.
				/// </summary>
				public const short SC_PLAYERWORKPLANUPDATE = 287;
				public const short CS_PLAYERWORKPLANREWARD = 288;
				public const short SC_PLAYERWORKPLANREWARD = 289;
				public const short CS_PLAYERMEMORY = 290;
				public const short SC_PLAYERMEMORY = 291;
				public const short SC_ADDMEMORY = 292;
				public const short CS_PLAYERWECHATLIST = 293;
				public const short SC_PLAYERWECHATLIST = 294;
				public const short SC_PLAYERWECHATADD = 295;
				public const short CS_PLAYERPHONELIST = 296;
				public const short SC_PLAYERPHONELIST = 297;
				public const short SC_PLAYERPHONEADD = 298;
				public const short CS_PLAYERSIGNINFO = 299;
				public const short SC_PLAYERSIGNINFO = 300;
				public const short CS_PLAYERSIGN = 301;
				public const short SC_PLAYERSIGN = 302;
				public const short CS_PLAYERAPPLYKEY = 303;
				public const short SC_PLAYERAPPLYKEY = 304;
				public const short CS_PLAYERITEMLIST = 305;
				public const short SC_PLAYERITEMLIST = 306;
				public const short CS_PLAYERUSEITEM = 307;
				public const short SC_PLAYERUSEITEM = 308;
				public const short SC_PLAYERITEMCHANGE = 309;
				public const short CS_PLAYERCHANGESCENEID = 310;
				public const short SC_PLAYERCHANGESCENEID = 311;
				/// <summary>
				/// The MOMORY spelling is kept as it stands, and parseMessage and the handler
				/// methods use the same spelling.
				/// </summary>
				public const short CS_MOMORYUNLOCKED = 312;
				public const short SC_MOMORYUNLOCKED = 313;
				public const short CS_MARKETITEM = 314;
				public const short SC_MARKETITEM = 315;
				public const short CS_MARKETCHARGELIST = 316;
				public const short SC_MARKETCHARGELIST = 317;
				/// <summary>
				/// SC_NOTIFYPAYMENTDONE (318) has no request id, so CS_PLAYEREVENTLIST takes 319.
				/// </summary>
				public const short SC_NOTIFYPAYMENTDONE = 318;
				public const short CS_PLAYEREVENTLIST = 319;
				public const short SC_PLAYEREVENTLIST = 320;
				public const short CS_PAYMENTORDERID = 321;
				public const short SC_PAYMENTORDERID = 322;
				public const short CS_BILLBOARD = 323;
				public const short SC_BILLBOARD = 324;
				/// <summary>
				/// CS_BILLBOARDCLICK (325) has no SC_ reply id; the next request,
				/// CS_BILLACTIVITYLIST, takes 326.
				/// </summary>
				public const short CS_BILLBOARDCLICK = 325;
				public const short CS_BILLACTIVITYLIST = 326;
				public const short SC_BILLACTIVITYLIST = 327;
				public const short CS_BILLACTIVITYREWARD = 328;
				public const short SC_BILLACTIVITYREWARD = 329;
				public const short CS_RESTART = 330;
				public const short SC_RESTART = 331;
				public const short CS_LINKWECHAT = 332;
				public const short SC_LINKWECHAT = 333;
				public const short CS_LINKMOBILEPHONE = 334;
				public const short SC_LINKMOBILEPHONE = 335;
				public const short CS_WXVIDEOCHAT = 336;
				public const short SC_WXVIDEOCHAT = 337;
				public const short CS_UNLOCKCLOTHES = 338;
				public const short SC_UNLOCKCLOTHES = 339;
				public const short CS_PLAYERCLOTHESLIST = 340;
				public const short SC_PLAYERCLOTHESLIST = 341;
				/// <summary>
				/// SC_ADDCLOTHES (342) has no request id, which moves CS_PLAYERMAINVIDEOUNLOCKED to
				/// 343.
				/// </summary>
				public const short SC_ADDCLOTHES = 342;
				public const short CS_PLAYERMAINVIDEOUNLOCKED = 343;
				public const short SC_PLAYERMAINVIDEOUNLOCKED = 344;
				public const short CS_PLAYERGUIDESTEP = 345;
				public const short SC_PLAYERGUIDESTEP = 346;
				public const short CS_PLAYERMAINSCHEMELIST = 347;
				public const short SC_PLAYERMAINSCHEMELIST = 348;
				/// <summary>
				/// SC_PLAYERSCHEMEADD (349) has no request id, so the next request pair starts at
				/// 350.
				/// </summary>
				public const short SC_PLAYERSCHEMEADD = 349;
				public const short CS_PLAYERPROCESSSCHEME = 350;
				public const short SC_PLAYERPROCESSSCHEME = 351;
				public const short CS_PLAYERFINISHSCHEME = 352;
				public const short SC_PLAYERFINISHSCHEME = 353;
				public const short CS_PLAYERFASTPROCESSSCHEME = 354;
				public const short SC_PLAYERFASTPROCESSSCHEME = 355;
				public const short CS_UNLOCKPLAYERFASTSCHEME = 356;
				public const short SC_UNLOCKPLAYERFASTSCHEME = 357;
				public const short CS_PLAYERPOWERREWARD = 358;
				public const short SC_PLAYERPOWERREWARD = 359;
				/// <summary>
				/// The highest id in the 2xx–3xx block; a new message must take a free short value
				/// and also needs a case in parseMessage.
				/// </summary>
				public const short SC_PLAYERNOTIFYPOWERREWARD = 360;
		}

}
