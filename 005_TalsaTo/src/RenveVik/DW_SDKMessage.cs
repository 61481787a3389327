/*
 * Defines the client's binary message set. Each CS_ class is an outgoing request: it implements
 * IWriteMessage, writes its public fields into an InStream in a fixed order and returns a protocol
 * id. Each SC_ class is an incoming reply: it implements IReadMessage and its constructor reads
 * fields from an OutStream in the same fixed order. Message wraps one outgoing object and frames
 * it as a length short, the protocol short, then the body. The field order inside each write
 * method and each reading constructor is the wire contract, so any reordering breaks the other
 * side. Arrays travel as a short count followed by that many elements.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
 	/// <summary>
	/// 协议封装器
	/// </summary>
	public class Message
	{	
		//协议类型Id
		private short protocol;
		//协议消息对象
		private IWriteMessage message;
		/// <summary>
		/// The protocol id is read once here, but the message object is kept by reference. Field
		/// changes made after construction are still serialized by ToBytes, while the id stays
		/// fixed.
		/// </summary>
		public Message(IWriteMessage message)
		{
			this.protocol = message.getProtocol();
			this.message = message;
		}
		//returns bytes
		public byte[] ToBytes()
		{
			// Builds the frame in one pass. A length placeholder goes first, then the protocol id,
			// then the body. The real length is only known after the body is written.
			InStream buffer = new InStream ();
			// Reserves the first short of the frame so the total length can be patched in after
			// the body is written.
			buffer.WriteShort((short)0);
			buffer.WriteShort(protocol);
			message.write(buffer);
			// GetSize is taken after the body is written, so the length counts the placeholder and
			// protocol id too. If shorts take two bytes and longs eight, a CS_SESSION_HB frame is
			// 2+2+8 = 12 bytes, and 12 is stored. A total over 32767 does not fit a short and
			// wraps on the cast.
			short len = (short)buffer.GetSize ();
			// Overwrites the placeholder at position 0 with the computed length, leaving the write
			// position data that follows unchanged.
			buffer.WriteShort(0,len);
			return buffer.GetByteStream ();
		}
	}
		/// <summary>
		/// Outgoing message whose body is a single long holding the time field, with protocol id
		/// 230.
		/// </summary>
		public class CS_SESSION_HB : IWriteMessage
		{
        //time
        public long time;
		
		public void write(InStream buffer)
		{
			// Only the long goes into the body; the header is added by Message.ToBytes.
			buffer.WriteLong(time);
		}
		public short getProtocol()
		{
			return (short) 230;
		}
	}
	
	public class SC_SESSION_HB: IReadMessage
	{
        //time
        public long time;
		/// <summary>
		/// Reads back one long, mirroring the body that CS_SESSION_HB writes.
		/// </summary>
		public SC_SESSION_HB(OutStream buffer)
		{
			time = buffer.ReadLong();
		}
	}
	
	/// <summary>
	/// The body is the open type as one signed byte followed by the session id string, in that
	/// order.
	/// </summary>
	public class CS_SESSION_OPEN : IWriteMessage
	{
        //openType
        public sbyte openType;
		//sessionId
		public string sessionId;
		
		public void write(InStream buffer)
		{
			// The signed byte must come before the string because SC_SESSION_OPEN reads in the
			// same sbyte-then-string order.
			buffer.WriteSByte(openType);
			buffer.WriteString(sessionId);
		}
		public short getProtocol()
		{
			return (short) 225;
		}
	}
	
	public class CS_SESSION_TEST : IWriteMessage
	{
        //test
        public sbyte[] test;
		//name
		public string name;
		
		public void write(InStream buffer)
		{
			// A null test array is sent as count 0, so the receiver sees an empty list and the
			// name string still follows.
			short msize = (test == null ? (short)0:(short)test.Length);
			buffer.WriteShort(msize);
		// Writes exactly msize signed bytes, one per element, after the count.
		for(short i = 0; i < msize; i++)
		{
			buffer.WriteSByte(test[i]);
		}
		// The name is written last, after all array elements, so a reader must consume the whole
		// array before reading the string.
		buffer.WriteString(name);
		}
		public short getProtocol()
		{
			return (short) 256;
		}
	}
	
	/// <summary>
	/// The reply carries the open type, the session id and a key array, decoded in that order.
	/// </summary>
	public class SC_SESSION_OPEN: IReadMessage
	{
        //openType
        public sbyte openType;
		//sessionId
		public string sessionId;
        //key
        public sbyte[] key;

        public SC_SESSION_OPEN(OutStream buffer)
		{
			openType = buffer.ReadSByte();
		sessionId = buffer.ReadString();
		// The key arrives as a short count then that many signed bytes. A count of 0 gives an
		// empty array, not null, and a negative count makes the array allocation throw.
		short msize = buffer.ReadShort();
		key = new sbyte[msize];
		for(short i = 0; i < msize; i++)
		{
			key[i] = buffer.ReadSByte();
		}
		}
	}
	
	public class SC_NOTIFY: IReadMessage
	{
        //type
        public int type;
		//message
		public string message;
		/// <summary>
		/// Reads an int type followed by a string message.
		/// </summary>
		public SC_NOTIFY(OutStream buffer)
		{
			type = buffer.ReadInt();
		message = buffer.ReadString();
		}
	}
	
	/// <summary>
	/// The body is empty, so the frame holds only the length and protocol id 228.
	/// </summary>
	public class CS_SESSION_CLOSE : IWriteMessage
	{
       
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return (short) 228;
		}
	}
	
	public class SC_SESSION_CLOSE: IReadMessage
	{
        //type
        public sbyte type;
		/// <summary>
		/// The whole reply is one signed byte.
		/// </summary>
		public SC_SESSION_CLOSE(OutStream buffer)
		{
			type = buffer.ReadSByte();
		}
	}
	
	/// <summary>
	/// The body is one long version under protocol id 3073.
	/// </summary>
	public class CS_CheckProtocol : IWriteMessage
	{
        //version
        public long version;
		
		public void write(InStream buffer)
		{
			buffer.WriteLong(version);
		}
		public short getProtocol()
		{
			return (short) 3073;
		}
	}
	
	public class SC_CheckProtocol: IReadMessage
	{
        //match
        public bool match;
		//xmlVersion
		public long xmlVersion;
		/// <summary>
		/// Reads a bool then a long. The bool must be consumed first or the long is read from the
		/// wrong offset.
		/// </summary>
		public SC_CheckProtocol(OutStream buffer)
		{
			match = buffer.ReadBool();
		xmlVersion = buffer.ReadLong();
		}
	}
	
	public class CS_Login : IWriteMessage
	{
        //sign
        public string sign;
		//accountid
		public string accountid;
		//useInfoId
		public string useInfoId;

        /// <summary>
        /// Writes three strings in the fixed order sign, accountid, useInfoId; swapping any two
        /// changes which value the receiver gets.
        /// </summary>
        public void write(InStream buffer)
		{
			buffer.WriteString(sign);
			buffer.WriteString(accountid);
		buffer.WriteString(useInfoId);
		}
		public short getProtocol()
		{
			return (short) 3075;
		}
	}
	
	public class SC_Login: IReadMessage
	{
        //result
        public sbyte result;
		public SC_Login(OutStream buffer)
		{
			result = buffer.ReadSByte();
		}
	}
	
	/// <summary>
	/// The body is one int player id under protocol id 258.
	/// </summary>
	public class CS_LoginOut : IWriteMessage
	{
        //playerid
        public int playerid;
		
		public void write(InStream buffer)
		{
			buffer.WriteInt(playerid);
		}
		public short getProtocol()
		{
			return (short) 258;
		}
	}
	
	public class SC_LoginOut: IReadMessage
	{
        //result
        public sbyte result;
		public SC_LoginOut(OutStream buffer)
		{
			result = buffer.ReadSByte();
		}
	}
	
	/// <summary>
	/// The body is empty, so only the header with protocol id 260 is sent.
	/// </summary>
	public class CS_LoadingFinish : IWriteMessage
	{
       
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return (short) 260;
		}
	}
	
	public class SC_GameProcess: IReadMessage
	{
        //result
        public sbyte result;
		public SC_GameProcess(OutStream buffer)
		{
			result = buffer.ReadSByte();
		}
	}
	
	/// <summary>
	/// The reply carries a max int, an end flag and a list of resource entries.
	/// </summary>
	public class SC_GameResource: IReadMessage
	{
        //max
        public int max;
		//end
		public bool end;
		//resourcelist
		public GameResourceInfo[] resourcelist;
		public SC_GameResource(OutStream buffer)
		{
			max = buffer.ReadInt();
		end = buffer.ReadBool();
		// Each entry takes four reads: int idx, string name, int type, int ver. A fresh
		// GameResourceInfo is made per entry, so no entry is shared.
		short msize = buffer.ReadShort();
		resourcelist = new GameResourceInfo[msize];
		for(short i = 0; i < msize; i++)
		{
			resourcelist[i] = new GameResourceInfo();
			resourcelist[i].idx = buffer.ReadInt();
			resourcelist[i].name = buffer.ReadString();
			resourcelist[i].type = buffer.ReadInt();
			resourcelist[i].ver = buffer.ReadInt();
		}
		}
	}
	
	public class SC_WebSocketError: IReadMessage
	{
        //result
        public string result;
		/// <summary>
		/// The whole body is one string.
		/// </summary>
		public SC_WebSocketError(OutStream buffer)
		{
			result = buffer.ReadString();
		}
	}
	
	/// <summary>
	/// The body is one signed byte type under protocol id 264.
	/// </summary>
	public class CS_PlayerAffairList : IWriteMessage
	{
        //type
        public sbyte type;
		
		public void write(InStream buffer)
		{
			buffer.WriteSByte(type);
		}
		public short getProtocol()
		{
			return (short) 264;
		}
	}
	
	public class SC_PlayerAffairList: IReadMessage
	{
        //result
        public sbyte result;
		//affairList
		public AffairInfo[] affairList;
		/// <summary>
		/// Reads a signed byte result, then a short count, then that many entries of three ints
		/// each: affairid, count, del.
		/// </summary>
		public SC_PlayerAffairList(OutStream buffer)
		{
			result = buffer.ReadSByte();
		short msize = buffer.ReadShort();
		affairList = new AffairInfo[msize];
		for(short i = 0; i < msize; i++)
		{
			affairList[i] = new AffairInfo();
			affairList[i].affairid = buffer.ReadInt();
			affairList[i].count = buffer.ReadInt();
			affairList[i].del = buffer.ReadInt();
		}
		}
	}
	
	public class SC_PlayerAffairAdd: IReadMessage
	{
        //result
        public sbyte result;
		//affairList
		public AffairInfo[] affairList;
		/// <summary>
		/// Uses the same layout as SC_PlayerAffairList, so a change to the AffairInfo encoding must
		/// be made in both readers.
		/// </summary>
		public SC_PlayerAffairAdd(OutStream buffer)
		{
			result = buffer.ReadSByte();
		short msize = buffer.ReadShort();
		affairList = new AffairInfo[msize];
		for(short i = 0; i < msize; i++)
		{
			affairList[i] = new AffairInfo();
			affairList[i].affairid = buffer.ReadInt();
			affairList[i].count = buffer.ReadInt();
			affairList[i].del = buffer.ReadInt();
		}
		}
	}
	
	/// <summary>
	/// The body is one signed byte type under protocol id 267.
	/// </summary>
	public class CS_PlayerInfo : IWriteMessage
	{
        //type
        public sbyte type;
		
		public void write(InStream buffer)
		{
			buffer.WriteSByte(type);
		}
		public short getProtocol()
		{
			return (short) 267;
		}
	}
	
	public class SC_PlayerInfo: IReadMessage
	{
        //result
        public sbyte result;
		//playerinfo
		public PlayerInfo playerinfo;
		/// <summary>
		/// After the result byte, a signed byte flag says whether a player record follows.
		/// </summary>
		public SC_PlayerInfo(OutStream buffer)
		{
			result = buffer.ReadSByte();
		sbyte mplayerinfoFlag = buffer.ReadSByte();
		// Only a flag of 1 reads the record. Any other value leaves playerinfo null and reads
		// nothing more for it.
		if(mplayerinfoFlag == 1)
		{
			playerinfo = new PlayerInfo();
			playerinfo.accountid = buffer.ReadInt();
			playerinfo.playerid = buffer.ReadInt();
			playerinfo.name = buffer.ReadString();
			playerinfo.ending = buffer.ReadInt();
			playerinfo.videounlock = buffer.ReadInt();
			playerinfo.fastunlock = buffer.ReadInt();
			playerinfo.fastunlockwx = buffer.ReadInt();
			playerinfo.guideStep = buffer.ReadInt();
			playerinfo.crystal = buffer.ReadInt();
			playerinfo.mainsceneid = buffer.ReadInt();
			playerinfo.videoid = buffer.ReadInt();
			playerinfo.firstcharge = buffer.ReadInt();
			playerinfo.mainid = buffer.ReadInt();
			playerinfo.money = buffer.ReadInt();
			playerinfo.favor = buffer.ReadInt();
			playerinfo.power = buffer.ReadInt();
			playerinfo.powermax = buffer.ReadInt();
			// recover is the only long in the record; all the fields before it are ints except the
			// name string.
			playerinfo.recover = buffer.ReadLong();
			
			// The cdklist count and elements sit between recover and linkwx, so both trailing ints
			// are read only after the whole list.
			short mcdklistSize =buffer.ReadShort();
			playerinfo.cdklist = new int[mcdklistSize];
			for(short Count = 0;Count<mcdklistSize;Count++)
			{
				playerinfo.cdklist[Count] = buffer.ReadInt();
			}
			playerinfo.linkwx = buffer.ReadInt();
			playerinfo.linkphone = buffer.ReadInt();
		}
		}
	}
	
	

	/// <summary>
	/// The body is one signed byte type under protocol id 269.
	/// </summary>
	public class CS_PlayerMemory : IWriteMessage
	{
        //type
        public sbyte type;
		
		public void write(InStream buffer)
		{
			buffer.WriteSByte(type);
		}
		public short getProtocol()
		{
			return (short) 269;
		}
	}
	
	public class SC_PlayerMemory: IReadMessage
	{
        //result
        public sbyte result;
		//memorylist
		public int[] memorylist;
		//texturelist
		public int[] texturelist;
		//buymemorylist
		public int[] buymemorylist;
		//phonelist
		public int[] phonelist;
		/// <summary>
		/// Reads four int lists in the order memory, texture, buymemory, phone. Each list is a
		/// short count followed by that many ints.
		/// </summary>
		public SC_PlayerMemory(OutStream buffer)
		{
			result = buffer.ReadSByte();
			
		short mmemorylistSize =buffer.ReadShort();
		memorylist = new int[mmemorylistSize];
		for(short Count = 0;Count<mmemorylistSize;Count++)
		{
			memorylist[Count] = buffer.ReadInt();
		}
		
		short mtexturelistSize =buffer.ReadShort();
		texturelist = new int[mtexturelistSize];
		for(short Count = 0;Count<mtexturelistSize;Count++)
		{
			texturelist[Count] = buffer.ReadInt();
		}
		
		short mbuymemorylistSize =buffer.ReadShort();
		buymemorylist = new int[mbuymemorylistSize];
		for(short Count = 0;Count<mbuymemorylistSize;Count++)
		{
			buymemorylist[Count] = buffer.ReadInt();
		}
		
		short mphonelistSize =buffer.ReadShort();
		phonelist = new int[mphonelistSize];
		for(short Count = 0;Count<mphonelistSize;Count++)
		{
			phonelist[Count] = buffer.ReadInt();
		}
		}
	}
	
	public class SC_AddMemory: IReadMessage
	{
        //result
        public sbyte result;
		//memorylist
		public int[] memorylist;
		//buymemorylist
		public int[] buymemorylist;
		//texturelist
		public int[] texturelist;
		/// <summary>
		/// The list order here is memory, buymemory, texture, which differs from SC_PlayerMemory.
		/// The two readers cannot share decoding code without keeping this order.
		/// </summary>
		public SC_AddMemory(OutStream buffer)
		{
			result = buffer.ReadSByte();
			
		short mmemorylistSize =buffer.ReadShort();
		memorylist = new int[mmemorylistSize];
		for(short Count = 0;Count<mmemorylistSize;Count++)
		{
			memorylist[Count] = buffer.ReadInt();
		}
		
		short mbuymemorylistSize =buffer.ReadShort();
		buymemorylist = new int[mbuymemorylistSize];
		for(short Count = 0;Count<mbuymemorylistSize;Count++)
		{
			buymemorylist[Count] = buffer.ReadInt();
		}
		
		short mtexturelistSize =buffer.ReadShort();
		texturelist = new int[mtexturelistSize];
		for(short Count = 0;Count<mtexturelistSize;Count++)
		{
			texturelist[Count] = buffer.ReadInt();
		}
		}
	}
	
	/// <summary>
	/// The body is empty under protocol id 272.
	/// </summary>
	public class CS_PlayerWechatList : IWriteMessage
	{
       
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return (short) 272;
		}
	}
	
	public class SC_PlayerWechatList: IReadMessage
	{
        //result
        public int result;
		//wechatlist
		public StoryList[] wechatlist;
		/// <summary>
		/// The result here is an int, not a signed byte, and decoding is nested three levels:
		/// entries, then their story infos, then their select lists.
		/// </summary>
		public SC_PlayerWechatList(OutStream buffer)
		{
			result = buffer.ReadInt();
		short msize = buffer.ReadShort();
		wechatlist = new StoryList[msize];
		for(short i = 0; i < msize; i++)
		{
			wechatlist[i] = new StoryList();
			wechatlist[i].personid = buffer.ReadInt();
			// reamintime is read as a long, while the remaintime fields in the start and finish
			// time replies are ints.
			wechatlist[i].reamintime = buffer.ReadLong();
			
			// Each entry carries its own story count, so the inner array size can differ from
			// entry to entry.
			short maffairListSize =buffer.ReadShort();
			wechatlist[i].affairList = new StoryInfo[maffairListSize];
			for(short Count = 0;Count<maffairListSize;Count++)
			{   
				wechatlist[i].affairList[Count] = new StoryInfo();
				wechatlist[i].affairList[Count].idx = buffer.ReadInt();
				wechatlist[i].affairList[Count].affairid = buffer.ReadInt();
				wechatlist[i].affairList[Count].storyid = buffer.ReadInt();
				wechatlist[i].affairList[Count].finish = buffer.ReadInt();
				
				// Each story info ends with its own select list of ints, read after idx, affairid,
				// storyid and finish.
				short mselectlistSize =buffer.ReadShort();
				wechatlist[i].affairList[Count].selectlist = new int[mselectlistSize];
				for(short Count2 = 0;Count2<mselectlistSize;Count2++)
				{
					wechatlist[i].affairList[Count].selectlist[Count2] = buffer.ReadInt();
				}
			}
		}
		}
	}
	
	public class CS_PlayerWechatAdd : IWriteMessage
	{
        //personid
        public int personid;
		//affairid
		public int affairid;
		//storyid
		public int storyid;
		//stepid
		public int stepid;

        /// <summary>
        /// The order is personid, affairid, storyid, stepid. This differs from the start and finish
        /// time requests, which send storyid before affairid.
        /// </summary>
        public void write(InStream buffer)
		{
			buffer.WriteInt(personid);
			buffer.WriteInt(affairid);
			buffer.WriteInt(storyid);
		buffer.WriteInt(stepid);
		}
		public short getProtocol()
		{
			return (short) 274;
		}
	}
	
	public class SC_PlayerWechatAdd: IReadMessage
	{
        //result
        public int result;
		//personid
		public int personid;
		//affairid
		public int affairid;
		//storyid
		public int storyid;
		//stepid
		public int stepid;
		/// <summary>
		/// Reads result then personid, affairid, storyid, stepid, which matches the request's order
		/// of ids.
		/// </summary>
		public SC_PlayerWechatAdd(OutStream buffer)
		{
			result = buffer.ReadInt();
			personid = buffer.ReadInt();
			affairid = buffer.ReadInt();
			storyid = buffer.ReadInt();
		stepid = buffer.ReadInt();
		}
	}
	
	public class CS_PlayerWechatStartTime : IWriteMessage
	{
        //personid
        public int personid;
		//storyid
		public int storyid;
		//affairid
		public int affairid;
		//stepid
		public int stepid;

        /// <summary>
        /// Sends personid, storyid, affairid, stepid. storyid comes before affairid here, unlike
        /// CS_PlayerWechatAdd.
        /// </summary>
        public void write(InStream buffer)
		{
			buffer.WriteInt(personid);
			buffer.WriteInt(storyid);
			buffer.WriteInt(affairid);
		buffer.WriteInt(stepid);
		}
		public short getProtocol()
		{
			return (short) 276;
		}
	}
	
	public class SC_PlayerWechatStartTime: IReadMessage
	{
        //result
        public int result;
		//remaintime
		public int remaintime;
		//personid
		public int personid;
		//storyid
		public int storyid;
		//affairid
		public int affairid;
		//stepid
		public int stepid;
		/// <summary>
		/// Six ints in order: result, remaintime, personid, storyid, affairid, stepid. remaintime
		/// comes second, right after result.
		/// </summary>
		public SC_PlayerWechatStartTime(OutStream buffer)
		{
			result = buffer.ReadInt();
			remaintime = buffer.ReadInt();
			personid = buffer.ReadInt();
			storyid = buffer.ReadInt();
			affairid = buffer.ReadInt();
		stepid = buffer.ReadInt();
		}
	}
	
	public class CS_PlayerWechatFinishTime : IWriteMessage
	{
        //personid
        public int personid;
		//storyid
		public int storyid;
		//affairid
		public int affairid;
		//stepid
		public int stepid;

        /// <summary>
        /// Same field order and types as CS_PlayerWechatStartTime, under protocol id 278.
        /// </summary>
        public void write(InStream buffer)
		{
			buffer.WriteInt(personid);
			buffer.WriteInt(storyid);
			buffer.WriteInt(affairid);
		buffer.WriteInt(stepid);
		}
		public short getProtocol()
		{
			return (short) 278;
		}
	}
	
	public class SC_PlayerWechatFinishTime: IReadMessage
	{
        //result
        public int result;
		//remaintime
		public int remaintime;
		//personid
		public int personid;
		//storyid
		public int storyid;
		//affairid
		public int affairid;
		//stepid
		public int stepid;
		/// <summary>
		/// Same six-int layout as SC_PlayerWechatStartTime, so both readers change together if the
		/// layout changes.
		/// </summary>
		public SC_PlayerWechatFinishTime(OutStream buffer)
		{
			result = buffer.ReadInt();
			remaintime = buffer.ReadInt();
			personid = buffer.ReadInt();
			storyid = buffer.ReadInt();
			affairid = buffer.ReadInt();
		stepid = buffer.ReadInt();
		}
	}
	
	public class CS_PlayerWechatStart : IWriteMessage
	{
        //personid
        public int personid;
		//storyid
		public int storyid;
		//affairid
		public int affairid;

        /// <summary>
        /// Sends three ints, personid, storyid, affairid, with no stepid, under protocol id 280.
        /// </summary>
        public void write(InStream buffer)
		{
			buffer.WriteInt(personid);
			buffer.WriteInt(storyid);
		buffer.WriteInt(affairid);
		}
		public short getProtocol()
		{
			return (short) 280;
		}
	}
	
	public class SC_PlayerWechatStart: IReadMessage
	{
        //result
        public int result;
		//personid
		public int personid;
		//affairid
		public int affairid;
		//storyid
		public int storyid;
		//stepid
		public int stepid;
		/// <summary>
		/// The reply order is personid, affairid, storyid, which is not the order the request used.
		/// It ends with a stepid the request did not send.
		/// </summary>
		public SC_PlayerWechatStart(OutStream buffer)
		{
			result = buffer.ReadInt();
			personid = buffer.ReadInt();
			affairid = buffer.ReadInt();
			storyid = buffer.ReadInt();
		stepid = buffer.ReadInt();
		}
	}
	
	public class CS_PlayerWechatFinish : IWriteMessage
	{
        //personid
        public int personid;
		//storyid
		public int storyid;
		//affairid
		public int affairid;

        /// <summary>
        /// Same three-int body as CS_PlayerWechatStart, under protocol id 282.
        /// </summary>
        public void write(InStream buffer)
		{
			buffer.WriteInt(personid);
			buffer.WriteInt(storyid);
		buffer.WriteInt(affairid);
		}
		public short getProtocol()
		{
			return (short) 282;
		}
	}
	
	public class SC_PlayerWechatFinish: IReadMessage
	{
        //result
        public int result;
		//personid
		public int personid;
		//affairid
		public int affairid;
		//storyid
		public int storyid;
		//stepid
		public int stepid;
		//finish
		public int finish;
		/// <summary>
		/// Like SC_PlayerWechatStart, but with a sixth int, finish, read last.
		/// </summary>
		public SC_PlayerWechatFinish(OutStream buffer)
		{
			result = buffer.ReadInt();
			personid = buffer.ReadInt();
			affairid = buffer.ReadInt();
			storyid = buffer.ReadInt();
			stepid = buffer.ReadInt();
		finish = buffer.ReadInt();
		}
	}

	public class CS_PlayerPhoneList : IWriteMessage
	{
        //personid
        public int personid;
		//storyid
		public int storyid;
		//affairid
		public int affairid;

        /// <summary>
        /// Sends personid, storyid, affairid, under protocol id 284.
        /// </summary>
        public void write(InStream buffer)
		{
			buffer.WriteInt(personid);
			buffer.WriteInt(storyid);
		buffer.WriteInt(affairid);
		}
		public short getProtocol()
		{
			return (short) 284;
		}
	}
	
	public class SC_PlayerPhoneList: IReadMessage
	{
        //result
        public int result;
		//phonelist
		public StoryList[] phonelist;
		/// <summary>
		/// Decodes the same nested layout as SC_PlayerWechatList: an int result, then entries each
		/// with a long, a story list and per-story select lists.
		/// </summary>
		public SC_PlayerPhoneList(OutStream buffer)
		{
			result = buffer.ReadInt();
		short msize = buffer.ReadShort();
		phonelist = new StoryList[msize];
		for(short i = 0; i < msize; i++)
		{
			phonelist[i] = new StoryList();
			phonelist[i].personid = buffer.ReadInt();
			phonelist[i].reamintime = buffer.ReadLong();
			
			short maffairListSize =buffer.ReadShort();
			phonelist[i].affairList = new StoryInfo[maffairListSize];
			for(short Count = 0;Count<maffairListSize;Count++)
			{   
				phonelist[i].affairList[Count] = new StoryInfo();
				phonelist[i].affairList[Count].idx = buffer.ReadInt();
				phonelist[i].affairList[Count].affairid = buffer.ReadInt();
				phonelist[i].affairList[Count].storyid = buffer.ReadInt();
				phonelist[i].affairList[Count].finish = buffer.ReadInt();
				
				short mselectlistSize =buffer.ReadShort();
				phonelist[i].affairList[Count].selectlist = new int[mselectlistSize];
				for(short Count2 = 0;Count2<mselectlistSize;Count2++)
				{
					phonelist[i].affairList[Count].selectlist[Count2] = buffer.ReadInt();
				}
			}
		}
		}
	}
	
	public class CS_PlayerPhoneFinish : IWriteMessage
	{
        //personid
        public int personid;
		//affairid
		public int affairid;
		//storyid
		public int storyid;
		//finish
		public int finish;

        /// <summary>
        /// Sends personid, affairid, storyid, finish as four ints, under protocol id 286.
        /// </summary>
        public void write(InStream buffer)
		{
			buffer.WriteInt(personid);
			buffer.WriteInt(affairid);
			buffer.WriteInt(storyid);
		buffer.WriteInt(finish);
		}
		public short getProtocol()
		{
			return (short) 286;
		}
	}
	
	public class SC_PlayerPhoneFinish: IReadMessage
	{
        //result
        public int result;
		//personid
		public int personid;
		//affairid
		public int affairid;
		//storyid
		public int storyid;
		//finish
		public int finish;
		/// <summary>
		/// Five ints: result, then personid, affairid, storyid, finish in the same order as the
		/// request.
		/// </summary>
		public SC_PlayerPhoneFinish(OutStream buffer)
		{
			result = buffer.ReadInt();
			personid = buffer.ReadInt();
			affairid = buffer.ReadInt();
			storyid = buffer.ReadInt();
		finish = buffer.ReadInt();
		}
	}
	
	public class SC_PlayerPhoneStart: IReadMessage
	{
        //result
        public int result;
		//personid
		public int personid;
		//affairid
		public int affairid;
		//storyid
		public int storyid;
		//finish
		public int finish;
		/// <summary>
		/// Same five-int layout as SC_PlayerPhoneFinish.
		/// </summary>
		public SC_PlayerPhoneStart(OutStream buffer)
		{
			result = buffer.ReadInt();
			personid = buffer.ReadInt();
			affairid = buffer.ReadInt();
			storyid = buffer.ReadInt();
		finish = buffer.ReadInt();
		}
	}
	
	/// <summary>
	/// The body is empty under protocol id 289.
	/// </summary>
	public class CS_PlayerSignInfo : IWriteMessage
	{
       
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return (short) 289;
		}
	}
	
	public class SC_PlayerSignInfo: IReadMessage
	{
        //result
        public sbyte result;
		//type
		public int type;
		//day
		public int day;
		/// <summary>
		/// Reads a signed byte result followed by two ints, type then day.
		/// </summary>
		public SC_PlayerSignInfo(OutStream buffer)
		{
			result = buffer.ReadSByte();
			type = buffer.ReadInt();
		day = buffer.ReadInt();
		}
	}
	
	/// <summary>
	/// The body is empty under protocol id 291.
	/// </summary>
	public class CS_PlayerSign : IWriteMessage
	{
       
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return (short) 291;
		}
	}
	
	public class SC_PlayerSign: IReadMessage
	{
        //result
        public sbyte result;
		public SC_PlayerSign(OutStream buffer)
		{
			result = buffer.ReadSByte();
		}
	}
	
	public class CS_PlayerApplyKey : IWriteMessage
	{
        //applykey
        public string applykey;
		
		/// <summary>
		/// The body is a single string under protocol id 293.
		/// </summary>
		public void write(InStream buffer)
		{
			buffer.WriteString(applykey);
		}
		public short getProtocol()
		{
			return (short) 293;
		}
	}
	
	public class SC_PlayerApplyKey: IReadMessage
	{
        //result
        public sbyte result;
		//applykeyList
		public ItemInfo[] applykeyList;
		/// <summary>
		/// After the result byte, reads a short count of item pairs, each an int itemid then an int
		/// itemcount.
		/// </summary>
		public SC_PlayerApplyKey(OutStream buffer)
		{
			result = buffer.ReadSByte();
		short msize = buffer.ReadShort();
		applykeyList = new ItemInfo[msize];
		for(short i = 0; i < msize; i++)
		{
			applykeyList[i] = new ItemInfo();
			applykeyList[i].itemid = buffer.ReadInt();
			applykeyList[i].itemcount = buffer.ReadInt();
		}
		}
	}
	
	/// <summary>
	/// The body is empty under protocol id 295.
	/// </summary>
	public class CS_PlayerItemList : IWriteMessage
	{
       
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return (short) 295;
		}
	}
	
	public class SC_PlayerItemList: IReadMessage
	{
        //result
        public sbyte result;
		//itemList
		public ItemInfo[] itemList;
		/// <summary>
		/// Same pair encoding as SC_PlayerApplyKey: a count, then itemid and itemcount per entry.
		/// </summary>
		public SC_PlayerItemList(OutStream buffer)
		{
			result = buffer.ReadSByte();
		short msize = buffer.ReadShort();
		itemList = new ItemInfo[msize];
		for(short i = 0; i < msize; i++)
		{
			itemList[i] = new ItemInfo();
			itemList[i].itemid = buffer.ReadInt();
			itemList[i].itemcount = buffer.ReadInt();
		}
		}
	}
	
	
	public class CS_PlayerUseItem : IWriteMessage
	{
        //itemid
        public int itemid;
		//itemcount
		public int itemcount;
        /// <summary>
        /// unlockid goes on the wire third, between itemcount and all, so its position must be
        /// kept.
        /// </summary>
        public int unlockid;
		//all
		public bool all;
		
        /// <summary>
        /// Writes three ints then a bool, giving four fields in the order itemid, itemcount,
        /// unlockid, all.
        /// </summary>
        public void write(InStream buffer)
		{
			buffer.WriteInt(itemid);
			buffer.WriteInt(itemcount);
			buffer.WriteInt(unlockid);
		buffer.WriteBool(all);
		}
		public short getProtocol()
		{
			return (short) 297;
		}
	}
	
	public class SC_PlayerUseItem: IReadMessage
	{
        //result
        public int result;
		//itemid
		public int itemid;
		//itemcount
		public int itemcount;
		/// <summary>
		/// Three ints: result, itemid, itemcount.
		/// </summary>
		public SC_PlayerUseItem(OutStream buffer)
		{
			result = buffer.ReadInt();
			itemid = buffer.ReadInt();
		itemcount = buffer.ReadInt();
		}
	}
	
	public class SC_PlayerItemChange : IReadMessage
	{
        //type
        public int type;
		//itemList
		public ItemInfo[] itemList;
		/// <summary>
		/// Starts with an int type rather than a result byte, then a counted list of item pairs.
		/// </summary>
		public SC_PlayerItemChange(OutStream buffer)
		{
			type = buffer.ReadInt();
			
		short mitemListSize =buffer.ReadShort();
		itemList = new ItemInfo[mitemListSize];
		for(short Count = 0;Count<mitemListSize;Count++)
		{   
			itemList[Count] = new ItemInfo();
			itemList[Count].itemid = buffer.ReadInt();
			itemList[Count].itemcount = buffer.ReadInt();
		}
		}
	}
	
	
	/// <summary>
	/// The body is one int scene id under protocol id 300.
	/// </summary>
	public class CS_PlayerChangeSceneId : IWriteMessage
	{
        //sceneid
        public int sceneid;
		
		public void write(InStream buffer)
		{
			buffer.WriteInt(sceneid);
		}
		public short getProtocol()
		{
			return (short) 300;
		}
	}
	
	public class SC_PlayerChangeSceneId: IReadMessage
	{
        //result
        public int result;
		//sceneid
		public int sceneid;
		/// <summary>
		/// Reads an int result then the int scene id.
		/// </summary>
		public SC_PlayerChangeSceneId(OutStream buffer)
		{
			result = buffer.ReadInt();
			sceneid = buffer.ReadInt();
		}
	}
	
	public class CS_MomoryUnLocked : IWriteMessage
	{
        //momoryid
        public int momoryid;
		//textureid
		public int textureid;
		
		/// <summary>
		/// Writes momoryid then textureid as two ints, under protocol id 302.
		/// </summary>
		public void write(InStream buffer)
		{
			buffer.WriteInt(momoryid);
			buffer.WriteInt(textureid);
		}
		public short getProtocol()
		{
			return (short) 302;
		}
	}
	
	public class SC_MomoryUnLocked: IReadMessage
	{
        //result
        public int result;
		/// <summary>
		/// The whole reply is one int result.
		/// </summary>
		public SC_MomoryUnLocked(OutStream buffer)
		{
			result = buffer.ReadInt();
		}
	}
	/// <summary>
	/// 商城物品购买
	/// </summary>
	public class CS_MarketItem : IWriteMessage
	{
        //id
        public int id;
		//count
		public int count;
		
		/// <summary>
		/// Writes id then count as two ints, under protocol id 304.
		/// </summary>
		public void write(InStream buffer)
		{
			buffer.WriteInt(id);
			buffer.WriteInt(count);
		}
		public short getProtocol()
		{
			return (short) 304;
		}
	}
	
	public class SC_MarketItem: IReadMessage
	{
        //result
        public int result;
		//id
		public int id;
		//count
		public int count;
		/// <summary>
		/// Reads result, id, count as three ints, with id and count in the request's order.
		/// </summary>
		public SC_MarketItem(OutStream buffer)
		{
			result = buffer.ReadInt();
			id = buffer.ReadInt();
		count = buffer.ReadInt();
		}
	}
	
	/// <summary>
	/// The body is empty under protocol id 306.
	/// </summary>
	public class CS_MarketChargeList : IWriteMessage
	{
       
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return (short) 306;
		}
	}
	
	public class SC_MarketChargeList: IReadMessage
	{
        //result
        public int result;
		//chargeList
		public int[] chargeList;
		//buyitemList
		public BuyItemInfo[] buyitemList;
		/// <summary>
		/// Two lists in a row: first a counted list of plain ints, then a counted list of itemid
		/// and itemcount pairs.
		/// </summary>
		public SC_MarketChargeList(OutStream buffer)
		{
			result = buffer.ReadInt();
			
		short mchargeListSize =buffer.ReadShort();
		chargeList = new int[mchargeListSize];
		for(short Count = 0;Count<mchargeListSize;Count++)
		{
			chargeList[Count] = buffer.ReadInt();
		}
		
		short mbuyitemListSize =buffer.ReadShort();
		buyitemList = new BuyItemInfo[mbuyitemListSize];
		for(short Count = 0;Count<mbuyitemListSize;Count++)
		{   
			buyitemList[Count] = new BuyItemInfo();
			buyitemList[Count].itemid = buffer.ReadInt();
			buyitemList[Count].itemcount = buffer.ReadInt();
		}
		}
	}
	
	public class SC_NotifyPaymentDone: IReadMessage
	{
        //gold
        public int gold;
		//money
		public int money;
		//orderId
		public string orderId;
		//total
		public long total;
		//buyId
		public int buyId;
		/// <summary>
		/// Mixed types in fixed order: int gold, int money, string orderId, long total, int buyId.
		/// Misreading the long would shift buyId.
		/// </summary>
		public SC_NotifyPaymentDone(OutStream buffer)
		{
			gold = buffer.ReadInt();
			money = buffer.ReadInt();
			orderId = buffer.ReadString();
			total = buffer.ReadLong();
		buyId = buffer.ReadInt();
		}
	}
	
	/// <summary>
	/// The body is empty, so the frame carries only the header with protocol id 309.
	/// </summary>
	public class CS_PlayerEventList : IWriteMessage
	{
       
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return (short) 309;
		}
	}
}
