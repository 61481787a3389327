/*
 * Requests the item list with an empty payload under code 305 and decodes a signed-byte result
 * followed by a short-prefixed list of items.
 */
using SteamDWDLL;

using GameDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerItemList : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 305;
		}
	};


	public class SC_PlayerItemList : IReadMessage
	{
		///	1: 读取成功
		public sbyte result;
		///	道具信息
		public ItemInfo[] itemList;

		public SC_PlayerItemList(OutStream buffer)
		{
			result = buffer.ReadSByte();
			short 	itemListCount1 = buffer.ReadShort();
			itemList = new ItemInfo[itemListCount1];
			for (short 	itemListCount2 = 0; 
			itemListCount2 < itemListCount1; itemListCount2++)
			{
				// Each item is read as three ints: type, id and count. A list count of 0 yields an
				// empty array.
				itemList[itemListCount2] = new ItemInfo();
				itemList[itemListCount2].itemtype = buffer.ReadInt();
				itemList[itemListCount2].itemid = buffer.ReadInt();
				itemList[itemListCount2].itemcount = buffer.ReadInt();
			}
		}
	};
}
