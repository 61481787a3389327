/*
 * Sends a scene id as one int under code 310. The reply returns an int result and then the scene
 * id.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerChangeSceneId : IWriteMessage
	{
		///	场景id
		public int sceneid;
		public void write(InStream buffer)
		{
			buffer.WriteInt(sceneid);
		}
		public short getProtocol()
		{
			return 310;
		}
	};


	public class SC_PlayerChangeSceneId : IReadMessage
	{
		///	1: 更换成功
		public int result;
		///	场景id
		public int sceneid;

		public SC_PlayerChangeSceneId(OutStream buffer)
		{
			result = buffer.ReadInt();
			sceneid = buffer.ReadInt();
		}
	};
}
