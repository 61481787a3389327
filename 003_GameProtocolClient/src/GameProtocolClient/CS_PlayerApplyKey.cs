/*
 * Sends a key string under code 303 and decodes the reward reply.
 */
using SteamDWDLL;

using GameDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerApplyKey : IWriteMessage
	{
		///	密钥
		public string applykey;
		public void write(InStream buffer)
		{
			buffer.WriteString(applykey);
		}
		public short getProtocol()
		{
			return 303;
		}
	};


	public class SC_PlayerApplyKey : IReadMessage
	{
		///	1: 领取成功
		public sbyte result;
		///	奖励列表
		public ItemInfo[] applykeyList;

		public SC_PlayerApplyKey(OutStream buffer)
		{
			// The result is a single signed byte, not an int, so it must be read with ReadSByte
			// before the 16-bit list count.
			result = buffer.ReadSByte();
			short 	applykeyListCount1 = buffer.ReadShort();
			applykeyList = new ItemInfo[applykeyListCount1];
			for (short 	applykeyListCount2 = 0; 
			applykeyListCount2 < applykeyListCount1; applykeyListCount2++)
			{
				// Each reward entry is three ints, read as type, id, count; a count of 0 leaves
				// the array empty.
				applykeyList[applykeyListCount2] = new ItemInfo();
				applykeyList[applykeyListCount2].itemtype = buffer.ReadInt();
				applykeyList[applykeyListCount2].itemid = buffer.ReadInt();
				applykeyList[applykeyListCount2].itemcount = buffer.ReadInt();
			}
		}
	};
}
