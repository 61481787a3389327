/*
 * Holds id, storyid, scenetype, type and a reward string, the same fields ScheduleInfo has without
 * its slot indexes and state.
 */
using System;

namespace TalsaTo
{
	//主线计划数据//
	public class SchemeInfo
	{		
        public Int32 id;
        public Int32 storyid;
        public Int32 scenetype;
        public Int32 type;
        public string reward;
    }
}
