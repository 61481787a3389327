/*
 * ScheduleWeekInfo groups ScheduleInfo slots for one indexweek and carries an Int32 listlimit
 * array, while ListId wraps a bare int array.
 */
using System;

namespace TalsaTo
{
	//剧情档期数据//
	public class ScheduleWeekInfo
	{
		public Int32 indexweek;
		public Int32 mainid;
		public Int32 state;
		public Int32[] listlimit;
		public ScheduleInfo[] ScheduleList;
	}

	// 限制档期角色id
	public class ListId {
	    public int[] list;
	}
}
