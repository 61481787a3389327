/*
 * EventList and BuyItemList each wrap one array of records, and BuyItemInfo has the same two
 * fields as ItemInfo.
 */
using System;

namespace TalsaTo
{
	//事件列表数据//
	public class EventList
	{
		public EventInfo[] eventList;
	}

	//充值物品列表数据//
	public class BuyItemList
	{
		public BuyItemInfo[] butitemList;
	}

	//充值物品数据//
	public class BuyItemInfo
	{
		public Int32 itemid;
		public Int32 itemcount;
	}

	//事件数据//
	public class EventInfo
	{
		public Int32 storyid;
		public Int32 eventlist;
	}
}
