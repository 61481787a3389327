/*
 * Requests the main scheme list with an empty payload under code 347. SC_PlayerMainSchemeList
 * reads a result, a short-prefixed array of unlocked ids, then mainid and state.
 * SC_PlayerSchemeAdd reads the same three scalar fields with no list.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerMainSchemeList : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 347;
		}
	};


	public class SC_PlayerMainSchemeList : IReadMessage
	{
		///	1:读取成功
		public int result;
		///	主剧可选方案ID
		public int[] unlocklist;
		///	正在处理的主剧方案ID
		public int mainid;
		///	正在处理的主剧方案状态
		public int state;

		public SC_PlayerMainSchemeList(OutStream buffer)
		{
			result = buffer.ReadInt();
			short 	unlocklistCount1 = buffer.ReadShort();
			unlocklist = new int[unlocklistCount1];
			for (short 	unlocklistCount2 = 0; 
			unlocklistCount2 < unlocklistCount1; unlocklistCount2++)
			{
				unlocklist[unlocklistCount2] = buffer.ReadInt();
			}
			// These two ints follow the last array element, so they are read correctly only if the
			// array count matches what was sent.
			mainid = buffer.ReadInt();
			state = buffer.ReadInt();
		}
	};


	public class SC_PlayerSchemeAdd : IReadMessage
	{
		///	1: 添加成功
		public int result;
		///	主剧方案ID
		public int mainid;
		///	正在处理的主剧方案状态
		public int state;

		public SC_PlayerSchemeAdd(OutStream buffer)
		{
			result = buffer.ReadInt();
			mainid = buffer.ReadInt();
			state = buffer.ReadInt();
		}
	};
}
