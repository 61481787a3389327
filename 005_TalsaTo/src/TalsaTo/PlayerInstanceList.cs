/*
 * PlayerInstanceList wraps PlayerInstanceInfo entries. PlayerInstanceResult reports one finished
 * stage and carries an array of PlayerCharacterResult. Protocol's comments name
 * PlayerInstanceResult as the payload of CS_PLAYERFINISHINSTANCE and CS_PLAYERFINISHSCHEME.
 */
using System;

namespace TalsaTo
{
	//关卡数据//
	public class PlayerInstanceList
	{
		public PlayerInstanceInfo[] instancelist;
	}
    //关卡数据//
    public class PlayerInstanceInfo
	{
        public Int32 id;
        public Int32 star;
        public Int32 unlock;
    }

    //关卡关卡数据//
    public class PlayerInstanceResult
    {
        public Int32 id;
        public Int32 star;
        public Int32 resulttype;
        public Int32 mainvalue;
        public Int32 finishvalue;
        public PlayerCharacterResult[] playerCharacterResult;

    }

    public class PlayerCharacterResult
    {
        public Int32 persionid;
        public Int32 value;
        public Int32 strike;
    }

}
