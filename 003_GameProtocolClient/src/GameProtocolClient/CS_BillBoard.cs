/*
 * Requests the board entry with an empty payload under code 323 and decodes the reply into seven
 * fields.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_BillBoard : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 323;
		}
	};


	public class SC_BillBoard : IReadMessage
	{
		///	公告id
		public int result;
		///	显示类型，0：永久 1：有日期
		public int type;
		///	图片链接地址
		public string icon;
		///	描述
		public string desc;
		///	点击之后的链接地址
		public string url;
		///	开始时间
		public long start;
		///	结束时间
		public long end;

		public SC_BillBoard(OutStream buffer)
		{
			// Fields are read in wire order: two ints, three strings, then start and end as 64-bit
			// values. Reordering these lines misaligns every later field.
			result = buffer.ReadInt();
			type = buffer.ReadInt();
			icon = buffer.ReadString();
			desc = buffer.ReadString();
			url = buffer.ReadString();
			start = buffer.ReadLong();
			end = buffer.ReadLong();
		}
	};
}
