/*
 * Sends a task id as one int under code 328 and reads back a reply whose constructor consumes
 * exactly one int result.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_BillActivityReward : IWriteMessage
	{
		///	任务id
		public int taskid;
		public void write(InStream buffer)
		{
			buffer.WriteInt(taskid);
		}
		public short getProtocol()
		{
			return 328;
		}
	};


	public class SC_BillActivityReward : IReadMessage
	{
		///	1: 成功  -1:任务时间开启
		public int result;

		public SC_BillActivityReward(OutStream buffer)
		{
			result = buffer.ReadInt();
		}
	};
}
