/*
 * Plain data holder with public fields and no logic. It overlaps PlayerInfo, but types and names
 * differ, so copying between the two needs explicit conversions.
 */
namespace GameDWDLL
{
		public class PlayerStructMapping {
				public int id;
				public int accountId;
				public int crystal;
				public int mainsceneid;
				public int videoid;
				public int storyid;
				public int ending;
				public int videounlock;
				public int fastunlock;
				public int guideStep;
				public string name;
				/// <summary>
				/// A long here, while PlayerInfo.money is an int, so moving a value above
				/// 2147483647 into PlayerInfo needs a check or it overflows.
				/// </summary>
				public long money;
				/// <summary>
				/// power and powermax are shorts, limited to -32768..32767, while PlayerInfo uses
				/// ints.
				/// </summary>
				public short power;
				public short powermax;
				public long recovertime;
				public int firstcharge;
				/// <summary>
				/// Stored as one string rather than as an array; its inner layout is not defined by
				/// this class.
				/// </summary>
				public string taglist;
				public int healthpoint;
				public int heartpoint;
				public int healthpointmax;
				public int heartpointmax;
				public int talentpoint;
				public int charmpoint;
				public int heartpointlover;
				public int heartpointlovermax;
				public int favoritepoint;
				public int hotpoint;
				public int hotpointmax;
				public int weekindex;
				public int viplevel;
				public int dayindex;
				/// <summary>
				/// signData and the later list-like fields (tasklist, mainstorylist, actionlist,
				/// chargeRewardList) are plain strings, so any structure inside them has to be
				/// parsed elsewhere.
				/// </summary>
				public string signData;
				public int iconId;
				/// <summary>
				/// A short counter, so its range ends at 32767.
				/// </summary>
				public short nameModifyTimes;
			public int languageType;
            public int globalContent;
				public string chargeRewardList;
				public int totalLimitCharge;
				public long lastQuitTime;
				public string invitecode;
				public string tasklist;
				public string mainstorylist;
				public string actionlist;					
				public long createTime;
        		public long buytime;
				/// <summary>
				/// Unlike the string lists above, this is a real int array, matching
				/// PlayerInfo.cdklist.
				/// </summary>
				public int[] cdklist;
				public int linkwx;
				public int linkphone;					
		}
}
