/*
 * Sends two int ids under code 312, memory id then texture id. The reply is a single int result
 * read in its constructor.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_MomoryUnLocked : IWriteMessage
	{
		///	脑图Id
		public int momoryid;
		///	书贴Id
		public int textureid;
		public void write(InStream buffer)
		{
			buffer.WriteInt(momoryid);
			buffer.WriteInt(textureid);
		}
		public short getProtocol()
		{
			return 312;
		}
	};


	public class SC_MomoryUnLocked : IReadMessage
	{
		///	1: 解锁成功
		public int result;

		public SC_MomoryUnLocked(OutStream buffer)
		{
			result = buffer.ReadInt();
		}
	};
}
