/*
 * Plain data for activity tasks: BillActivityTaskList wraps an array of BillActivityTask, and
 * BillActivityTask2 has the same fields except idx, titleid and title.
 */
using System;

namespace TalsaTo
{
	//运营活动系统任务
	public class BillActivityTaskList
	{
		public BillActivityTask[] tasklist;
	}

	//运营活动系统任务
	public class BillActivityTask
	{
		public Int32 taskid;
		public Int32 group;
		public Int32 type;
		public string value;
		public Int32 target;
		public Int64 start;
		public string imageurl;
		public Int64 end;
		public string reward;
		public Int32 idx;
		public Int32 titleid;
		public string title;
	}

	//运营活动系统任务
	public class BillActivityTask2
	{
		/// <summary>
		/// Protocol's comments name this type for both the request and the reply of the activity
		/// reward messages.
		/// </summary>
		public Int32 taskid;
		public Int32 group;
		public Int32 type;
		public string value;
		public Int32 target;
		public Int64 start;
		public string imageurl;
		public Int64 end;
		public string reward;
	}
}
