/*
 * TaskInfoList wraps an array of TaskInfo, each with idx, actionid, an Int32 state and a
 * signed-byte isread value.
 */
using System;

namespace TalsaTo
{
	//任务信息数据//
	public class TaskInfoList
	{
		public TaskInfo[] tasklist;
	}

    //任务信息数据//
    public class TaskInfo
	{
		public Int32 idx;
		public Int32 actionid;
		public Int32 state;
        public SByte isread;
    }
}
