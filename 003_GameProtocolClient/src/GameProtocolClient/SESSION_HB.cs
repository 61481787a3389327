/*
 * Handles both directions of a heartbeat under code 235. The constructor reads one 64-bit
 * timestamp, and write sends that same field.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class SESSION_HB : IWriteMessage, IReadMessage
	{
		/**
		* 时间戳，解决网络乱序的问题(毫秒)
		*/
		public   long          timestamp;
		public SESSION_HB(OutStream buffer)
		{
			timestamp = buffer.ReadLong();
		}
		public void write(InStream buffer)
		{
			buffer.WriteLong(timestamp);
		}
		public short getProtocol()
		{
			return 235;
		}
	}
}
