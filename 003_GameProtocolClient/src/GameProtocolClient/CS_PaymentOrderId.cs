/*
 * Sends a goods id under code 321 and decodes the reply as an int result, an order id string, a
 * buy id int and an appPayId string.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PaymentOrderId : IWriteMessage
	{
		///	goods id
		public int id;
		public void write(InStream buffer)
		{
			buffer.WriteInt(id);
		}
		public short getProtocol()
		{
			return 321;
		}
	};


	public class SC_PaymentOrderId : IReadMessage
	{
		///	0：成功 1：失败
		public int result;
		///	商户订单号
		public string orderid;
		///	充值道具id
		public int buyid;
		///	appPayId
		public string appPayId;

		public SC_PaymentOrderId(OutStream buffer)
		{
			// As in SC_LinkMobilePhone, the field comment here gives 0 rather than 1 as success.
			result = buffer.ReadInt();
			orderid = buffer.ReadString();
			buyid = buffer.ReadInt();
			appPayId = buffer.ReadString();
		}
	};
}
