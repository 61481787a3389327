/*
 * Sends code 343 with an empty payload. The reply is a single signed-byte result, not an int.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerMainVideoUnlocked : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 343;
		}
	};


	public class SC_PlayerMainVideoUnlocked : IReadMessage
	{
		///	1: 读取成功
		public sbyte result;

		public SC_PlayerMainVideoUnlocked(OutStream buffer)
		{
			result = buffer.ReadSByte();
		}
	};
}
