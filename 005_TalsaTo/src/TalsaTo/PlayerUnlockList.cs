/*
 * PlayerUnlockList holds UnlockList entries, each pairing a playerid with an array of UnlockInfo,
 * and each UnlockInfo holds an index and a storyid.
 */
using System;

namespace TalsaTo
{
	//剧情解锁数据//
	public class PlayerUnlockList
	{
		public UnlockList[] playerunlocklist;
	}

    public class UnlockList
    {
        public Int32 playerid;
        public UnlockInfo[] unlocklist;
    }

    //剧情解锁数据//
    public class UnlockInfo
    {
        public Int32 index;
        public Int32 storyid;
    }
}
