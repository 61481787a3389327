/*
 * Requests the chat list with an empty payload under code 293. SC_PlayerWechatList and
 * SC_PlayerWechatAdd read an identical nested layout: a signed-byte result and a 16-bit record
 * count. Each StoryInfo record then holds affairid and storyid ints followed by its own
 * short-prefixed selection array.
 */
using SteamDWDLL;

using GameDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerWechatList : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 293;
		}
	};


	public class SC_PlayerWechatList : IReadMessage
	{
		///	1: 读取成功
		public sbyte result;
		///	微信列表
		public StoryInfo[] wechatlist;

		public SC_PlayerWechatList(OutStream buffer)
		{
			result = buffer.ReadSByte();
			short 	wechatlistCount1 = buffer.ReadShort();
			wechatlist = new StoryInfo[wechatlistCount1];
			for (short 	wechatlistCount2 = 0; 
			wechatlistCount2 < wechatlistCount1; wechatlistCount2++)
			{
				wechatlist[wechatlistCount2] = new StoryInfo();
				wechatlist[wechatlistCount2].affairid = buffer.ReadInt();
				wechatlist[wechatlistCount2].storyid = buffer.ReadInt();
				// Record boundaries depend entirely on this per-record count. For example, a count
				// of 3 means three more ints are read before the next record's affairid, and a
				// count of 0 leaves an empty selectlist.
				short 	selectlistCount1 = buffer.ReadShort();
				wechatlist[wechatlistCount2].selectlist = new int[selectlistCount1];
				for (short 	selectlistCount2 = 0; 
				selectlistCount2 < selectlistCount1; selectlistCount2++)
				{
					wechatlist[wechatlistCount2].selectlist[selectlistCount2] = buffer.ReadInt();
				}
			}
		}
	};


	public class SC_PlayerWechatAdd : IReadMessage
	{
		///	1: 添加成功
		public sbyte result;
		///	微信列表
		public StoryInfo[] wechatlist;

		public SC_PlayerWechatAdd(OutStream buffer)
		{
			result = buffer.ReadSByte();
			short 	wechatlistCount1 = buffer.ReadShort();
			wechatlist = new StoryInfo[wechatlistCount1];
			for (short 	wechatlistCount2 = 0; 
			wechatlistCount2 < wechatlistCount1; wechatlistCount2++)
			{
				// This mirrors SC_PlayerWechatList line for line, so a layout change in one must
				// be copied into the other.
				wechatlist[wechatlistCount2] = new StoryInfo();
				wechatlist[wechatlistCount2].affairid = buffer.ReadInt();
				wechatlist[wechatlistCount2].storyid = buffer.ReadInt();
				short 	selectlistCount1 = buffer.ReadShort();
				wechatlist[wechatlistCount2].selectlist = new int[selectlistCount1];
				for (short 	selectlistCount2 = 0; 
				selectlistCount2 < selectlistCount1; selectlistCount2++)
				{
					wechatlist[wechatlistCount2].selectlist[selectlistCount2] = buffer.ReadInt();
				}
			}
		}
	};
}
