/*
 * Sends item id, count and unlock id as ints, plus a bool flag, under code 307. It reads back an
 * int result, the item id and the count.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerUseItem : IWriteMessage
	{
		///	道具id
		public int itemid;
		///	使用个数
		public int itemcount;
		///	解锁类型
		public int unlockid;
		///	是否全部使用
		public bool all;
		public void write(InStream buffer)
		{
			buffer.WriteInt(itemid);
			buffer.WriteInt(itemcount);
			buffer.WriteInt(unlockid);
			// The bool is written last, after the three ints, in whatever encoding WriteBool uses.
			buffer.WriteBool(all);
		}
		public short getProtocol()
		{
			return 307;
		}
	};


	public class SC_PlayerUseItem : IReadMessage
	{
		///	1: 使用成功
		public int result;
		///	道具id
		public int itemid;
		///	使用个数
		public int itemcount;

		public SC_PlayerUseItem(OutStream buffer)
		{
			result = buffer.ReadInt();
			itemid = buffer.ReadInt();
			itemcount = buffer.ReadInt();
		}
	};
}
