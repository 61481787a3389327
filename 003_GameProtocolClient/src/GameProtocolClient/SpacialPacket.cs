/*
 * Defines the messages a game client exchanges with its server. Each CS_ class implements
 * IWriteMessage: it writes its public fields into an InStream in a fixed order and returns a
 * constant protocol number from getProtocol. Each SC_ class implements IReadMessage: its
 * constructor fills its fields by reading an OutStream in the same fixed order. Nothing in the
 * stream labels the fields, so writer and reader must agree exactly on order and on each field's
 * read or write call. Arrays travel as a short count followed by the elements. Optional nested
 * records are preceded by a signed byte, and the record is read only when that byte equals 1;
 * otherwise the field stays null.
 */
using System;
using SteamDWDLL;
using GameDWDLL;
namespace GameProtocolClient
{
	//Websocket发回的心跳协议
	public class CS_SESSION_HB : IWriteMessage
	{
		/// <summary>
		/// Written by write through WriteLong. SC_SESSION_HB reads a long back into its own time
		/// field, so both sides use a 64-bit value.
		/// </summary>
		public Int64 time;    //客户端上次发心跳的时间
		/// <summary>
		/// The payload is only the time field. The message is identified by getProtocol rather than
		/// by anything in the payload.
		/// </summary>
		public void write(InStream buffer)
		{
            buffer.WriteLong(time);
		}

		/// <summary>
		/// The protocol numbers returned by the CS_ classes in this file are all distinct (230,
		/// 225, 256, 228, 3073, 3075, 258, 260, 264, 266, 268, 270, 272, 274, 276, 279, 281, 283,
		/// 285, 288). A new outgoing message therefore takes a number not already in that set.
		/// </summary>
		public short getProtocol()
		{
			return 230;
		}
	}
	public class SC_SESSION_HB : IReadMessage
	{
		public Int64 time; //客户端发心跳的时间
		/// <summary>
		/// Reads exactly one long from the buffer and nothing else.
		/// </summary>
		public SC_SESSION_HB(OutStream buffer)
		{
            time = buffer.ReadLong();
		}
	}
    

    /** 账户登陆 */
    public class CS_SESSION_OPEN : IWriteMessage
    {
        public SByte openType; // 1.登陆  2.重登
        public String sessionId;  // 重登识别符
        /// <summary>
        /// openType is written before sessionId. sessionId is written whichever openType is set, so
        /// both login and relogin carry the same payload shape.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteSByte(openType);
            buffer.WriteString(sessionId);
        }

        public short getProtocol()
        {
            return 225;
        }
    }

    public class CS_SESSION_TEST : IWriteMessage
    {
        public SByte[] test;
        public String name;
        public void write(InStream buffer)
        {
            // A null test array is sent as count 0. The receiver then sees an empty list rather
            // than a missing field, and the string that follows stays aligned.
            int len = test != null ? test.Length : 0;
            // The count prefix is written as a short, matching the ReadShort prefixes used by the
            // readers in this file.
            buffer.WriteShort((short)len);
            // Each element goes out as one signed byte, so a three-element array is sent as the
            // short 3 followed by three bytes and then name.
            for (short i = 0; i < len; i++)
            {
                buffer.WriteSByte(test[i]);
            }

            buffer.WriteString(name);
        }

        public short getProtocol()
        {
            return 256;
        }
    }

    public class SC_SESSION_OPEN : IReadMessage
    {
        public SByte openType; // 1.登陆  2.重登
        public String sessionId;   // 重登识别符
        public SByte[] key;
        /// <summary>
        /// Reads openType and sessionId, then a short-prefixed array of signed bytes into key. A
        /// prefix of 0 gives an empty key array. A negative prefix makes the array allocation
        /// throw, so the exception escapes from the constructor.
        /// </summary>
        public SC_SESSION_OPEN(OutStream buffer)
        {
            openType = buffer.ReadSByte();
            sessionId = buffer.ReadString();
            short len = buffer.ReadShort();
            key = new SByte[len];
            for (short i = 0; i < len; i++)
            {
                key[i] = buffer.ReadSByte();
            }
        }
    }
    public class SC_NOTIFY : IReadMessage
    {
        public int type; //表示消息事件
        public String message;

        /// <summary>
        /// type is read as an int before message, the reverse of nothing else; the server must send
        /// the int first.
        /// </summary>
        public SC_NOTIFY(OutStream buffer)
        {
            type = buffer.ReadInt();
            message = buffer.ReadString();
        }
    }

    /** 账户断开链接 */
    public class CS_SESSION_CLOSE : IWriteMessage
    {

        /// <summary>
        /// Writes no bytes. The message is distinguished only by protocol number 228.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return 228;
        }
    }

    public class SC_SESSION_CLOSE : IReadMessage
    {
        public SByte type;
        /// <summary>
        /// The whole payload is one signed byte.
        /// </summary>
        public SC_SESSION_CLOSE(OutStream buffer)
        {
            type = buffer.ReadSByte();
        }
    }

    /** 检验版本 */
    public class CS_CheckProtocol : IWriteMessage
    {
        public Int64 version;
        /// <summary>
        /// version is sent as a long. SC_CheckProtocol answers with a bool followed by a long.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteLong(version);
        }

        public short getProtocol()
        {
            return 3073;
        }
    }

    public class SC_CheckProtocol : IReadMessage
    {
        public bool match; //true一致 false不一致
        public Int64 xmlVersion; //最新xml版本号
        /// <summary>
        /// The bool must be read before the long. Swapping them would misread both fields.
        /// </summary>
        public SC_CheckProtocol(OutStream buffer)
        {
            match = buffer.ReadBool();
            xmlVersion = buffer.ReadLong();
        }
    }

    /** 账户登陆游戏 */
    public class CS_Login : IWriteMessage
    {
        public string sign;
        public string accountid;
        public string useInfoId;
        /// <summary>
        /// Three strings in the order sign, accountid, useInfoId, each through WriteString.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteString(sign);
            buffer.WriteString(accountid);
            buffer.WriteString(useInfoId);
        }

        public short getProtocol()
        {
            return 3075;
        }
    }

    public class SC_Login : IReadMessage
    {
        public SByte result; // 1成功   0验证错误   -1  账户错误   -2   系统维护
        public SC_Login(OutStream buffer)
        {
            result = buffer.ReadSByte();
        }
    }

    // 退出登陆协议 
    public class CS_LoginOut : IWriteMessage
    {
        public int playerid; // 玩家ID

        /// <summary>
        /// A single int payload.
        /// </summary>
        public void write(InStream buffer)
        {
            buffer.WriteInt(playerid);
        }

        public short getProtocol()
        {
            return 258;
        }
    }

    public class SC_LoginOut : IReadMessage
    {
        public SByte result; // 退出结果{1:成功;0:失败}
        public SC_LoginOut(OutStream buffer)
        {
            result = buffer.ReadSByte();
        }
    }

    // 客户端加载完成协议 
    public class CS_LoadingFinish : IWriteMessage
    {

        /// <summary>
        /// Empty payload, like CS_SESSION_CLOSE. Only the protocol number 260 identifies it.
        /// </summary>
        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return 260;
        }
    }

    // 登陆游戏进度 
    public class SC_GameProcess : IReadMessage
    {
        public SByte result; // 加载进度   0-100
        public SC_GameProcess(OutStream buffer)
        {
            result = buffer.ReadSByte();
        }
    }
    //CDN资源下载协议
    public class SC_GameResource : IReadMessage
    {
        public int max; // 资源总数
        public bool end; // 最后一包
        public GameResourceInfo[] resourcelist; // 资源列表
        /// <summary>
        /// The fixed header holds max as an int and end as a bool, followed by a short-prefixed
        /// list. Each GameResourceInfo takes int idx, string name, int type and int ver in that
        /// order. For example, a count of 2 reads two groups of int, string, int, int after the
        /// header.
        /// </summary>
        public SC_GameResource(OutStream buffer)
        {
            max = buffer.ReadInt();
            end = buffer.ReadBool();
            short _len0 = buffer.ReadShort();
            resourcelist = new GameResourceInfo[_len0];
            for (short _i0 = 0; _i0 < _len0; ++_i0) 
            { 
            resourcelist[_i0] = new GameResourceInfo(); 
            resourcelist[_i0].idx = buffer.ReadInt();
            resourcelist[_i0].name = buffer.ReadString();
            resourcelist[_i0].type = buffer.ReadInt();
            resourcelist[_i0].ver = buffer.ReadInt();
            }
        }
    }
    //错误消息提示
    public class SC_WebSocketError : IReadMessage
    {
        public string result;
        /// <summary>
        /// Reads one string and nothing else.
        /// </summary>
        public SC_WebSocketError(OutStream buffer)
        {
            result = buffer.ReadString();
        }
    }

/// <summary>
/// Writes day, time and scheduleID as three ints. CS_PlayerScheduleRemove and
/// CS_PlayerScheduleProceed write the identical layout and differ only in protocol number (266 and
/// 268).
/// </summary>
public class CS_PlayerSetSchedule : IWriteMessage
{
  public int day;
  public int time;
  public int scheduleID;
      public void write(InStream buffer)
      {
          buffer.WriteInt(day);
          buffer.WriteInt(time);
          buffer.WriteInt(scheduleID);
      }

      public short getProtocol()
      {
          return 264;
      }
}

public class SC_PlayerSetSchedule : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public bool self; // 是否是本人的请求
  public int scheduleID;
  public ScheduleInfo[] addschedulelist;
  public ScheduleInfo[] removeschedulelist;
      /// <summary>
      /// Reads result as a signed byte, self as a bool and scheduleID as an int, then two
      /// ScheduleInfo arrays back to back, each with its own short count.
      /// </summary>
      public SC_PlayerSetSchedule(OutStream buffer)
      {
      result = buffer.ReadSByte();
      self = buffer.ReadBool();
      scheduleID = buffer.ReadInt();

      // A ScheduleInfo entry has nine fields in this order: indexday int, indextime int, state
      // signed byte, id int, storyid int, scenetype int, type int, continuetime signed byte,
      // reward string. Every ScheduleInfo reader in this file repeats this order, so a layout
      // change must be made in all of them.
      short _len0 = buffer.ReadShort();
      addschedulelist = new ScheduleInfo[_len0];
      for (short _i0 = 0; _i0 < _len0; ++_i0)
      {
          addschedulelist[_i0] = new ScheduleInfo();
          addschedulelist[_i0].indexday = buffer.ReadInt();
          addschedulelist[_i0].indextime = buffer.ReadInt();
          addschedulelist[_i0].state = buffer.ReadSByte();
          addschedulelist[_i0].id = buffer.ReadInt();
          addschedulelist[_i0].storyid = buffer.ReadInt();
          addschedulelist[_i0].scenetype = buffer.ReadInt();
          addschedulelist[_i0].type = buffer.ReadInt();
          addschedulelist[_i0].continuetime = buffer.ReadSByte();
          addschedulelist[_i0].reward = buffer.ReadString();
      }
      // The second count follows immediately after the last entry of the first list. A first count
      // of 0 means the very next short is this one.
      short _len1 = buffer.ReadShort();
      removeschedulelist = new ScheduleInfo[_len1];
      for (short _i1 = 0; _i1 < _len1; ++_i1)
      {
          removeschedulelist[_i1] = new ScheduleInfo();
          removeschedulelist[_i1].indexday = buffer.ReadInt();
          removeschedulelist[_i1].indextime = buffer.ReadInt();
          removeschedulelist[_i1].state = buffer.ReadSByte();
          removeschedulelist[_i1].id = buffer.ReadInt();
          removeschedulelist[_i1].storyid = buffer.ReadInt();
          removeschedulelist[_i1].scenetype = buffer.ReadInt();
          removeschedulelist[_i1].type = buffer.ReadInt();
          removeschedulelist[_i1].continuetime = buffer.ReadSByte();
          removeschedulelist[_i1].reward = buffer.ReadString();
      }
  }
}


/// <summary>
/// Same three-int request layout as CS_PlayerSetSchedule, sent under protocol 266.
/// </summary>
public class CS_PlayerScheduleRemove : IWriteMessage
{
  public int day;
  public int time;
  public int scheduleID;
      public void write(InStream buffer)
      {
          buffer.WriteInt(day);
          buffer.WriteInt(time);
          buffer.WriteInt(scheduleID);
      }

      public short getProtocol()
      {
          return 266;
      }
}

public class SC_PlayerScheduleRemove : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public ScheduleInfo[] addschedulelist;
  public ScheduleInfo[] removeschedulelist;
      /// <summary>
      /// Same two-list layout as SC_PlayerSetSchedule, but with no self or scheduleID fields
      /// between result and the first count.
      /// </summary>
      public SC_PlayerScheduleRemove(OutStream buffer)
      {
      result = buffer.ReadSByte();
      short _len0 = buffer.ReadShort();
      addschedulelist = new ScheduleInfo[_len0];
      for (short _i0 = 0; _i0 < _len0; ++_i0)
      {
          addschedulelist[_i0] = new ScheduleInfo();
          addschedulelist[_i0].indexday = buffer.ReadInt();
          addschedulelist[_i0].indextime = buffer.ReadInt();
          addschedulelist[_i0].state = buffer.ReadSByte();
          addschedulelist[_i0].id = buffer.ReadInt();
          addschedulelist[_i0].storyid = buffer.ReadInt();
          addschedulelist[_i0].scenetype = buffer.ReadInt();
          addschedulelist[_i0].type = buffer.ReadInt();
          addschedulelist[_i0].continuetime = buffer.ReadSByte();
          addschedulelist[_i0].reward = buffer.ReadString();
      }
      short _len1 = buffer.ReadShort();
      removeschedulelist = new ScheduleInfo[_len1];
      for (short _i1 = 0; _i1 < _len1; ++_i1)
      {
          removeschedulelist[_i1] = new ScheduleInfo();
          removeschedulelist[_i1].indexday = buffer.ReadInt();
          removeschedulelist[_i1].indextime = buffer.ReadInt();
          removeschedulelist[_i1].state = buffer.ReadSByte();
          removeschedulelist[_i1].id = buffer.ReadInt();
          removeschedulelist[_i1].storyid = buffer.ReadInt();
          removeschedulelist[_i1].scenetype = buffer.ReadInt();
          removeschedulelist[_i1].type = buffer.ReadInt();
          removeschedulelist[_i1].continuetime = buffer.ReadSByte();
          removeschedulelist[_i1].reward = buffer.ReadString();
      }
  }
}


public class CS_PlayerScheduleProceed : IWriteMessage
{
  public int day;
  public int time;
  public int scheduleID;
      public void write(InStream buffer)
      {
          buffer.WriteInt(day);
          buffer.WriteInt(time);
          buffer.WriteInt(scheduleID);
      }

      public short getProtocol()
      {
          return 268;
      }
}

public class SC_PlayerScheduleProceed : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public ScheduleInfo[] schedulelist;
  public int storyID;
  public int sceneType;
      /// <summary>
      /// Reads result and one ScheduleInfo list. storyID and sceneType come after the list, so they
      /// can only be read once every entry has been consumed.
      /// </summary>
      public SC_PlayerScheduleProceed(OutStream buffer)
      {
      result = buffer.ReadSByte();
      short _len0 = buffer.ReadShort();
      schedulelist = new ScheduleInfo[_len0];
      for (short _i0 = 0; _i0 < _len0; ++_i0)
      {
          schedulelist[_i0] = new ScheduleInfo();
          schedulelist[_i0].indexday = buffer.ReadInt();
          schedulelist[_i0].indextime = buffer.ReadInt();
          schedulelist[_i0].state = buffer.ReadSByte();
          schedulelist[_i0].id = buffer.ReadInt();
          schedulelist[_i0].storyid = buffer.ReadInt();
          schedulelist[_i0].scenetype = buffer.ReadInt();
          schedulelist[_i0].type = buffer.ReadInt();
          schedulelist[_i0].continuetime = buffer.ReadSByte();
          schedulelist[_i0].reward = buffer.ReadString();
      }
      storyID = buffer.ReadInt();
      sceneType = buffer.ReadInt();
  }
}


public class CS_PlayerScheduleFinish : IWriteMessage
{
  public int day;
  public int time;
  public int scheduleID;
  public int[] selectlist;
      /// <summary>
      /// Writes the three request ints, then selectlist as a short count of ints. A null selectlist
      /// is sent as count 0.
      /// </summary>
      public void write(InStream buffer)
      {
      buffer.WriteInt(day);
      buffer.WriteInt(time);
      buffer.WriteInt(scheduleID);
      int len = selectlist != null ? selectlist.Length : 0;
      buffer.WriteShort((short)len);
      // Each selected value is written as an int, so two selections add the short 2 and then two
      // ints.
      for (short i = 0; i < len; i++)
      {
          buffer.WriteInt(selectlist[i]);
      }
  }

      public short getProtocol()
      {
          return 270;
      }
}

public class SC_PlayerScheduleFinish : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public ScheduleInfo[] schedulelist;
  public ScheduleProceed scheduleproceed;
  public Reward reward;
  public ItemInfo[] itemList;
      /// <summary>
      /// Reads result, a ScheduleInfo list, an optional ScheduleProceed, an optional Reward, and
      /// finally a short-prefixed ItemInfo list.
      /// </summary>
      public SC_PlayerScheduleFinish(OutStream buffer)
      {
      result = buffer.ReadSByte();
      short _len0 = buffer.ReadShort();
      schedulelist = new ScheduleInfo[_len0];
      for (short _i0 = 0; _i0 < _len0; ++_i0)
      {
          schedulelist[_i0] = new ScheduleInfo();
          schedulelist[_i0].indexday = buffer.ReadInt();
          schedulelist[_i0].indextime = buffer.ReadInt();
          schedulelist[_i0].state = buffer.ReadSByte();
          schedulelist[_i0].id = buffer.ReadInt();
          schedulelist[_i0].storyid = buffer.ReadInt();
          schedulelist[_i0].scenetype = buffer.ReadInt();
          schedulelist[_i0].type = buffer.ReadInt();
          schedulelist[_i0].continuetime = buffer.ReadSByte();
          schedulelist[_i0].reward = buffer.ReadString();
      }
      // Only the value 1 causes the three ints week, day and time to be read. With any other flag
      // value, scheduleproceed stays null and the next byte read is the reward flag.
      SByte haveScheduleProceed = buffer.ReadSByte();
      if (haveScheduleProceed == 1)
      {
          scheduleproceed = new ScheduleProceed();
          scheduleproceed.week = buffer.ReadInt();
          scheduleproceed.day = buffer.ReadInt();
          scheduleproceed.time = buffer.ReadInt();
      }
      // The Reward record is nine ints (crystal, money, heart, health, talent, charm, theart,
      // favor, hot) followed by two strings. SC_PlayerTaskReward reads the same layout.
      SByte haveReward = buffer.ReadSByte();
      if (haveReward == 1)
      {
          reward = new Reward();
          reward.crystal = buffer.ReadInt();
          reward.money = buffer.ReadInt();
          reward.heart = buffer.ReadInt();
          reward.health = buffer.ReadInt();
          reward.talent = buffer.ReadInt();
          reward.charm = buffer.ReadInt();
          reward.theart = buffer.ReadInt();
          reward.favor = buffer.ReadInt();
          reward.hot = buffer.ReadInt();
          reward.taglist = buffer.ReadString();
          reward.itemlist = buffer.ReadString();
      }
      // The item list is always present, even when both optional records are absent. Each ItemInfo
      // is three ints: itemtype, itemid and itemcount.
      short _len1 = buffer.ReadShort();
      itemList = new ItemInfo[_len1];
      for (short _i1 = 0; _i1 < _len1; ++_i1) 
      { 
          itemList[_i1] = new ItemInfo();
          itemList[_i1].itemtype = buffer.ReadInt();
          itemList[_i1].itemid = buffer.ReadInt();
          itemList[_i1].itemcount = buffer.ReadInt();
      }
  }
}


// 玩家当前日程结束,请求下一个日程
public class CS_PlayerScheduleNext : IWriteMessage
{
  public int day;
  public int time;
  public int scheduleID;
  public int[] selectlist;
      /// <summary>
      /// Same payload as CS_PlayerScheduleFinish (three ints plus a short-prefixed int list, with
      /// null sent as count 0), under protocol 272.
      /// </summary>
      public void write(InStream buffer)
      {
      buffer.WriteInt(day);
      buffer.WriteInt(time);
      buffer.WriteInt(scheduleID);
      int len = selectlist != null ? selectlist.Length : 0;
      buffer.WriteShort((short)len);
      for (short i = 0; i < len; i++)
      {
          buffer.WriteInt(selectlist[i]);
      }
  }

      public short getProtocol()
      {
          return 272;
      }
}

/** 玩家下一个日程 */
public class SC_PlayerScheduleNext : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public ScheduleWeekInfo schedulelist;
  public ScheduleProceed scheduleproceed;
      /// <summary>
      /// Reads result, then an optional ScheduleWeekInfo, then an optional ScheduleProceed, each
      /// guarded by its own signed-byte flag equal to 1.
      /// </summary>
      public SC_PlayerScheduleNext(OutStream buffer)
      {
      result = buffer.ReadSByte();
      // When the flag is 1, the week record is read as indexweek, mainid and state ints, then a
      // short-prefixed int array listlimit, then a short-prefixed ScheduleInfo array. If the flag
      // is not 1, none of these are read and schedulelist is null.
      SByte haveScheduleWeekInfo = buffer.ReadSByte();
      if (haveScheduleWeekInfo == 1)
      {
          schedulelist = new ScheduleWeekInfo();
          schedulelist.indexweek = buffer.ReadInt();
          schedulelist.mainid = buffer.ReadInt();
          schedulelist.state = buffer.ReadInt();
          // listlimit has its own count. For example, a count of 3 reads three ints before the
          // ScheduleInfo count is read.
          short _len1 = buffer.ReadShort();
          schedulelist.listlimit = new int[_len1];
          for (short _i1 = 0; _i1 < _len1; ++_i1)
          {
              schedulelist.listlimit[_i1] = buffer.ReadInt();
          }
          short _len2 = buffer.ReadShort();
          schedulelist.ScheduleList = new ScheduleInfo[_len2];
          for (short _i2 = 0; _i2 < _len2; ++_i2) 
          { 
          schedulelist.ScheduleList[_i2] = new ScheduleInfo();
          schedulelist.ScheduleList[_i2].indexday = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].indextime = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].state = buffer.ReadSByte();
          schedulelist.ScheduleList[_i2].id = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].storyid = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].scenetype = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].type = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].continuetime = buffer.ReadSByte();
          schedulelist.ScheduleList[_i2].reward = buffer.ReadString();
          }
      }
      // The proceed flag is read even when the week record was absent, so it directly follows the
      // first flag in that case.
      SByte haveScheduleProceed = buffer.ReadSByte();
      if (haveScheduleProceed == 1)
      {
          scheduleproceed = new ScheduleProceed();
          scheduleproceed.week = buffer.ReadInt();
          scheduleproceed.day = buffer.ReadInt();
          scheduleproceed.time = buffer.ReadInt();
      }
  }
}


// 请求当前周的所有日程
public class CS_PlayerScheduleList : IWriteMessage
{
  public int week;
      public void write(InStream buffer)
      {
          // The payload is the single int week.
          buffer.WriteInt(week);
      }

      public short getProtocol()
      {
          return 274;
      }
}

/** 玩家当前周的所有日程 */
public class SC_PlayerScheduleList : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public int restart;
  public ScheduleWeekInfo schedulelist;
  public ScheduleProceed scheduleproceed;
      /// <summary>
      /// Uses the same layout as SC_PlayerScheduleNext, except that an int restart is read between
      /// result and the week-record flag.
      /// </summary>
      public SC_PlayerScheduleList(OutStream buffer)
      {
      result = buffer.ReadSByte();
      // Must be read before the flag byte. Skipping it would make its first byte be taken as the
      // flag.
      restart = buffer.ReadInt();
      SByte haveScheduleWeekInfo = buffer.ReadSByte();
      if (haveScheduleWeekInfo == 1)
      {
          schedulelist = new ScheduleWeekInfo();
          schedulelist.indexweek = buffer.ReadInt();
          schedulelist.mainid = buffer.ReadInt();
          schedulelist.state = buffer.ReadInt();
          short _len1 = buffer.ReadShort();
          schedulelist.listlimit = new int[_len1];
          for (short _i1 = 0; _i1 < _len1; ++_i1)
          {
              schedulelist.listlimit[_i1] = buffer.ReadInt();
          }
          short _len2 = buffer.ReadShort();
          schedulelist.ScheduleList = new ScheduleInfo[_len2];
          for (short _i2 = 0; _i2 < _len2; ++_i2) 
          { 
          schedulelist.ScheduleList[_i2] = new ScheduleInfo();
          schedulelist.ScheduleList[_i2].indexday = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].indextime = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].state = buffer.ReadSByte();
          schedulelist.ScheduleList[_i2].id = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].storyid = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].scenetype = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].type = buffer.ReadInt();
          schedulelist.ScheduleList[_i2].continuetime = buffer.ReadSByte();
          schedulelist.ScheduleList[_i2].reward = buffer.ReadString();
          }
      }
      SByte haveScheduleProceed = buffer.ReadSByte();
      if (haveScheduleProceed == 1)
      {
          scheduleproceed = new ScheduleProceed();
          scheduleproceed.week = buffer.ReadInt();
          scheduleproceed.day = buffer.ReadInt();
          scheduleproceed.time = buffer.ReadInt();
      }
  }
}

//以下都是账号类

// 请求玩家的事件
public class CS_PlayerAffairList : IWriteMessage
{
  public SByte type;
      public void write(InStream buffer)
      {
          // One signed-byte payload. CS_PlayerTaskList, CS_PlayerInfo and CS_PlayerWorkPlanList
          // send the same shape under different protocol numbers.
          buffer.WriteSByte(type);
      }

      public short getProtocol()
      {
          return 276;
      }
}

/** 玩家事件 */
public class SC_PlayerAffairList : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public AffairInfo[] affairList;
      /// <summary>
      /// Reads result, then a short-prefixed list of AffairInfo entries, each three ints: affairid,
      /// count and del.
      /// </summary>
      public SC_PlayerAffairList(OutStream buffer)
      {
      result = buffer.ReadSByte();
      short _len0 = buffer.ReadShort();
      affairList = new AffairInfo[_len0];
      for (short _i0 = 0; _i0 < _len0; ++_i0)
      {
          affairList[_i0] = new AffairInfo();
          affairList[_i0].affairid = buffer.ReadInt();
          affairList[_i0].count = buffer.ReadInt();
          affairList[_i0].del = buffer.ReadInt();
      }
  }
}


/** 通知玩家事件有变动 */
public class SC_PlayerAffairAdd : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public AffairInfo[] affairList;
  /// <summary>
  /// Uses the identical layout to SC_PlayerAffairList, so the two readers must change together.
  /// </summary>
  public SC_PlayerAffairAdd(OutStream buffer)
  {
      result = buffer.ReadSByte();
      short _len0 = buffer.ReadShort();
      affairList = new AffairInfo[_len0];
      for (short _i0 = 0; _i0 < _len0; ++_i0)
      {
          affairList[_i0] = new AffairInfo();
          affairList[_i0].affairid = buffer.ReadInt();
          affairList[_i0].count = buffer.ReadInt();
          affairList[_i0].del = buffer.ReadInt();
      }
  }
}

// 请求玩家的任务
public class CS_PlayerTaskList : IWriteMessage
{
  public SByte type;
      public void write(InStream buffer)
      {
          buffer.WriteSByte(type);
      }

      public short getProtocol()
      {
          return 279;
      }
}

/** 玩家任务 */
public class SC_PlayerTaskList : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public TaskInfo[] tasklist;
      /// <summary>
      /// Reads result, then a short-prefixed TaskInfo list. Each entry is three ints followed by
      /// one signed byte.
      /// </summary>
      public SC_PlayerTaskList(OutStream buffer)
      {
      result = buffer.ReadSByte();
      short _len0 = buffer.ReadShort();
      tasklist = new TaskInfo[_len0];
      for (short _i0 = 0; _i0 < _len0; ++_i0)
      {
          tasklist[_i0] = new TaskInfo();
          tasklist[_i0].idx = buffer.ReadInt(); // 任务的Idx   对应任务表的IDX
          tasklist[_i0].actionid = buffer.ReadInt(); // 任务接取的活动ID
          tasklist[_i0].state = buffer.ReadInt(); // 任务的状态  0进行中   1完成    2领取奖励   3已领取   4过期未完成
          tasklist[_i0].isread = buffer.ReadSByte(); // 是否已读
      }
  }
}


// 玩家领取任务奖励 

public class CS_PlayerTaskReward : IWriteMessage
{
  public int idx; // 任务的IDX
      public void write(InStream buffer)
      {
          // The single int idx is the whole payload.
          buffer.WriteInt(idx);
      }

      public short getProtocol()
      {
          return 281;
      }
}

/** 玩家领取任务奖励 */
public class SC_PlayerTaskReward : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public Reward reward;
  /// <summary>
  /// Reads result, then the reward flag. Only a flag of 1 reads the nine-int, two-string Reward
  /// record; otherwise reward stays null.
  /// </summary>
  public SC_PlayerTaskReward(OutStream buffer)
  {
      result = buffer.ReadSByte();
      SByte haveReward = buffer.ReadSByte();
      if (haveReward == 1)
      {
          reward = new Reward();
          reward.crystal = buffer.ReadInt();
          reward.money = buffer.ReadInt();
          reward.heart = buffer.ReadInt();
          reward.health = buffer.ReadInt();
          reward.talent = buffer.ReadInt();
          reward.charm = buffer.ReadInt();
          reward.theart = buffer.ReadInt();
          reward.favor = buffer.ReadInt();
          reward.hot = buffer.ReadInt();
          reward.taglist = buffer.ReadString();
          reward.itemlist = buffer.ReadString();
      }
  }
}

public class CS_PlayerInfo : IWriteMessage
{
  public SByte type;
      public void write(InStream buffer)
      {
          // One signed byte, sent under protocol 283.
          buffer.WriteSByte(type);
      }

      public short getProtocol()
      {
          return 283;
      }
}

public class SC_PlayerInfo : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public PlayerInfo playerinfo;
      /// <summary>
      /// Reads result, then a flag. Only when the flag is 1 is the long PlayerInfo record read,
      /// strictly in the order below. Any insertion or reordering shifts every later field.
      /// </summary>
      public SC_PlayerInfo(OutStream buffer)
      {
          result = buffer.ReadSByte();
          SByte havePlayerInfo = buffer.ReadSByte();
          if (havePlayerInfo == 1)
          {
              playerinfo = new PlayerInfo();
              playerinfo.accountid = buffer.ReadInt();
              playerinfo.playerid = buffer.ReadInt();
              playerinfo.name = buffer.ReadString();
              playerinfo.ending = buffer.ReadInt();
              playerinfo.videounlock = buffer.ReadInt();
              playerinfo.fastunlock = buffer.ReadInt();
              playerinfo.guideStep = buffer.ReadInt();
              playerinfo.week = buffer.ReadInt();
              playerinfo.day = buffer.ReadInt();
              playerinfo.crystal = buffer.ReadInt();
              playerinfo.mainsceneid = buffer.ReadInt();
              playerinfo.videoid = buffer.ReadInt();
              playerinfo.firstcharge = buffer.ReadInt();
              playerinfo.mainid = buffer.ReadInt();
              playerinfo.money = buffer.ReadInt();
              playerinfo.heart = buffer.ReadInt();
              playerinfo.health = buffer.ReadInt();
              playerinfo.heartmax = buffer.ReadInt();
              playerinfo.healthmax = buffer.ReadInt();
              playerinfo.talent = buffer.ReadInt();
              playerinfo.charm = buffer.ReadInt();
              playerinfo.theart = buffer.ReadInt();
              playerinfo.theartmax = buffer.ReadInt();
              playerinfo.favor = buffer.ReadInt();
              playerinfo.hot = buffer.ReadInt();
              playerinfo.hotmax = buffer.ReadInt();
              playerinfo.storypoint = buffer.ReadInt();
              playerinfo.power = buffer.ReadInt();
              playerinfo.powermax = buffer.ReadInt();
              // recover is the only long in the record. Reading it with a narrower call would
              // misalign cdklist and everything after it.
              playerinfo.recover = buffer.ReadLong();
              // cdklist is a short-prefixed int array in the middle of the record. A count of 0
              // leaves an empty array, and linkwx is read next.
              short _len1 = buffer.ReadShort();
              playerinfo.cdklist = new int[_len1];
              for (short _i1 = 0; _i1 < _len1; ++_i1)
              {
                  playerinfo.cdklist[_i1] = buffer.ReadInt();
              }
              // linkwx and linkphone are the last two ints and are read only after the whole
              // cdklist.
              playerinfo.linkwx = buffer.ReadInt();
              playerinfo.linkphone = buffer.ReadInt();
          }
      }
}

public class CS_PlayerWorkPlanList : IWriteMessage
{
  public SByte type;
      public void write(InStream buffer)
      {
      // One signed-byte payload, sent under protocol 285.
      buffer.WriteSByte(type);
      }

      public short getProtocol()
      {
          return 285;
      }
}

public class SC_PlayerWorkPlanList : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public WorkPlanInfo[] workplanlist;
  /// <summary>
  /// Reads result, then a short-prefixed WorkPlanInfo list. Each entry is seven ints: idx, taskid,
  /// state, needtime, finishtime, punishtime and punishid.
  /// </summary>
  public SC_PlayerWorkPlanList(OutStream buffer)
  {
      result = buffer.ReadSByte();
      short _len0 = buffer.ReadShort();
      workplanlist = new WorkPlanInfo[_len0];
      for (short _i0 = 0; _i0 < _len0; ++_i0)
      {
          workplanlist[_i0] = new WorkPlanInfo();
          workplanlist[_i0].idx = buffer.ReadInt();
          workplanlist[_i0].taskid = buffer.ReadInt();
          workplanlist[_i0].state = buffer.ReadInt();
          workplanlist[_i0].needtime = buffer.ReadInt();
          workplanlist[_i0].finishtime = buffer.ReadInt();
          workplanlist[_i0].punishtime = buffer.ReadInt();
          workplanlist[_i0].punishid = buffer.ReadInt();
      }
  }
}


public class SC_PlayerWorkPlanUpdate : IReadMessage
{
  public SByte result; // 1.成功   0.失败
  public WorkPlanInfo[] workplanlist;
  /// <summary>
  /// Uses the same layout as SC_PlayerWorkPlanList, so a change to WorkPlanInfo's wire order must
  /// be applied to both.
  /// </summary>
  public SC_PlayerWorkPlanUpdate(OutStream buffer)
  {
      result = buffer.ReadSByte();
      short _len0 = buffer.ReadShort();
      workplanlist = new WorkPlanInfo[_len0];
      for (short _i0 = 0; _i0 < _len0; ++_i0)
      {
          workplanlist[_i0] = new WorkPlanInfo();
          workplanlist[_i0].idx = buffer.ReadInt();
          workplanlist[_i0].taskid = buffer.ReadInt();
          workplanlist[_i0].state = buffer.ReadInt();
          workplanlist[_i0].needtime = buffer.ReadInt();
          workplanlist[_i0].finishtime = buffer.ReadInt();
          workplanlist[_i0].punishtime = buffer.ReadInt();
          workplanlist[_i0].punishid = buffer.ReadInt();
      }
  }
}


public class CS_PlayerWorkPlanReward : IWriteMessage
{
  public int idx; // 计划的Idx
      public void write(InStream buffer)
      {
      // The payload is the single int idx, under protocol 288.
      buffer.WriteInt(idx);
  }

      public short getProtocol()
      {
          return 288;
      }
}
public class SC_PlayerWorkPlanReward : IReadMessage
{
  public SByte result; // 1.成功   0.失败

  /// <summary>
  /// The whole payload is one signed byte; there is no reward record in this reply.
  /// </summary>
  public SC_PlayerWorkPlanReward(OutStream buffer)
  {
      result = buffer.ReadSByte();
  }
}

}
