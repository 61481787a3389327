/*
 * Sends a finished scheme with the player's selections under code 352. It decodes a reply that may
 * carry a reward block and always carries an item list. The write side places a variable-length
 * int array between fixed ints, and the read side checks a one-byte presence flag before the
 * optional reward fields.
 */
using SteamDWDLL;

using GameDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerFinishScheme : IWriteMessage
	{
		///	1:主剧 2：直接对象
		public int type;
		///	方案ID
		public int schemeid;
		///	选择ID
		public int[] selectlist;
		///	引导Id
		public int guideid;
		///	引导步骤
		public int guidestepid;
		public void write(InStream buffer)
		{
			buffer.WriteInt(type);
			buffer.WriteInt(schemeid);
			// A null selectlist is written as a count of 0 with no elements, so the receiver still
			// finds guideid and guidestepid right after the count.
			int 	selectlistCount1 = selectlist != null ? selectlist.Length : 0;
			// The length goes out as a signed 16-bit value ahead of the elements.
			buffer.WriteShort((short)selectlistCount1);
			for (short 	selectlistCount2 = 0; 
			selectlistCount2 < selectlistCount1; selectlistCount2++)
			{
				buffer.WriteInt(selectlist[selectlistCount2]);
			}
			buffer.WriteInt(guideid);
			buffer.WriteInt(guidestepid);
		}
		public short getProtocol()
		{
			return 352;
		}
	};


	public class SC_PlayerFinishScheme : IReadMessage
	{
		///	1:完成成功
		public int result;
		///	是否有奖励
		public Reward reward;
		///	道具信息
		public ItemInfo[] itemList;

		public SC_PlayerFinishScheme(OutStream buffer)
		{
			result = buffer.ReadInt();
			// Only a flag of exactly 1 reads the eleven reward fields. Any other value leaves
			// reward null and goes straight on to the item count.
			sbyte 	rewardBool = buffer.ReadSByte();
			if (rewardBool == 1)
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
			short 	itemListCount1 = buffer.ReadShort();
			itemList = new ItemInfo[itemListCount1];
			for (short 	itemListCount2 = 0; 
			itemListCount2 < itemListCount1; itemListCount2++)
			{
				itemList[itemListCount2] = new ItemInfo();
				itemList[itemListCount2].itemtype = buffer.ReadInt();
				itemList[itemListCount2].itemid = buffer.ReadInt();
				itemList[itemListCount2].itemcount = buffer.ReadInt();
			}
		}
	};
}
