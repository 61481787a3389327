/*
 * Requests sign-in info with an empty payload under code 299. The reply is read as a signed-byte
 * result, then type and day as ints.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerSignInfo : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 299;
		}
	};


	public class SC_PlayerSignInfo : IReadMessage
	{
		///	1: 读取签到信息成功
		public sbyte result;
		///	签到类型
		public int type;
		///	当月第几天
		public int day;

		public SC_PlayerSignInfo(OutStream buffer)
		{
			result = buffer.ReadSByte();
			type = buffer.ReadInt();
			day = buffer.ReadInt();
		}
	};
}
