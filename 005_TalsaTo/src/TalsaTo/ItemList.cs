/*
 * ItemList wraps an array of ItemInfo, and each ItemInfo pairs an item id with a count.
 */
using System;

namespace TalsaTo
{
	//物品列表数据//
	public class ItemList
	{
        public ItemInfo[] itemList;
	}

	//物品数据//
	public class ItemInfo
	{
		public Int32 itemid;
		public Int32 itemcount;
	}
}
