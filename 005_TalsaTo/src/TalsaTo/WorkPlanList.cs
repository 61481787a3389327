/*
 * WorkPlanList wraps WorkPlanInfo entries, each with idx, taskid and state plus four Int32 values:
 * needtime, finishtime, punishtime and punishid.
 */
using System;

namespace TalsaTo
{
	//派遣信息数据//
	public class WorkPlanList
	{
		public WorkPlanInfo[] workplanlist;
	}

	//派遣数据//
	public class WorkPlanInfo
	{
		public Int32 idx;
		public Int32 taskid;
		public Int32 state;
		public Int32 needtime;
		public Int32 finishtime;
		public Int32 punishtime;
		public Int32 punishid;

    }
}
