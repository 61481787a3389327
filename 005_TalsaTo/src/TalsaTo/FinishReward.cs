/*
 * Bundles a Reward, an array of ItemInfo and an Int32 array of memory entries into one record.
 */
using System;

namespace TalsaTo
{
	//剧情完成奖励数据//
	public class FinishReward
	{
		public Reward reward;
        public ItemInfo[] itemList;
		public Int32[] memoryList;
    }
}
