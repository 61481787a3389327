/*
 * Sends a clothes id as one int under code 338. The reply is a single signed-byte result rather
 * than an int.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_UnlockClothes : IWriteMessage
	{
		///	服装表Id
		public int clothid;
		public void write(InStream buffer)
		{
			buffer.WriteInt(clothid);
		}
		public short getProtocol()
		{
			return 338;
		}
	};


	public class SC_UnlockClothes : IReadMessage
	{
		///	1: 购买成功
		public sbyte result;

		public SC_UnlockClothes(OutStream buffer)
		{
			result = buffer.ReadSByte();
		}
	};
}
