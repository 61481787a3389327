/*
 * Sends code 325 with an empty body that carries no fields.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_BillBoardClick : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 325;
		}
	};
}
