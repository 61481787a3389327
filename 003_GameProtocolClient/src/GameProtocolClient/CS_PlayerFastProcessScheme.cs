/*
 * Sends type and scheme id as two ints under code 354 and decodes a reply of four ints.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerFastProcessScheme : IWriteMessage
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
			return 354;
		}
	};


	public class SC_PlayerFastProcessScheme : IReadMessage
	{
		///	1:开启成功 2：当前方案已经开启 -1 正在快进
		public int result;
		///	方案类型
		public int type;
		///	完成的方案ID
		public int schemeid;
		///	快进需要的时间
		public int secend;

		public SC_PlayerFastProcessScheme(OutStream buffer)
		{
			// The read order is result, type, scheme id, then secend. The field comment lists -1
			// as a result, so result is signed and can be negative.
			result = buffer.ReadInt();
			type = buffer.ReadInt();
			schemeid = buffer.ReadInt();
			secend = buffer.ReadInt();
		}
	};
}
