/*
 * Asks for the memory data under code 290 with a one-byte type. Each reply holds a signed-byte
 * result and three short-prefixed int arrays. SC_PlayerMemory and SC_AddMemory read the same kinds
 * of lists in different orders: the first reads the memory, texture and buy lists, the second
 * reads the memory, buy and texture lists.
 */
using SteamDWDLL;


namespace GameProtocolClient
{
	public class CS_PlayerMemory : IWriteMessage
	{
		///	1:读取脑图表
		public sbyte type;
		public void write(InStream buffer)
		{
			buffer.WriteSByte(type);
		}
		public short getProtocol()
		{
			return 290;
		}
	};


	public class SC_PlayerMemory : IReadMessage
	{
		///	1: 服务器返回脑图列表
		public sbyte result;
		///	解锁脑图列表
		public int[] memorylist;
		///	解锁材质列表
		public int[] texturelist;
		///	解锁可购买Id列表
		public int[] buymemorylist;

		public SC_PlayerMemory(OutStream buffer)
		{
			result = buffer.ReadSByte();
			// Each array comes after its own signed 16-bit count and is read fully before the next
			// count. A count of 0 gives an empty array, and a negative count throws
			// OverflowException.
			short 	memorylistCount1 = buffer.ReadShort();
			memorylist = new int[memorylistCount1];
			for (short 	memorylistCount2 = 0; 
			memorylistCount2 < memorylistCount1; memorylistCount2++)
			{
				memorylist[memorylistCount2] = buffer.ReadInt();
			}
			short 	texturelistCount1 = buffer.ReadShort();
			texturelist = new int[texturelistCount1];
			for (short 	texturelistCount2 = 0; 
			texturelistCount2 < texturelistCount1; texturelistCount2++)
			{
				texturelist[texturelistCount2] = buffer.ReadInt();
			}
			short 	buymemorylistCount1 = buffer.ReadShort();
			buymemorylist = new int[buymemorylistCount1];
			for (short 	buymemorylistCount2 = 0; 
			buymemorylistCount2 < buymemorylistCount1; buymemorylistCount2++)
			{
				buymemorylist[buymemorylistCount2] = buffer.ReadInt();
			}
		}
	};


	public class SC_AddMemory : IReadMessage
	{
		///	1: 添加成功
		public sbyte result;
		///	脑图列表
		public int[] memorylist;
		///	脑图列表
		public int[] buymemorylist;
		///	材质列表
		public int[] texturelist;

		public SC_AddMemory(OutStream buffer)
		{
			result = buffer.ReadSByte();
			short 	memorylistCount1 = buffer.ReadShort();
			memorylist = new int[memorylistCount1];
			for (short 	memorylistCount2 = 0; 
			memorylistCount2 < memorylistCount1; memorylistCount2++)
			{
				memorylist[memorylistCount2] = buffer.ReadInt();
			}
			// Here the buy list comes second and the texture list last, the reverse of
			// SC_PlayerMemory. If reading code is copied between the two classes without swapping
			// these blocks, values land in the wrong arrays.
			short 	buymemorylistCount1 = buffer.ReadShort();
			buymemorylist = new int[buymemorylistCount1];
			for (short 	buymemorylistCount2 = 0; 
			buymemorylistCount2 < buymemorylistCount1; buymemorylistCount2++)
			{
				buymemorylist[buymemorylistCount2] = buffer.ReadInt();
			}
			short 	texturelistCount1 = buffer.ReadShort();
			texturelist = new int[texturelistCount1];
			for (short 	texturelistCount2 = 0; 
			texturelistCount2 < texturelistCount1; texturelistCount2++)
			{
				texturelist[texturelistCount2] = buffer.ReadInt();
			}
		}
	};
}
