/*
 * Sends an item id and count as two ints under code 314. The reply is read as three ints in this
 * order: result, id and remaining count.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_MarketItem : IWriteMessage
	{
		///	道具id
		public int id;
		///	使用个数
		public int count;
		public void write(InStream buffer)
		{
			buffer.WriteInt(id);
			buffer.WriteInt(count);
		}
		public short getProtocol()
		{
			return 314;
		}
	};


	public class SC_MarketItem : IReadMessage
	{
		///	1: 使用成功
		public int result;
		///	道具id
		public int id;
		///	剩余个数
		public int count;

		public SC_MarketItem(OutStream buffer)
		{
			result = buffer.ReadInt();
			id = buffer.ReadInt();
			count = buffer.ReadInt();
		}
	};
}
