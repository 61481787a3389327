/*
 * Defines paired message types for a binary protocol. Classes implementing IWriteMessage copy
 * their public fields into an InStream in write, and getProtocol returns a fixed message number
 * for each. Classes implementing IReadMessage parse every field from an OutStream inside their
 * constructor. In both directions the order of calls is the wire layout, so each sequence must
 * match the other side field for field. Repeated data is framed as a short count followed by that
 * many elements. Optional structures are preceded by a signed-byte flag, and only the value 1
 * means the structure follows.
 */
using System;
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
  /// <summary>
  /// Parses a short count and then a storyid/eventlist int pair for each EventInfo. For a count of
  /// 2 the constructor makes five reads: the short, then storyid and eventlist of the first entry,
  /// then of the second.
  /// </summary>
  public class SC_PlayerEventList : IReadMessage
	{
		public EventInfo[] eventList;
	
		public SC_PlayerEventList(OutStream buffer)
		{
			short listSize;
			// A count of zero yields an empty array rather than null. A negative count makes the
			// array allocation throw OverflowException before any entry is read.
			listSize = buffer.ReadShort();
			eventList = new EventInfo[listSize];
			for (short index = 0; index < listSize; index++) {
				eventList[index] = new EventInfo();
				eventList[index].storyid = buffer.ReadInt();
				eventList[index].eventlist = buffer.ReadInt();
			}
		}
	}
	
	/// <summary>
	/// The body is the single int id, and the protocol number is 311. The id field must be set
	/// before write runs, because an unset field goes out as 0.
	/// </summary>
	public class CS_PaymentOrderId : IWriteMessage
	{
		public int id;
	
		public void write(InStream buffer)
		{
			buffer.WriteInt(id);
		}
	
		public short getProtocol()
		{
			return 311;
		}
	}
	
	public class SC_PaymentOrderId : IReadMessage
	{
		public int result;
		public String orderid;
		public int buyid;
		public String appPayId;
	
		/// <summary>
		/// Reads result, orderid, buyid and appPayId in that fixed order. The strings alternate
		/// with the ints, so moving any line shifts every later value.
		/// </summary>
		public SC_PaymentOrderId(OutStream buffer)
		{
			result = buffer.ReadInt();
			orderid = buffer.ReadString();
			buyid = buffer.ReadInt();
			appPayId = buffer.ReadString();
		}
	}

	/// <summary>
	/// write adds nothing, so this message has no body and is told apart only by getProtocol
	/// returning 313.
	/// </summary>
	public class CS_BillBoard : IWriteMessage
	{

		public void write(InStream buffer)
		{
		}

		public short getProtocol()
		{
			return 313;
		}
	}
	
	public class SC_BillBoard : IReadMessage
	{
		public int result;
		public int type;
		public String icon;
		public String desc;
		public String url;
		public long start;
		public long end;
	
		/// <summary>
		/// Fixed layout of two ints, three strings and two longs. start and end are stored as raw
		/// long values, with no conversion here.
		/// </summary>
		public SC_BillBoard(OutStream buffer)
		{
			result = buffer.ReadInt();
			type = buffer.ReadInt();
			icon = buffer.ReadString();
			desc = buffer.ReadString();
			url = buffer.ReadString();
			start = buffer.ReadLong();
			end = buffer.ReadLong();
		}
	}

	/// <summary>
	/// Like CS_BillBoard, this request has an empty body and differs only in its protocol number.
	/// </summary>
	public class CS_BillBoardClick : IWriteMessage
	{

		public void write(InStream buffer)
		{
		}

		public short getProtocol()
		{
			return 315;
		}
	}

	/// <summary>
	/// Empty-body request, so no fields need to be set before sending it.
	/// </summary>
	public class CS_BillActivityList : IWriteMessage
	{

		public void write(InStream buffer)
		{
		}

		public short getProtocol()
		{
			return 316;
		}
	}
	
	public class SC_BillActivityList : IReadMessage
	{
		public int result;
		public PlayerBillActivity[] playeractivitylist;
	
		/// <summary>
		/// Reads a result int, then a short count of PlayerBillActivity records. Each record has
		/// fourteen fields mixing ints, strings and longs in one fixed sequence.
		/// </summary>
		public SC_BillActivityList(OutStream buffer)
		{
			short listSize;
			result = buffer.ReadInt();
			listSize = buffer.ReadShort();
			playeractivitylist = new PlayerBillActivity[listSize];
			// Each pass must consume exactly one full record. If a field is added or moved on the
			// wire, every later record in the list is read from the wrong position.
			for (short index = 0; index < listSize; index++) {
				playeractivitylist[index] = new PlayerBillActivity();
				playeractivitylist[index].id = buffer.ReadInt();
				playeractivitylist[index].group = buffer.ReadInt();
				playeractivitylist[index].type = buffer.ReadInt();
				playeractivitylist[index].value = buffer.ReadString();
				playeractivitylist[index].finishvalue = buffer.ReadString();
				playeractivitylist[index].target = buffer.ReadInt();
				playeractivitylist[index].reward = buffer.ReadString();
				playeractivitylist[index].state = buffer.ReadInt();
				playeractivitylist[index].imageurl = buffer.ReadString();
				playeractivitylist[index].start = buffer.ReadLong();
				playeractivitylist[index].end = buffer.ReadLong();
				playeractivitylist[index].idx = buffer.ReadInt();
				playeractivitylist[index].titleid = buffer.ReadInt();
				playeractivitylist[index].title = buffer.ReadString();
			}
		}
	}
	
	/// <summary>
	/// Parses the same record layout as SC_BillActivityList, so any change to the
	/// PlayerBillActivity wire format must be made in both constructors.
	/// </summary>
	public class SC_BillActivityAddList : IReadMessage
	{
		public int result;
		public PlayerBillActivity[] playeractivitylist;
	
		public SC_BillActivityAddList(OutStream buffer)
		{
			short listSize;
			result = buffer.ReadInt();
			listSize = buffer.ReadShort();
			playeractivitylist = new PlayerBillActivity[listSize];
			for (short index = 0; index < listSize; index++) {
				playeractivitylist[index] = new PlayerBillActivity();
				playeractivitylist[index].id = buffer.ReadInt();
				playeractivitylist[index].group = buffer.ReadInt();
				playeractivitylist[index].type = buffer.ReadInt();
				playeractivitylist[index].value = buffer.ReadString();
				playeractivitylist[index].finishvalue = buffer.ReadString();
				playeractivitylist[index].target = buffer.ReadInt();
				playeractivitylist[index].reward = buffer.ReadString();
				playeractivitylist[index].state = buffer.ReadInt();
				playeractivitylist[index].imageurl = buffer.ReadString();
				playeractivitylist[index].start = buffer.ReadLong();
				playeractivitylist[index].end = buffer.ReadLong();
				playeractivitylist[index].idx = buffer.ReadInt();
				playeractivitylist[index].titleid = buffer.ReadInt();
				playeractivitylist[index].title = buffer.ReadString();
			}
		}
	}
	
	public class CS_BillActivityReward : IWriteMessage
	{
		/// <summary>
		/// taskid is the only value sent. An unset field goes out as 0.
		/// </summary>
		public int taskid;
	
		public void write(InStream buffer)
		{
			buffer.WriteInt(taskid);
		}
	
		public short getProtocol()
		{
			return 319;
		}
	}
	
	public class SC_BillActivityReward : IReadMessage
	{
		public int result;
	
		/// <summary>
		/// Reads only a result int. No reward data is parsed from this message.
		/// </summary>
		public SC_BillActivityReward(OutStream buffer)
		{
			result = buffer.ReadInt();
		}
	}

	public class CS_ReStart : IWriteMessage
	{
		public int playerid;
		
		/// <summary>
		/// Sends playerid as a single int with no other body.
		/// </summary>
		public void write(InStream buffer)
		{
			buffer.WriteInt(playerid);
		}
		
		public short getProtocol()
		{
			return 321;
		}
	}
	
	public class SC_ReStart : IReadMessage
	{
		public int result;
		
		public SC_ReStart(OutStream buffer)
		{
			result = buffer.ReadInt();
		}
	}

	public class CS_LinkWeChat : IWriteMessage
	{
		public int type;
		public String wechatuid;
		public String iconurl;
		public String nickname;
	
		/// <summary>
		/// Writes type first, then the three strings in the order wechatuid, iconurl, nickname.
		/// SC_LinkWeChat reads back only a result and a wechatuid string.
		/// </summary>
		public void write(InStream buffer)
		{
			buffer.WriteInt(type);
			// The string fields go to WriteString unchecked, so any null handling rests with
			// InStream.
			buffer.WriteString(wechatuid);
			buffer.WriteString(iconurl);
			buffer.WriteString(nickname);
		}
	
		public short getProtocol()
		{
			return 323;
		}
	}
	
	public class SC_LinkWeChat : IReadMessage
	{
		public int result;
		public String wechatuid;
	
		public SC_LinkWeChat(OutStream buffer)
		{
			result = buffer.ReadInt();
			wechatuid = buffer.ReadString();
		}
	}

	public class CS_LinkMobilePhone : IWriteMessage
	{
		public String phoneid;
		public String password;
		public String authcode;
	
		/// <summary>
		/// The body is three strings, written in the order phoneid, password, authcode, and nothing
		/// else.
		/// </summary>
		public void write(InStream buffer)
		{
			buffer.WriteString(phoneid);
			buffer.WriteString(password);
			buffer.WriteString(authcode);
		}
	
		public short getProtocol()
		{
			return 325;
		}
	}
	
	public class SC_LinkMobilePhone : IReadMessage
	{
		public int result;
		public String phoneid;
	
		/// <summary>
		/// Reads a result int followed by a phoneid string.
		/// </summary>
		public SC_LinkMobilePhone(OutStream buffer)
		{
			result = buffer.ReadInt();
			phoneid = buffer.ReadString();
		}
	}

	public class CS_WXVideoChat : IWriteMessage
	{
		public String wechatid;
		public int itemid;
		public int count;
	
		/// <summary>
		/// Writes one string followed by two ints. SC_WXVideoChat reads back a result followed by
		/// itemid and count ints.
		/// </summary>
		public void write(InStream buffer)
		{
			buffer.WriteString(wechatid);
			buffer.WriteInt(itemid);
			buffer.WriteInt(count);
		}
	
		public short getProtocol()
		{
			return 327;
		}
	}
	
	public class SC_WXVideoChat : IReadMessage
	{
		public int result;
		public int itemid;
		public int count;
	
		public SC_WXVideoChat(OutStream buffer)
		{
			result = buffer.ReadInt();
			itemid = buffer.ReadInt();
			count = buffer.ReadInt();
		}
	}

	public class CS_UnlockClothes : IWriteMessage
	{
		public int clothid;
		
		public void write(InStream buffer)
		{
			buffer.WriteInt(clothid);
		}
		
		public short getProtocol()
		{
			return 329;
		}
	}
	
	public class SC_UnlockClothes : IReadMessage
	{
		/// <summary>
		/// Unlike most results in this file, this one is a single sbyte read with ReadSByte.
		/// Switching it to ReadInt would consume more of the stream than the field holds.
		/// </summary>
		public sbyte result;
		
		public SC_UnlockClothes(OutStream buffer)
		{
			result = buffer.ReadSByte();
		}
	}

	public class CS_PlayerClothesList : IWriteMessage
	{

		public void write(InStream buffer)
		{
		}

		public short getProtocol()
		{
			return 331;
		}
	}
	
	public class SC_PlayerClothesList : IReadMessage
	{
		public sbyte result;
		public int[] clothesList;
	
		/// <summary>
		/// Reads an sbyte result, then a short count of cloth ids, each a bare int. A count of 3
		/// gives three ReadInt calls and a three-element array.
		/// </summary>
		public SC_PlayerClothesList(OutStream buffer)
		{
			short listSize;
			result = buffer.ReadSByte();
			listSize = buffer.ReadShort();
			clothesList = new int[listSize];
			for (short index = 0; index < listSize; index++) {
				clothesList[index] = buffer.ReadInt();
			}
		}
	}

	public class SC_AddClothes : IReadMessage
	{
		public sbyte result;
		public int[] clothesList;
	
		/// <summary>
		/// Same layout as SC_PlayerClothesList: an sbyte result, a short count, then that many
		/// ints.
		/// </summary>
		public SC_AddClothes(OutStream buffer)
		{
			short listSize;
			result = buffer.ReadSByte();
			listSize = buffer.ReadShort();
			clothesList = new int[listSize];
			for (short index = 0; index < listSize; index++) {
				clothesList[index] = buffer.ReadInt();
			}
		}
	}
	
	public class CS_PlayerMainVideoUnlocked : IWriteMessage
	{
		/// <summary>
		/// Empty body; the message is identified only by protocol 334.
		/// </summary>
		public void write(InStream buffer)
		{
		}
		
		public short getProtocol()
		{
			return 334;
		}
	}
	
	public class SC_PlayerMainVideoUnlocked : IReadMessage
	{
		public sbyte result;
		
		/// <summary>
		/// Reads a single sbyte result.
		/// </summary>
		public SC_PlayerMainVideoUnlocked(OutStream buffer)
		{
			result = buffer.ReadSByte();
		}
	}

	public class CS_PlayerGuideStep : IWriteMessage
	{
		public int step;
		
		public void write(InStream buffer)
		{
			buffer.WriteInt(step);
		}
		
		public short getProtocol()
		{
			return 336;
		}
	}
	
	public class SC_PlayerGuideStep : IReadMessage
	{
		public int result;
		public int step;
		
		public SC_PlayerGuideStep(OutStream buffer)
		{
			// Reads the result first, then step, both as ints.
			result = buffer.ReadInt();
			step = buffer.ReadInt();
		}
	}

	public class CS_PlayerMainSchemeList : IWriteMessage
	{

		public void write(InStream buffer)
		{
		}

		public short getProtocol()
		{
			return 338;
		}
	}
	
	public class SC_PlayerMainSchemeList : IReadMessage
	{
		public int result;
		public int[] unlocklist;
		public int mainid;
		public int state;
	
		/// <summary>
		/// The unlock list sits between result and the trailing mainid and state. Those two fields
		/// are correct only if the loop consumed exactly listSize ints.
		/// </summary>
		public SC_PlayerMainSchemeList(OutStream buffer)
		{
			short listSize;
			result = buffer.ReadInt();
			listSize = buffer.ReadShort();
			unlocklist = new int[listSize];
			for (short index = 0; index < listSize; index++) {
				unlocklist[index] = buffer.ReadInt();
			}
			mainid = buffer.ReadInt();
			state = buffer.ReadInt();
		}
	}
	
	public class SC_PlayerSchemeAdd : IReadMessage
	{
		public int result;
		public int mainid;
		public int state;
	
		/// <summary>
		/// Reads mainid and state in the same order as the tail of SC_PlayerMainSchemeList, without
		/// the list before them.
		/// </summary>
		public SC_PlayerSchemeAdd(OutStream buffer)
		{
			result = buffer.ReadInt();
			mainid = buffer.ReadInt();
			state = buffer.ReadInt();
		}
	}

	public class CS_PlayerProcessScheme : IWriteMessage
	{
		public int type;
		public int schemeid;
	
		/// <summary>
		/// Writes type before schemeid; the same two-int layout is used by
		/// CS_PlayerFastProcessScheme.
		/// </summary>
		public void write(InStream buffer)
		{
			buffer.WriteInt(type);
			buffer.WriteInt(schemeid);
		}
	
		public short getProtocol()
		{
			return 341;
		}
	}
	
	public class SC_PlayerProcessScheme : IReadMessage
	{
		public int result;
		public int schemeid;
		public int storyid;
		public int scenetype;
    	
		/// <summary>
		/// Four ints in a fixed order: result, schemeid, storyid, scenetype.
		/// </summary>
		public SC_PlayerProcessScheme(OutStream buffer)
		{
			result = buffer.ReadInt();
			schemeid = buffer.ReadInt();
			storyid = buffer.ReadInt();
			scenetype = buffer.ReadInt();
		}
	}

	public class CS_PlayerFinishScheme : IWriteMessage
	{
		public int type;
		public int schemeid;
		public int[] selectlist;
		public int guideid;
		public int guidestepid;

		public void write(InStream buffer)
		{
			buffer.WriteInt(type);
			buffer.WriteInt(schemeid);
			int num;
			// A null selectlist is written as a count of 0 with no elements, so leaving it unset
			// still produces a well-formed message.
			num = selectlist != null ? selectlist.Length : 0;
			buffer.WriteShort((short)num);
			// Example: type 1, schemeid 7, selectlist {5, 9}, guideid 0 and guidestepid 0 produce
			// WriteInt 1, WriteInt 7, WriteShort 2, WriteInt 5, WriteInt 9, WriteInt 0, WriteInt
			// 0.
			for (short i = 0; i < num; i++)
			{
				buffer.WriteInt(selectlist[i]);
			}
			// guideid and guidestepid follow the list, so a reader reaches them only after reading
			// the count and then that many ints.
			buffer.WriteInt(guideid);
    		buffer.WriteInt(guidestepid);
		}

		public short getProtocol()
		{
			return 343;
		}
	}

	public class SC_PlayerFinishScheme : IReadMessage
	{
		public int result;
		public int affairid;
		public int storyid;
		public Reward reward;
		public ItemInfo[] itemList;
	
		public SC_PlayerFinishScheme(OutStream buffer)
		{
			short listSize;
			// Reads result, affairid and storyid, then an optional Reward block, then an item list
			// that is always present.
			result = buffer.ReadInt();
			affairid = buffer.ReadInt();
			storyid = buffer.ReadInt();
			sbyte hasReward;
			hasReward = buffer.ReadSByte();
			// Only a flag of exactly 1 reads the four reward fields. Any other value leaves reward
			// null and moves straight to the item count, so callers must check reward for null.
			if (hasReward == 1) {
				reward = new Reward();
				reward.crystal = buffer.ReadInt();
				reward.money = buffer.ReadInt();
				reward.favor = buffer.ReadInt();
				reward.itemlist = buffer.ReadString();
			}
			// The item list is read whether or not a reward was present; each entry is an
			// itemid/itemcount int pair.
			listSize = buffer.ReadShort();
			itemList = new ItemInfo[listSize];
			for (short index = 0; index < listSize; index++) {
				itemList[index] = new ItemInfo();
				itemList[index].itemid = buffer.ReadInt();
				itemList[index].itemcount = buffer.ReadInt();
			}
		}
	}

	public class CS_PlayerFastProcessScheme : IWriteMessage
	{
		public int type;
		public int schemeid;

		public void write(InStream buffer)
		{
			buffer.WriteInt(type);
			buffer.WriteInt(schemeid);
		}

		public short getProtocol()
		{
			return 345;
		}
	}
	
	public class SC_PlayerFastProcessScheme : IReadMessage
	{
		public int result;
		public int type;
		public int schemeid;
		public int secend;
    	
		/// <summary>
		/// Reads four ints: result, type, schemeid and secend. secend is stored as received.
		/// </summary>
		public SC_PlayerFastProcessScheme(OutStream buffer)
		{
			result = buffer.ReadInt();
			type = buffer.ReadInt();
			schemeid = buffer.ReadInt();
			secend = buffer.ReadInt();
		}
	}

	public class CS_UnlockPlayerFastScheme : IWriteMessage
	{

		/// <summary>
		/// Empty body, identified only by protocol 347.
		/// </summary>
		public void write(InStream buffer)
		{
		}

		public short getProtocol()
		{
			return 347;
		}
	}
	
	public class SC_UnlockPlayerFastScheme : IReadMessage
	{
		public int result;
	
		public SC_UnlockPlayerFastScheme(OutStream buffer)
		{
			result = buffer.ReadInt();
		}
	}
	
	public class CS_UnlockPlayerFastWX : IWriteMessage
	{

		/// <summary>
		/// Empty body, identified only by protocol 349.
		/// </summary>
		public void write(InStream buffer)
		{
		}

		public short getProtocol()
		{
			return 349;
		}
	}
	
	public class SC_UnlockPlayerFastWX : IReadMessage
	{
		public int result;
	
		public SC_UnlockPlayerFastWX(OutStream buffer)
		{
			result = buffer.ReadInt();
		}
	}

	public class CS_PlayerPowerReward : IWriteMessage
	{

		/// <summary>
		/// Empty body; SC_PlayerPowerReward reads back a result and a power int.
		/// </summary>
		public void write(InStream buffer)
		{
		}

		public short getProtocol()
		{
			return 351;
		}
	}
	
	public class SC_PlayerPowerReward : IReadMessage
	{
		public int result;
		public int power;
	
		public SC_PlayerPowerReward(OutStream buffer)
		{
			result = buffer.ReadInt();
			power = buffer.ReadInt();
		}
	}
	
	public class SC_PlayerNotifyPowerReward : IReadMessage
	{
		public int result;
	
		public SC_PlayerNotifyPowerReward(OutStream buffer)
		{
			// Reads a single result int and nothing else.
			result = buffer.ReadInt();
		}
	}

	public class SC_NewMailNotify : IReadMessage
	{
		public MailHead mailHead;
	
		/// <summary>
		/// The whole body is optional. When the flag is not 1, mailHead stays null and nothing more
		/// is read.
		/// </summary>
		public SC_NewMailNotify(OutStream buffer)
		{
			short listSize;
			sbyte hasMailHead;
			hasMailHead = buffer.ReadSByte();
			if (hasMailHead == 1) {
				mailHead = new MailHead();
				mailHead.mailId = buffer.ReadInt();
				mailHead.mailType = buffer.ReadSByte();
				mailHead.fromUserId = buffer.ReadInt();
				mailHead.fromUser = buffer.ReadString();
				mailHead.title = buffer.ReadString();
				mailHead.time = buffer.ReadLong();
				mailHead.status = buffer.ReadSByte();
				// The mail head ends with its own short-counted list of itemid/itemcount pairs,
				// read inside the flag check.
				listSize = buffer.ReadShort();
				mailHead.itemList = new ItemInfo[listSize];
				for (short index = 0; index < listSize; index++) {
					mailHead.itemList[index] = new ItemInfo();
					mailHead.itemList[index].itemid = buffer.ReadInt();
					mailHead.itemList[index].itemcount = buffer.ReadInt();
				}
			}
		}
	}

	public class CS_MailList : IWriteMessage
	{

		public void write(InStream buffer)
		{
		}

		public short getProtocol()
		{
			return 355;
		}
	}
	
	public class SC_MailList : IReadMessage
	{
		public int result;
		public MailHead[] list;
		public short newMailNum;
	
		public SC_MailList(OutStream buffer)
		{
			short listSize;
			// Reads a result int, a short count of MailHead records, and finally newMailNum.
			result = buffer.ReadInt();
			listSize = buffer.ReadShort();
			list = new MailHead[listSize];
			for (short index = 0; index < listSize; index++) {
				list[index] = new MailHead();
				list[index].mailId = buffer.ReadInt();
				list[index].mailType = buffer.ReadSByte();
				list[index].fromUserId = buffer.ReadInt();
				list[index].fromUser = buffer.ReadString();
				list[index].title = buffer.ReadString();
				list[index].time = buffer.ReadLong();
				list[index].status = buffer.ReadSByte();
				// Each mail has its own item count, read inside the outer loop. For two mails with
				// 1 and 0 items, the reads are: the outer count 2, seven head fields, count 1, one
				// item pair, seven head fields, count 0.
				short itemCount;
				itemCount = buffer.ReadShort();
				list[index].itemList = new ItemInfo[itemCount];
				for (short itemIndex = 0; itemIndex < itemCount; itemIndex++) {
					list[index].itemList[itemIndex] = new ItemInfo();
					list[index].itemList[itemIndex].itemid = buffer.ReadInt();
					list[index].itemList[itemIndex].itemcount = buffer.ReadInt();
				}
			}
			// newMailNum comes after all mails, so it is read correctly only when every nested
			// count was fully consumed.
			newMailNum = buffer.ReadShort();
		}
	}

	public class CS_ReadMail : IWriteMessage
	{
		public int mailId;
		
		public void write(InStream buffer)
		{
			// Sends only mailId.
			buffer.WriteInt(mailId);
		}
		
		public short getProtocol()
		{
			return 357;
		}
	}
	
	public class SC_ReadMail : IReadMessage
	{
		public sbyte result;
		public MailHead head;
		public string content;
		public ItemInfo[] items;
	
		public SC_ReadMail(OutStream buffer)
		{
			short listSize;
			short itemCount;
			// Reads an sbyte result, an optional MailHead, then content and a separate item list.
			result = buffer.ReadSByte();
			sbyte hasHead;
			hasHead = buffer.ReadSByte();
			// The head is optional, but content and items after it are read in every case. A flag
			// other than 1 leaves head null and parsing continues at content.
			if (hasHead == 1) {
				head = new MailHead();
				head.mailId = buffer.ReadInt();
				head.mailType = buffer.ReadSByte();
				head.fromUserId = buffer.ReadInt();
				head.fromUser = buffer.ReadString();
				head.title = buffer.ReadString();
				head.time = buffer.ReadLong();
				head.status = buffer.ReadSByte();
				listSize = buffer.ReadShort();
				head.itemList = new ItemInfo[listSize];
				for (short index = 0; index < listSize; index++) {
					head.itemList[index] = new ItemInfo();
					head.itemList[index].itemid = buffer.ReadInt();
					head.itemList[index].itemcount = buffer.ReadInt();
				}
			}
			content = buffer.ReadString();
			// items is a second top-level item list, separate from head.itemList, and is read even
			// when head is absent.
			itemCount = buffer.ReadShort();
			items = new ItemInfo[itemCount];
			for (short itemIndex = 0; itemIndex < itemCount; itemIndex++) {
				items[itemIndex] = new ItemInfo();
				items[itemIndex].itemid = buffer.ReadInt();
				items[itemIndex].itemcount = buffer.ReadInt();
			}
		}
	}

	public class CS_GetMailAttachment : IWriteMessage
	{
		public int[] mailId;
		
		public void write(InStream buffer)
		{
			int num;
			// A null mailId array sends a count of 0 and no ids. Otherwise the count is followed
			// by one int per id.
			num = mailId != null ? mailId.Length : 0;
			buffer.WriteShort((short)num);
			for (short i = 0; i < num; i++)
			{
				buffer.WriteInt(mailId[i]);
			}
		}
		
		public short getProtocol()
		{
			return 359;
		}
	}
	
	public class SC_GetMailAttachment : IReadMessage
	{
		public sbyte result;
		public int[] mailId;
		public ItemInfo[] items;
	
		public SC_GetMailAttachment(OutStream buffer)
		{
			short listSize;
			short itemCount;
			// Reads an sbyte result, then two short-counted lists back to back: the mail ids, then
			// itemid/itemcount pairs.
			result = buffer.ReadSByte();
			listSize = buffer.ReadShort();
			mailId = new int[listSize];
			for (short index = 0; index < listSize; index++) {
				mailId[index] = buffer.ReadInt();
			}
			itemCount = buffer.ReadShort();
			items = new ItemInfo[itemCount];
			for (short itemIndex = 0; itemIndex < itemCount; itemIndex++) {
				items[itemIndex] = new ItemInfo();
				items[itemIndex].itemid = buffer.ReadInt();
				items[itemIndex].itemcount = buffer.ReadInt();
			}
		}
	}

	public class CS_DeleteMail : IWriteMessage
	{
		public int[] mailId;
		
		public void write(InStream buffer)
		{
			int num;
			// Same layout as CS_GetMailAttachment: a short count of mail ids, with null sent as 0.
			// Only the protocol number differs.
			num = mailId != null ? mailId.Length : 0;
			buffer.WriteShort((short)num);
			for (short i = 0; i < num; i++)
			{
				buffer.WriteInt(mailId[i]);
			}
		}
		
		public short getProtocol()
		{
			return 361;
		}
	}
	
	public class SC_DeleteMail : IReadMessage
	{
		public sbyte result;
		public int[] mailId;
	
		public SC_DeleteMail(OutStream buffer)
		{
			short listSize;
			// Reads an sbyte result and a short-counted list of mail ids.
			result = buffer.ReadSByte();
			listSize = buffer.ReadShort();
			mailId = new int[listSize];
			for (short index = 0; index < listSize; index++) {
				mailId[index] = buffer.ReadInt();
			}
		}
	}

	public class CS_PlayerRankList : IWriteMessage
	{
		public short page;
		public short pageSize;
		public sbyte type;
		
		/// <summary>
		/// page and pageSize go out as shorts and type as a single sbyte, in that order.
		/// </summary>
		public void write(InStream buffer)
		{
			buffer.WriteShort(page);
			buffer.WriteShort(pageSize);
			buffer.WriteSByte(type);
		}
		
		public short getProtocol()
		{
			return 363;
		}
	}
	
	public class SC_PlayerRankList : IReadMessage
	{
		public short page;
		public short pageSize;
		public short totalPage;
		public short totalSize;
		public sbyte type;
		public PlayerRankInfo[] list;
		public long nextUpdateTime;
		public PlayerRankInfo selfList;
	
		public SC_PlayerRankList(OutStream buffer)
		{
			short listSize;
			// Reads four shorts of paging data and an sbyte type, then the ranked list,
			// nextUpdateTime, and an optional entry for the player.
			page = buffer.ReadShort();
			pageSize = buffer.ReadShort();
			totalPage = buffer.ReadShort();
			totalSize = buffer.ReadShort();
			type = buffer.ReadSByte();
			listSize = buffer.ReadShort();
			list = new PlayerRankInfo[listSize];
			// Each PlayerRankInfo takes five reads: idx, name, filename, filmboxoffice as a long,
			// then playerid.
			for (short index = 0; index < listSize; index++) {
				list[index] = new PlayerRankInfo();
				list[index].idx = buffer.ReadInt();
				list[index].name = buffer.ReadString();
				list[index].filename = buffer.ReadString();
				list[index].filmboxoffice = buffer.ReadLong();
				list[index].playerid = buffer.ReadInt();
			}
			// nextUpdateTime sits between the list and the self flag, so it depends on the list
			// having been read in full.
			nextUpdateTime = buffer.ReadLong();
			sbyte hasSelf;
			hasSelf = buffer.ReadSByte();
			// selfList stays null unless the flag is exactly 1. Its fields are read in the same
			// order as the list entries.
			if (hasSelf == 1) {
				selfList = new PlayerRankInfo();
				selfList.idx = buffer.ReadInt();
				selfList.name = buffer.ReadString();
				selfList.filename = buffer.ReadString();
				selfList.filmboxoffice = buffer.ReadLong();
				selfList.playerid = buffer.ReadInt();
			}
		}
	}

	public class CS_PlayerFavoriteList : IWriteMessage
	{
		public short page;
		public short pageSize;
		
		public void write(InStream buffer)
		{
			// Writes page, then pageSize, both as shorts; unlike CS_PlayerRankList there is no
			// type byte.
			buffer.WriteShort(page);
			buffer.WriteShort(pageSize);
		}
		
		public short getProtocol()
		{
			return 365;
		}
	}
	
	public class SC_PlayerFavoriteList : IReadMessage
	{
		public short page;
		public short pageSize;
		public short totalPage;
		public short totalSize;
		public PlayerFavoriteInfo[] list;
		public long nextUpdateTime;
		public PlayerFavoriteInfo selfList;
	
		public SC_PlayerFavoriteList(OutStream buffer)
		{
			short listSize;
			// Same shape as SC_PlayerRankList, except there is no type byte and each entry has
			// four fields, with favorite as a long.
			page = buffer.ReadShort();
			pageSize = buffer.ReadShort();
			totalPage = buffer.ReadShort();
			totalSize = buffer.ReadShort();
			listSize = buffer.ReadShort();
			list = new PlayerFavoriteInfo[listSize];
			for (short index = 0; index < listSize; index++) {
				list[index] = new PlayerFavoriteInfo();
				list[index].idx = buffer.ReadInt();
				list[index].name = buffer.ReadString();
				list[index].favorite = buffer.ReadLong();
				list[index].playerid = buffer.ReadInt();
			}
			nextUpdateTime = buffer.ReadLong();
			sbyte hasSelf;
			hasSelf = buffer.ReadSByte();
			// selfList stays null unless the flag is 1; when present it uses the same four-field
			// layout as the list entries.
			if (hasSelf == 1) {
				selfList = new PlayerFavoriteInfo();
				selfList.idx = buffer.ReadInt();
				selfList.name = buffer.ReadString();
				selfList.favorite = buffer.ReadLong();
				selfList.playerid = buffer.ReadInt();
			}
		}
	}
	
	public class CS_RollLotteryCharacter : IWriteMessage
	{
		public int count;
		
    	/// <summary>
    	/// Sends count as a single int.
    	/// </summary>
    	public void write(InStream buffer)
		{
			buffer.WriteInt(count); 
		}
 
		public short getProtocol()		
		{
			return 367;
		}
	}
	
    public class SC_RollLotteryCharacter : IReadMessage
	{
		public int result;
		public int count;
		public RewardItem[] itemList;
    	
		public SC_RollLotteryCharacter(OutStream buffer)
		{
			short listSize;
			// Reads result and count ints, then a short count of RewardItem entries, each made of
			// five ints: itemid, itemcount, gold, breakid, breakcount.
			result = buffer.ReadInt();
			count = buffer.ReadInt();
			listSize = buffer.ReadShort();
			itemList = new RewardItem[listSize];
			for (short index = 0; index < listSize; index++) {
				itemList[index] = new RewardItem();
				itemList[index].itemid = buffer.ReadInt();
				itemList[index].itemcount = buffer.ReadInt();
				itemList[index].gold = buffer.ReadInt();
				itemList[index].breakid = buffer.ReadInt();
				itemList[index].breakcount = buffer.ReadInt();
			}
		}
	}
	
	public class CS_RollLotteryEquip : IWriteMessage
	{
		public int count;
		
    	public void write(InStream buffer)
		{
			// Sends count as a single int, with the same layout as CS_RollLotteryCharacter but
			// protocol 369.
			buffer.WriteInt(count);
		}
 
		public short getProtocol()		
		{
			return 369;
		}
	}
	
    public class SC_RollLotteryEquip : IReadMessage
	{
		public int result;
		public int count;
		public RewardItem[] itemList;
    	
		public SC_RollLotteryEquip(OutStream buffer)
		{
			short listSize;
			// Parses the same five-int RewardItem layout as SC_RollLotteryCharacter, so a format
			// change must be made in both.
			result = buffer.ReadInt();
			count = buffer.ReadInt();
			listSize = buffer.ReadShort();
			itemList = new RewardItem[listSize];
			for (short index = 0; index < listSize; index++) {
				itemList[index] = new RewardItem();
				itemList[index].itemid = buffer.ReadInt();
				itemList[index].itemcount = buffer.ReadInt();
				itemList[index].gold = buffer.ReadInt();
				itemList[index].breakid = buffer.ReadInt();
				itemList[index].breakcount = buffer.ReadInt();
			}
		}
	}

	public class CS_PlayerCharacterList : IWriteMessage
	{
		/// <summary>
		/// Empty body; the message is identified only by protocol 371.
		/// </summary>
		public void write(InStream buffer)
		{
		}
		
		public short getProtocol()
		{
			return 371;
		}
	}
}
