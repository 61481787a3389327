/*
 * Holds an item id and count together with gold, breakid and breakcount values.
 */
using System;

namespace TalsaTo
{
	//物品数据
	public class RewardItem
	{
		public Int32 itemid;
		public Int32 itemcount;
        public Int32 gold;
        public Int32 breakid;
        public Int32 breakcount;

    }
}
