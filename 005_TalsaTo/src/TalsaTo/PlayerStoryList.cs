/*
 * Nests story data three levels deep: PlayerStoryList holds StoryList entries, and each StoryList
 * has a personid, an Int64 reamintime and an array of StoryInfo records.
 */
using System;

namespace TalsaTo
{
	//story数据//
	public class PlayerStoryList
	{	
		public StoryList[] storyList;
	}	

    public class StoryList
    {
        public Int32 personid;
        public Int64 reamintime;
        public StoryInfo[] affairList;
    }

    //story数据//
    public class StoryInfo
    {
        public Int32 idx;
        public Int32 affairid;
        public Int32 storyid;
        public Int32 finish;
        public Int32[] selectlist;
    }
}
