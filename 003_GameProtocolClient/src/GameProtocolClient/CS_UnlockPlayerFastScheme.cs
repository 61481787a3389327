/*
 * Sends code 356 with an empty payload and reads a reply of one int result.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_UnlockPlayerFastScheme : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 356;
		}
	};


	public class SC_UnlockPlayerFastScheme : IReadMessage
	{
		///	1:解锁成功 
		public int result;

		public SC_UnlockPlayerFastScheme(OutStream buffer)
		{
			result = buffer.ReadInt();
		}
	};
}
