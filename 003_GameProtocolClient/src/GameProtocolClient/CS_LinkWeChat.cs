/*
 * Sends a link request under code 332 as an int type followed by three strings, and decodes a
 * reply holding an int result and a uid string.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_LinkWeChat : IWriteMessage
	{
		///	关联账户类型
		public int type;
		///	用户微信uid
		public string wechatuid;
		///	用户头像地址
		public string iconurl;
		///	用户微信昵称
		public string nickname;
		public void write(InStream buffer)
		{
			// The write order is type, uid, icon address, nickname; changing it changes the wire
			// layout.
			buffer.WriteInt(type);
			buffer.WriteString(wechatuid);
			buffer.WriteString(iconurl);
			buffer.WriteString(nickname);
		}
		public short getProtocol()
		{
			return 332;
		}
	};


	public class SC_LinkWeChat : IReadMessage
	{
		///	1：成功  2:该账户已存在  3：该账户已关联
		public int result;
		///	账户id
		public string wechatuid;

		public SC_LinkWeChat(OutStream buffer)
		{
			result = buffer.ReadInt();
			wechatuid = buffer.ReadString();
		}
	};
}
