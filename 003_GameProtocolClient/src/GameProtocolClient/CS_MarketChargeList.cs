/*
 * Requests the market charge data with an empty payload under code 316. The reply holds two
 * length-prefixed arrays that are read back to back.
 */
using SteamDWDLL;

using GameDWDLL;


namespace GameProtocolClient
{
	public class CS_MarketChargeList : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 316;
		}
	};


	public class SC_MarketChargeList : IReadMessage
	{
		///	充值列表
		public int[] chargeList;
		///	限时道具列表
		public BuyItemInfo[] buyitemList;

		public SC_MarketChargeList(OutStream buffer)
		{
			// Each array has its own signed 16-bit count. The int list is read in full before the
			// item count, so the second count sits right after the last charge value.
			short 	chargeListCount1 = buffer.ReadShort();
			chargeList = new int[chargeListCount1];
			for (short 	chargeListCount2 = 0; 
			chargeListCount2 < chargeListCount1; chargeListCount2++)
			{
				chargeList[chargeListCount2] = buffer.ReadInt();
			}
			short 	buyitemListCount1 = buffer.ReadShort();
			buyitemList = new BuyItemInfo[buyitemListCount1];
			for (short 	buyitemListCount2 = 0; 
			buyitemListCount2 < buyitemListCount1; buyitemListCount2++)
			{
				// Each entry is a new BuyItemInfo filled from two ints, id then count.
				buyitemList[buyitemListCount2] = new BuyItemInfo();
				buyitemList[buyitemListCount2].itemid = buffer.ReadInt();
				buyitemList[buyitemListCount2].itemcount = buffer.ReadInt();
			}
		}
	};
}
