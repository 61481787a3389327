/*
 * Decodes a payment-done message in a fixed order: the gold and money ints, the order id string, a
 * 64-bit total, then the buy id int.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class SC_NotifyPaymentDone : IReadMessage
	{
		///	游戏币数，充值到平台上的金额（人民币元）长度
		public int gold;
		///	平台给用户的虚拟币数，充值到游戏上的金额，此处单位与‘游戏支付资讯２’中记录的单位一致。长度
		public int money;
		///	支付完成的OrderId，使用urlEncode方式转码后的字符串，不得超过64个字符；
		public string orderId;
		///	本次成功支付的总额，等于本次创建订单时fee_amount传入的值。如没传入，则该字段返回充值的Q点数。
		public long total;
		///	购买id
		public int buyId;

		public SC_NotifyPaymentDone(OutStream buffer)
		{
			gold = buffer.ReadInt();
			money = buffer.ReadInt();
			orderId = buffer.ReadString();
			// total is read with ReadLong, a wider type than the ints around it.
			total = buffer.ReadLong();
			buyId = buffer.ReadInt();
		}
	};
}
