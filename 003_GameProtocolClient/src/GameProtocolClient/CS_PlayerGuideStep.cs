/*
 * Sends a guide step as one int under code 345. The reply is read as an int result and then the
 * step.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerGuideStep : IWriteMessage
	{
		///	引导步骤
		public int step;
		public void write(InStream buffer)
		{
			buffer.WriteInt(step);
		}
		public short getProtocol()
		{
			return 345;
		}
	};


	public class SC_PlayerGuideStep : IReadMessage
	{
		///	1: 更新成功
		public int result;
		///	引导步骤
		public int step;

		public SC_PlayerGuideStep(OutStream buffer)
		{
			result = buffer.ReadInt();
			step = buffer.ReadInt();
		}
	};
}
