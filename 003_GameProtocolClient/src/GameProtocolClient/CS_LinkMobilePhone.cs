/*
 * Sends three strings under code 334, phone id, password and code, and reads back an int result
 * plus the phone id.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_LinkMobilePhone : IWriteMessage
	{
		///	账户id
		public string phoneid;
		///	手机密钥
		public string password;
		///	手机验证码
		public string authcode;
		public void write(InStream buffer)
		{
			// The three strings go out in this order, and the receiver must read them in the same
			// order.
			buffer.WriteString(phoneid);
			buffer.WriteString(password);
			buffer.WriteString(authcode);
		}
		public short getProtocol()
		{
			return 334;
		}
	};


	public class SC_LinkMobilePhone : IReadMessage
	{
		///	0：成功  1:该账户已存在  2：该账户已注册  3：	验证码错误  4：密码错误
		public int result;
		///	账户id
		public string phoneid;

		public SC_LinkMobilePhone(OutStream buffer)
		{
			result = buffer.ReadInt();
			phoneid = buffer.ReadString();
		}
	};
}
