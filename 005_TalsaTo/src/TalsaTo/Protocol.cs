using System;
using System.Collections.Generic;

namespace TalsaTo
{
    public class Protocol
    {
        /// <summary>
        /// Exchanged through CS/SC_CHECKPROTOCOL as Int64; raise it whenever any code or body below
        /// changes, so client and server can detect a mismatch.
        /// </summary>
        public const long VERSION = 2018006251733;

        //心跳
        public const Int16 SESSION_HB = 235;
        /// <summary>
        /// Heartbeat codes sit at 230/231 while SESSION_HB is separate at 235; keep every code
        /// unique, because one code maps to one message.
        /// </summary>
        public const Int16 CS_SESSION_HB = 230;// Num 心跳消息 null
        public const Int16 SC_SESSION_HB = 231;// C->S Num 心跳回复 null

        //检查协议号
        public const Int16 CS_SESSION_OPEN = 225;// Num C->S Num 会话开始 null 
        /// <summary>
        /// Numbered 256, outside the 225–229 session block, so don't reuse it when extending that
        /// block.
        /// </summary>
        public const Int16 CS_SESSION_TEST = 256;// ，Num Num 会话开始 null文件服务器检查连接协议
        public const Int16 SC_SESSION_OPEN = 226;// Num S->C Num 回复会话开始 null
        public const Int16 SC_NOTIFY = 257;// Num S->C 通知消息 消息字符串
        public const Int16 CS_SESSION_CLOSE = 228;// Num C->S Num 会话关闭 null 
        public const Int16 SC_SESSION_CLOSE = 229;// Num S->C Num 会话关闭回复 null 

        //协议号
        public const Int16 CS_CHECKPROTOCOL = 3073;// Num C->S Int64 检查协议 Int64 协议最新号
        public const Int16 SC_CHECKPROTOCOL = 3074;// Num S->C Int64 检查协议返回 Int64 协议最新号

        //登陆相关协议
        public const Int16 CS_LOGIN = 3075;// Num C->S String 登陆 登陆参数
        public const Int16 SC_LOGIN = 3076;// Num S->C String 登陆返回 登陆返回信息

        public const Int16 CS_LOGINOUT = 258;// String C->S String 登出 null
        public const Int16 SC_LOGINOUT = 259;// String S->C String 登出返回 null

        /// <summary>
        /// The number sent is the current loading stage, such as 0, 1 or 2.
        /// </summary>
        public const Int16 CS_LOADINGFINISH = 260;// Num C->S Num 加载完成 Num 当前加载阶段0 stage1 stage2

        public const Int16 SC_GAMEPROCESS = 261;//  Num S->C Num 进度提示 Num 跪坐0 1怦然2心动3心动4哄动

        public const Int16 SC_GAMERESOURCE = 262;// Num S->C Num 补充资源 GameResourceInfoList
        /// <summary>
        /// The number selects the recovery action: 0 reconnect, 1 and 2 build a world session.
        /// </summary>
        public const Int16 SC_WEBSOCKETERROR = 263;// Num S->C Num 链接重连通知 Num 0重连1生成新的worldsession2构造新的worldsession

        //主线剧情
        public const Int16 CS_PLAYERAFFAIRLIST = 264;// Num C->S String 角色档期历史列表
        public const Int16 SC_PLAYERAFFAIRLIST = 265;// Num S->C PlayerStoryList 角色档期历史列表
        public const Int16 SC_PLAYERAFFAIRADD = 266;// Num S->C PlayerStoryList 角色档期历史新增

        public const Int16 CS_PLAYERINFO = 267;// Num C->S Int32 请求角色用户信息 Int32 用户Id
        public const Int16 SC_PLAYERINFO = 268;// Num S->C PlayerStructGame2Mapping 返回角色用户信息 角色数据结构

        //解锁记忆
        public const Int16 CS_PLAYERMEMORY = 269;// Num C->S Int32 请求角色已解锁记忆列表 角色id
        public const Int16 SC_PLAYERMEMORY = 270;// Num S->C MemoryList 返回角色已解锁记忆列表 角色id
        public const Int16 SC_ADDMEMORY = 271;// Num S->C Int32 新记忆解锁 解锁碎片记忆id

        // 微信
        public const Int16 CS_PLAYERWECHATLIST = 272;// Num C->S String 角色微信历史列表
        public const Int16 SC_PLAYERWECHATLIST = 273;// Num S->C WechatInfoList 角色微信历史列表
        public const Int16 CS_PLAYERWECHATADD = 274;// Num C->S String 角色微信新增
        public const Int16 SC_PLAYERWECHATADD = 275;// Num S->C WechatInfo 角色微信新增

        public const Int16 CS_PLAYERWECHATSTARTTIME = 276;// Num C->S Int32 角色微信开始时间
        public const Int16 SC_PLAYERWECHATSTARTTIME = 277;// Num S->C Int64 角色微信开始时间
        public const Int16 CS_PLAYERWECHATFINISHTIME = 278;// Num C->S Int64 角色微信结束时间
        public const Int16 SC_PLAYERWECHATFINISHTIME = 279;// Num S->C Int64 角色微信结束时间

        /// <summary>
        /// The value is 0 for chat and 1 for submitting an option.
        /// </summary>
        public const Int16 CS_PLAYERWECHATSTART = 280;// Num C->S Int32 角色微信开始(当前类型0 微信聊天 1 提交选项)
        public const Int16 SC_PLAYERWECHATSTART = 281;// Num S->C Int32 角色微信开始(当前类型0 微信聊天 1 提交选项)
        public const Int16 CS_PLAYERWECHATFINISH = 282;// Num C->S Int32 角色微信完成(当前类型0 微信聊天 1 提交选项)
        public const Int16 SC_PLAYERWECHATFINISH = 283;// Num S->C Int32 角色微信完成(当前类型0 微信聊天 1 提交选项)

        // 手机
        public const Int16 CS_PLAYERPHONELIST = 284;// Num C->S Int32 角色手机消息历史列表 角色Id，传0表示全部
        public const Int16 SC_PLAYERPHONELIST = 285;// Num S->C WechatInfoList 角色手机消息历史列表
        public const Int16 CS_PLAYERPHONEFINISH = 286;// Num C->S Int32 角色手机阅读结束 消息Id
        public const Int16 SC_PLAYERPHONEFINISH = 287;// Num S->C Int32 角色手机阅读结束 消息Id
        /// <summary>
        /// Server-pushed with no matching CS request.
        /// </summary>
        public const Int16 SC_PLAYERPHONESTART = 288;// Num S->C Int32 角色手机通知 消息Id

        // 签到
        public const Int16 CS_PLAYERSIGNINFO = 289;// Num C->S Int32 请求签到信息
        public const Int16 SC_PLAYERSIGNINFO = 290;// Num S->C SignInfo 返回签到信息
        /// <summary>
        /// The client sends 0 to sign in itself.
        /// </summary>
        public const Int16 CS_PLAYERSIGN = 291;// Num C->S Int32 请求自己玩家签到 传0
        public const Int16 SC_PLAYERSIGN = 292;// Num S->C SignInfo 返回玩家签到 签到信息

        //物品列表
        public const Int16 CS_PLAYERAPPLYKEY = 293;// Num C->S Int32 请求验证码 收件者ID
        /// <summary>
        /// The reply is described as a 384-digit code, while SC_PLAYERUSEITEM says 386 bytes; check
        /// both ends before changing either length.
        /// </summary>
        public const Int16 SC_PLAYERAPPLYKEY = 294;// Num S->C String 返回验证码 384位验证码
        /// <summary>
        /// 0 requests player items and 1 requests profile info.
        /// </summary>
        public const Int16 CS_PLAYERITEMLIST = 295;// Num C->S Int32 请求物品列表 请求哪些物品0玩家物品1个人信息
        public const Int16 SC_PLAYERITEMLIST = 296;// Num S->C String 返回物品列表 物品列表
        //物品使用
        public const Int16 CS_PLAYERUSEITEM = 297;// Num C->S String 请求使用物品 物品id 物品数量
        public const Int16 SC_PLAYERUSEITEM = 298;// Num S->C String 返回使用结果 386字节验证码 物品id 物品数量
        /// <summary>
        /// Pushed unprompted whenever item counts change.
        /// </summary>
        public const Int16 SC_PLAYERITEMCHANGE = 299;// Num S->C String 物品变化情况通知 物品id 物品数量

        //场景id切换
        public const Int16 CS_PLAYERCHANGESCENEID = 300;// Num C->S Int32 请求场景切换 玩家id
        public const Int16 SC_PLAYERCHANGESCENEID = 301;// Num S->C Int32 返回场景切换 场景id

        //记忆碎片解锁
        public const Int16 CS_MOMORYUNLOCKED = 302;// Num C->S String 请求记忆碎片解锁
        public const Int16 SC_MOMORYUNLOCKED = 303;// Num S->C String 返回记忆碎片解锁

        //商店
        public const Int16 CS_MARKETITEM = 304;// Num C->S Int32 请求购买商品
        public const Int16 SC_MARKETITEM = 305;// Num S->C BuyItemList 购买商品结果 购买物品列表
        public const Int16 CS_MARKETCHARGELIST = 306;// Num C->S Int32 请求充值列表
        public const Int16 SC_MARKETCHARGELIST = 307;// Num S->C BuyItemList 充值列表数据 充值列表
        /// <summary>
        /// Asynchronous push after payment; it has no CS request.
        /// </summary>
        public const Int16 SC_NOTIFYPAYMENTDONE = 308;// Num S->C String 支付结果通知

        //事件系统通知
        public const Int16 CS_PLAYEREVENTLIST = 309;// Num C->S Int32 请求事件列表
        public const Int16 SC_PLAYEREVENTLIST = 310;// Num S->C EventList 返回事件列表

        //充值
        public const Int16 CS_PAYMENTORDERID = 311;// Num C->S String 请求支付订单id 充值列表
        public const Int16 SC_PAYMENTORDERID = 312;// Num S->C string 返回支付订单id 订单号

        //公告
        public const Int16 CS_BILLBOARD = 313;       // Num C->S Int32 请求公告列表
        public const Int16 SC_BILLBOARD = 314;       // Num S->C BillBoardList 返回公告列表
        /// <summary>
        /// One-way click report that has no SC reply code.
        /// </summary>
        public const Int16 CS_BILLBOARDCLICK = 315;  // Num C->S Int32 请求公告列表被点击

        //活动
        public const Int16 CS_BILLACTIVITYLIST = 316;// Num C->S Int32 请求活动列表
        public const Int16 SC_BILLACTIVITYLIST = 317;// Num S->C PlayerBillActivityList 活动列表及状态
        public const Int16 SC_BILLACTIVITYADDLIST = 318;// Num S->C BillActivityTaskList 活动任务新增
        /// <summary>
        /// The same BillActivityTask2 type is used in both directions.
        /// </summary>
        public const Int16 CS_BILLACTIVITYREWARD = 319;// Num C->S BillActivityTask2 请求领取活动奖励
        public const Int16 SC_BILLACTIVITYREWARD = 320;// Num S->C BillActivityTask2 返回领取活动奖励信息
        //重启
        public const Int16 CS_RESTART = 321;         // Num C->S String 请求重启
        public const Int16 SC_RESTART = 322;         // Num S->C String 返回重启

        //联系方式
        public const Int16 CS_LINKWECHAT = 323;      // Num C->S String 请求查看微信
        public const Int16 SC_LINKWECHAT = 324;      // Num S->C String 返回查看微信
        public const Int16 CS_LINKMOBILEPHONE = 325; // Num C->S String 请求查看手机号
        public const Int16 SC_LINKMOBILEPHONE = 326; // Num S->C String 返回查看手机号
        public const Int16 CS_WXVIDEOCHAT = 327;      // Num C->S String 请求微信视频
        public const Int16 SC_WXVIDEOCHAT = 328;     // Num S->C String 返回微信视频

        //时装
        public const Int16 CS_UNLOCKCLOTHES = 329;   // Num C->S Int32 请求解锁时装
        public const Int16 SC_UNLOCKCLOTHES = 330;   // Num S->C Int32 返回时装解锁信息
        public const Int16 CS_PLAYERCLOTHESLIST = 331;      // Num C->S String 请求时装列表
        /// <summary>
        /// PlayerClothesList is named as the body.
        /// </summary>
        public const Int16 SC_PLAYERCLOTHESLIST = 332;      // Num S->C PlayerClothesList 返回时装列表
        public const Int16 SC_ADDCLOTHES = 333;             // Num S->C Int32 返回解锁的时装

        //视频解锁//
        public const Int16 CS_PLAYERMAINVIDEOUNLOCKED = 334;// Num C->S Int32 请求视频解锁
        public const Int16 SC_PLAYERMAINVIDEOUNLOCKED = 335;// Num S->C Int32 返回视频解锁结果

        //引导步骤//
        public const Int16 CS_PLAYERGUIDESTEP = 336;// Num C->S Int32 请求引导步骤
        public const Int16 SC_PLAYERGUIDESTEP = 337;// Num S->C Int32 返回引导步骤

        //主线计划//
        public const Int16 CS_PLAYERMAINSCHEMELIST = 338;// Num C->S Int32 请求主线计划列表
        /// <summary>
        /// Scheme lists reuse PlayerInstanceList.
        /// </summary>
        public const Int16 SC_PLAYERMAINSCHEMELIST = 339;// Num S->C PlayerInstanceList 返回主线计划列表
        public const Int16 SC_PLAYERSCHEMEADD = 340;// Num S->C PlayerInstanceList 返回主线计划新增

        public const Int16 CS_PLAYERPROCESSSCHEME = 341;// Num C->S Int32 请求主线计划开始
        public const Int16 SC_PLAYERPROCESSSCHEME = 342;// Num S->C Int32 返回主线计划开始

        /// <summary>
        /// The finish request carries PlayerInstanceResult but the reply carries
        /// PlayerInstanceList.
        /// </summary>
        public const Int16 CS_PLAYERFINISHSCHEME = 343;// Num C->S PlayerInstanceResult 请求主线计划结束
        public const Int16 SC_PLAYERFINISHSCHEME = 344;// Num S->C PlayerInstanceList 返回主线计划结束

        public const Int16 CS_PLAYERFASTPROCESSSCHEME = 345;// Num C->S Int32 请求快速主线计划开始
        public const Int16 SC_PLAYERFASTPROCESSSCHEME = 346;// Num S->C Int32 返回快速主线计划开始

        public const Int16 CS_UNLOCKPLAYERFASTSCHEME = 347;// Num C->S Int32 请求解锁快速主线计划
        public const Int16 SC_UNLOCKPLAYERFASTSCHEME = 348;// Num S->C Int32 解锁快速主线计划结果

        public const Int16 CS_UNLOCKPLAYERFASTWX = 349;// Num C->S Int32 请求解锁快速查看微信聊天记录
        /// <summary>
        /// Its comment matches the request, but this is the server reply code.
        /// </summary>
        public const Int16 SC_UNLOCKPLAYERFASTWX = 350;// Num S->C Int32 请求解锁快速查看微信聊天记录
        
        //宝箱//
        public const Int16 CS_PLAYERPOWERREWARD = 351; // Num C->S Int32 请求领取世界值奖励
        public const Int16 SC_PLAYERPOWERREWARD = 352; // Num S->C Int32 返回世界值奖励结果
        public const Int16 SC_PLAYERNOTIFYPOWERREWARD = 353;// Num S->C Int32 通知宝箱

        //邮件
        public const Int16 SC_NEWMAILNOTIFY = 354;
        public const Int16 CS_MAILLIST = 355;
        public const Int16 SC_MAILLIST = 356;
        public const Int16 CS_READMAIL = 357;
        public const Int16 SC_READMAIL = 358;
        public const Int16 CS_GETMAILATTACHMENT = 359;
        public const Int16 SC_GETMAILATTACHMENT = 360;
        public const Int16 CS_DELETEMAIL = 361;
        public const Int16 SC_DELETEMAIL = 362;

        //排行榜
        public const Int16 CS_PLAYERRANKLIST = 363;// Num C->S Int32 请求排行榜排名信息
        /// <summary>
        /// Described as returning PlayerStructMapping, not a rank type.
        /// </summary>
        public const Int16 SC_PLAYERRANKLIST = 364;// Num S->C PlayerStructMapping 返回排行榜排名信息
        public const Int16 CS_PLAYERFAVORITELIST = 365;// Num C->S Int32 请求好感度排行榜排名信息
        /// <summary>
        /// The body is a list of FavoriteRankInfo.
        /// </summary>
        public const Int16 SC_PLAYERFAVORITELIST = 366;// Num S->C List<FavoriteRankInfo> 返回好感度排行榜排名信息


        //角色
        public const Int16 CS_ROLLLOTTERYCHARACTER = 367;// Num C->S Int32 请求角色卡池抽奖结果
        public const Int16 SC_ROLLLOTTERYCHARACTER = 368;// Num S->C Int32 返回角色卡池抽奖结果

        public const Int16 CS_ROLLLOTTERYEQUIP = 369;// Num C->S Int32 请求装备卡池抽奖结果
        public const Int16 SC_ROLLLOTTERYEQUIP = 370;// Num S->C Int32 返回装备卡池抽奖结果

        public const Int16 CS_PLAYERCHARACTERLIST = 371;// Num C->S Int32 请求玩家角色列表
        public const Int16 SC_PLAYERCHARACTERLIST = 372;// Num S->C String 返回玩家角色列表
        /// <summary>
        /// Pushes additions in the same string form as SC_PLAYERCHARACTERLIST.
        /// </summary>
        public const Int16 SC_PLAYERCHARACTERADD = 373;// Num S->C String 返回玩家角色列表

        /// <summary>
        /// UnlockCharacter is named as the body in both directions.
        /// </summary>
        public const Int16 CS_PLAYERCHARACTERLEVELUP = 374;// Num C->S UnlockCharacter 请求玩家角色提升
        public const Int16 SC_PLAYERCHARACTERLEVELUP = 375;// Num S->C UnlockCharacter 返回玩家角色提升


        public const Int16 CS_SYNTHESISITEM = 376;// Num C->S Int32 合成物品
        public const Int16 SC_SYNTHESISITEM = 377;// Num S->C Int32 合成物品返回


        public const Int16 CS_PLAYERUSEEXPITEM = 378;// Num C->S Int32 使用经验物品
        public const Int16 SC_PLAYERUSEEXPITEM = 379;// Num S->C Int32 使用经验物品返回

        public const Int16 CS_PLAYERCHANGESKIN = 380;// Num C->S Int32 请求皮肤替换玩家行为
        /// <summary>
        /// The request changes player behavior while the reply is described as fixed story
        /// behavior.
        /// </summary>
        public const Int16 SC_PLAYERCHANGESKIN = 381;// Num S->C Int32 返回皮肤替换固定剧情行为

        //关卡系统
        public const Int16 CS_PLAYERINSTANCELIST = 382;// Num C->S Int32 请求关卡数据
        public const Int16 SC_PLAYERINSTANCELIST = 383;// Num S->C PlayerInstanceList 发送关卡数据
        public const Int16 SC_PLAYERINSTANCEADD = 384;// Num S->C PlayerInstanceList 新增关卡数据

        /// <summary>
        /// Shares the result and reply types with the scheme finish messages at 343/344.
        /// </summary>
        public const Int16 CS_PLAYERFINISHINSTANCE = 385;// Num C->S PlayerInstanceResult 关卡完成
        public const Int16 SC_PLAYERFINISHINSTANCE = 386;// Num S->C PlayerInstanceList 返回关卡结果数据

    }
}
