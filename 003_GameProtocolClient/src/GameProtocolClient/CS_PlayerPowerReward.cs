/*
 * Sends code 358 with an empty payload. SC_PlayerPowerReward reads an int result and the power
 * gained, while SC_PlayerNotifyPowerReward reads only an int result.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerPowerReward : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 358;
		}
	};


	public class SC_PlayerPowerReward : IReadMessage
	{
		///	1:成功 2：体力未满
		public int result;
		///	增加体力
		public int power;

		public SC_PlayerPowerReward(OutStream buffer)
		{
			result = buffer.ReadInt();
			power = buffer.ReadInt();
		}
	};


	public class SC_PlayerNotifyPowerReward : IReadMessage
	{
		///	1:有体力可领取 
		public int result;

		public SC_PlayerNotifyPowerReward(OutStream buffer)
		{
			result = buffer.ReadInt();
		}
	};
}
