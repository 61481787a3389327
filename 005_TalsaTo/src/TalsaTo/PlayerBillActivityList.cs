/*
 * Per-player activity list in which each PlayerBillActivity repeats the BillActivityTask fields,
 * with id in place of taskid, and adds finishvalue and state. Protocol's comment names
 * PlayerBillActivityList as the SC_BILLACTIVITYLIST payload.
 */
using System;

namespace TalsaTo
{
	//运营活动系统
	public class PlayerBillActivityList
	{
		public PlayerBillActivity[] playeractivitylist;
	}
	//运营活动系统
	public class PlayerBillActivity
	{
		public Int32 id;
		public Int32 group;
		public Int32 type;
		public string value;
		public string finishvalue;
		public Int32 target;
		public string reward;
		public Int32 state;
		public string imageurl;
		public Int64 start;
		public Int64 end;
		public Int32 idx;
		public Int32 titleid;
		public string title;
	}
}
