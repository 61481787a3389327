/*
 * Requests the clothes list with an empty payload under code 340. SC_PlayerClothesList and
 * SC_AddClothes decode the same layout: a signed-byte result followed by a short-prefixed list of
 * int ids.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerClothesList : IWriteMessage
	{
		public void write(InStream buffer)
		{
		}
		public short getProtocol()
		{
			return 340;
		}
	};


	public class SC_PlayerClothesList : IReadMessage
	{
		///	1: 读取成功
		public sbyte result;
		///	服装Id列表
		public int[] clothesList;

		public SC_PlayerClothesList(OutStream buffer)
		{
			result = buffer.ReadSByte();
			// A count of 0 gives an empty array, and a negative count makes the allocation throw
			// OverflowException.
			short 	clothesListCount1 = buffer.ReadShort();
			clothesList = new int[clothesListCount1];
			for (short 	clothesListCount2 = 0; 
			clothesListCount2 < clothesListCount1; clothesListCount2++)
			{
				clothesList[clothesListCount2] = buffer.ReadInt();
			}
		}
	};


	public class SC_AddClothes : IReadMessage
	{
		///	1: 添加成功
		public sbyte result;
		///	服装Id列表
		public int[] clothesList;

		public SC_AddClothes(OutStream buffer)
		{
			// This repeats the layout of SC_PlayerClothesList, but as separate code, so a change
			// to one reader's wire format does not carry over to the other.
			result = buffer.ReadSByte();
			short 	clothesListCount1 = buffer.ReadShort();
			clothesList = new int[clothesListCount1];
			for (short 	clothesListCount2 = 0; 
			clothesListCount2 < clothesListCount1; clothesListCount2++)
			{
				clothesList[clothesListCount2] = buffer.ReadInt();
			}
		}
	};
}
