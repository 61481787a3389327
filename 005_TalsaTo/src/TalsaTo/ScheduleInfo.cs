/*
 * One schedule slot, placed by indexday and indextime, with id, storyid, scenetype and type,
 * signed-byte state and continuetime, and a reward string.
 */
using System;

namespace TalsaTo
{
	//剧情档期数据//
	public class ScheduleInfo
	{
		public Int32 indexday;
		public Int32 indextime;
		public SByte state;
		public Int32 id;
		public Int32 storyid;
		public Int32 scenetype;
		public Int32 type;
		public SByte continuetime;
		public string reward;
	}
}
