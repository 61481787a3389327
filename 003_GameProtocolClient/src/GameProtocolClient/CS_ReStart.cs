/*
 * Sends a player id as one int under code 330. The reply holds only an int result, which is read
 * in its constructor.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_ReStart : IWriteMessage
	{
		public int playerid;
		public void write(InStream buffer)
		{
			buffer.WriteInt(playerid);
		}
		public short getProtocol()
		{
			return 330;
		}
	};


	public class SC_ReStart : IReadMessage
	{
		///	1:成功  2：角色名已使用 3：资源不足
		public int result;

		public SC_ReStart(OutStream buffer)
		{
			result = buffer.ReadInt();
		}
	};
}
