/*
 * Sends a string id followed by item id and count ints under code 336. The reply is read as three
 * ints: result, item id and count.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_WXVideoChat : IWriteMessage
	{
		///	微信id
		public string wechatid;
		///	道具表id
		public int itemid;
		///	数量
		public int count;
		public void write(InStream buffer)
		{
			buffer.WriteString(wechatid);
			buffer.WriteInt(itemid);
			buffer.WriteInt(count);
		}
		public short getProtocol()
		{
			return 336;
		}
	};


	public class SC_WXVideoChat : IReadMessage
	{
		///	1：成功 2：道具不足 3: 未达到视频通话等级要求 4：没有对应剧情
		public int result;
		///	道具表ID
		public int itemid;
		///	数量
		public int count;

		public SC_WXVideoChat(OutStream buffer)
		{
			// Per the field comment, result values 2 to 4 report different failures.
			result = buffer.ReadInt();
			itemid = buffer.ReadInt();
			count = buffer.ReadInt();
		}
	};
}
