/*
 * Wraps an Int32 array, and Protocol's comment names this type as the SC_PLAYERMEMORY payload.
 */
using System;

namespace TalsaTo
{
	//记忆列表数据//
	public class MemoryList
	{
		public Int32[] memoryList;
	}
}
