/*
 * Decodes an item-change message: an int type, then a 16-bit count of items, each read as three
 * ints for type, id and count. A count of 0 leaves an empty array.
 */
using SteamDWDLL;

using GameDWDLL;


namespace GameProtocolClient
{
	public class SC_PlayerItemChange : IReadMessage
	{
		///	1: 新增道具
		public int type;
		///	道具信息
		public ItemInfo[] itemList;

		public SC_PlayerItemChange(OutStream buffer)
		{
			type = buffer.ReadInt();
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
