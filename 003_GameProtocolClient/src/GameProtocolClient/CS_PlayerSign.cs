/*
 * Sends code 301 with an empty payload. The reply is a single signed-byte result read with
 * ReadSByte.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerSign : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 301;
		}
	};


	public class SC_PlayerSign : IReadMessage
	{
		///	1: 签到成功
		public sbyte result;

		public SC_PlayerSign(OutStream buffer)
		{
			result = buffer.ReadSByte();
		}
	};
}
