/*
 * Requests the phone list with an empty payload under code 296. SC_PlayerPhoneList and
 * SC_PlayerPhoneAdd decode the same nested layout: a signed-byte result, then a 16-bit count of
 * story records. Each record holds two ints and its own short-prefixed array of selection ids.
 */
using SteamDWDLL;

using GameDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerPhoneList : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 296;
		}
	};


	public class SC_PlayerPhoneList : IReadMessage
	{
		///	1: 读取成功
		public sbyte result;
		///	电话列表
		public StoryInfo[] phonelist;

		public SC_PlayerPhoneList(OutStream buffer)
		{
			result = buffer.ReadSByte();
			short 	phonelistCount1 = buffer.ReadShort();
			phonelist = new StoryInfo[phonelistCount1];
			for (short 	phonelistCount2 = 0; 
			phonelistCount2 < phonelistCount1; phonelistCount2++)
			{
				phonelist[phonelistCount2] = new StoryInfo();
				phonelist[phonelistCount2].affairid = buffer.ReadInt();
				phonelist[phonelistCount2].storyid = buffer.ReadInt();
				// The inner count is read again for every record, and only these counts mark where
				// records end. For example, a record with affairid, storyid, count 2 and two ids
				// uses two ints, one short and two more ints before the next record begins.
				short 	selectlistCount1 = buffer.ReadShort();
				phonelist[phonelistCount2].selectlist = new int[selectlistCount1];
				for (short 	selectlistCount2 = 0; 
				selectlistCount2 < selectlistCount1; selectlistCount2++)
				{
					phonelist[phonelistCount2].selectlist[selectlistCount2] = buffer.ReadInt();
				}
			}
		}
	};


	public class SC_PlayerPhoneAdd : IReadMessage
	{
		///	1: 添加成功
		public sbyte result;
		///	电话列表
		public StoryInfo[] phonelist;

		public SC_PlayerPhoneAdd(OutStream buffer)
		{
			result = buffer.ReadSByte();
			short 	phonelistCount1 = buffer.ReadShort();
			phonelist = new StoryInfo[phonelistCount1];
			for (short 	phonelistCount2 = 0; 
			phonelistCount2 < phonelistCount1; phonelistCount2++)
			{
				// This is the same nested read as SC_PlayerPhoneList, so both must change together
				// if the record layout changes.
				phonelist[phonelistCount2] = new StoryInfo();
				phonelist[phonelistCount2].affairid = buffer.ReadInt();
				phonelist[phonelistCount2].storyid = buffer.ReadInt();
				short 	selectlistCount1 = buffer.ReadShort();
				phonelist[phonelistCount2].selectlist = new int[selectlistCount1];
				for (short 	selectlistCount2 = 0; 
				selectlistCount2 < selectlistCount1; selectlistCount2++)
				{
					phonelist[phonelistCount2].selectlist[selectlistCount2] = buffer.ReadInt();
				}
			}
		}
	};
}
