/*
 * Requests the event list with an empty payload under code 319. The reply has no result field and
 * starts directly with a 16-bit count.
 */
using SteamDWDLL;

using GameDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerEventList : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 319;
		}
	};


	public class SC_PlayerEventList : IReadMessage
	{
		///	事件列表
		public EventInfo[] eventList;

		public SC_PlayerEventList(OutStream buffer)
		{
			short 	eventListCount1 = buffer.ReadShort();
			eventList = new EventInfo[eventListCount1];
			for (short 	eventListCount2 = 0; 
			eventListCount2 < eventListCount1; eventListCount2++)
			{
				// Each entry holds two ints, storyid then eventlist, and each is read as a single
				// int.
				eventList[eventListCount2] = new EventInfo();
				eventList[eventListCount2].storyid = buffer.ReadInt();
				eventList[eventListCount2].eventlist = buffer.ReadInt();
			}
		}
	};
}
