/*
 * Pairs an empty request for the bill-activity list with the reader for its reply.
 * CS_BillActivityList writes no payload and carries only code 326 from getProtocol.
 * SC_BillActivityList fills every field in its constructor by reading straight from the stream in
 * wire order.
 */
using SteamDWDLL;

using GameDWDLL;


namespace GameProtocolClient
{
	public class CS_BillActivityList : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 326;
		}
	};


	public class SC_BillActivityList : IReadMessage
	{
		///	1: 获取成功
		public int result;
		///	购买信息
		public PlayerBillActivity[] playeractivitylist;

		public SC_BillActivityList(OutStream buffer)
		{
			result = buffer.ReadInt();
			// A signed 16-bit count comes before the records, so at most 32767 fit. A count of 0
			// gives an empty array rather than null, and a negative count makes the array
			// allocation throw OverflowException.
			short 	playeractivitylistCount1 = buffer.ReadShort();
			playeractivitylist = new PlayerBillActivity[playeractivitylistCount1];
			for (short 	playeractivitylistCount2 = 0; 
			playeractivitylistCount2 < playeractivitylistCount1; playeractivitylistCount2++)
			{
				// Each record's thirteen fields are read in this fixed sequence of int, string and
				// long values; moving or dropping one line shifts every later read in the stream.
				playeractivitylist[playeractivitylistCount2] = new PlayerBillActivity();
				playeractivitylist[playeractivitylistCount2].id = buffer.ReadInt();
				playeractivitylist[playeractivitylistCount2].group = buffer.ReadInt();
				playeractivitylist[playeractivitylistCount2].type = buffer.ReadInt();
				playeractivitylist[playeractivitylistCount2].value = buffer.ReadString();
				playeractivitylist[playeractivitylistCount2].finishvalue = buffer.ReadString();
				playeractivitylist[playeractivitylistCount2].target = buffer.ReadInt();
				playeractivitylist[playeractivitylistCount2].reward = buffer.ReadString();
				playeractivitylist[playeractivitylistCount2].state = buffer.ReadInt();
				playeractivitylist[playeractivitylistCount2].imageurl = buffer.ReadString();
				playeractivitylist[playeractivitylistCount2].start = buffer.ReadLong();
				playeractivitylist[playeractivitylistCount2].end = buffer.ReadLong();
				playeractivitylist[playeractivitylistCount2].idx = buffer.ReadInt();
				playeractivitylist[playeractivitylistCount2].titleid = buffer.ReadInt();
			}
		}
	};
}
