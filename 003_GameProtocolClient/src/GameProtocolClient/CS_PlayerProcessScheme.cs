/*
 * Sends type and scheme id as two ints under code 350 and reads back three ints: result, storyid
 * and scenetype.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerProcessScheme : IWriteMessage
	{
		///	1:主剧 2：直接对象
		public int type;
		///	方案ID
		public int schemeid;
		public void write(InStream buffer)
		{
			buffer.WriteInt(type);
			buffer.WriteInt(schemeid);
		}
		public short getProtocol()
		{
			return 350;
		}
	};


	public class SC_PlayerProcessScheme : IReadMessage
	{
		///	1:开启成功 2：当前方案已经开启
		public int result;
		///	对应剧情ID（方案开启之后可选择的剧情ID）
		public int storyid;
		///	剧情表类型 1：主剧 2：直接对象
		public int scenetype;

		public SC_PlayerProcessScheme(OutStream buffer)
		{
			// Per the field comments, scenetype uses the same 1 and 2 values as the request's
			// type.
			result = buffer.ReadInt();
			storyid = buffer.ReadInt();
			scenetype = buffer.ReadInt();
		}
	};
}
