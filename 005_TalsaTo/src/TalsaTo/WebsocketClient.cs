/*
 * Defines two flat player records that share most of their fields. PlayerStructMapping, named in
 * Protocol's comment for SC_PLAYERRANKLIST, adds healthpoint, heartpoint, talentpoint, charmpoint,
 * hotpoint, weekindex and dayindex along with their related max and lover fields.
 * PlayerStructGame2Mapping, named in Protocol's comment for SC_PLAYERINFO, drops those fields and
 * adds fastunlockwx. Fields named as lists, such as taglist, tasklist, mainstorylist and
 * actionlist, are single strings in both types.
 */
using System;
using TalsaTo;

namespace TalsaTo
{
    public class PlayerStructMapping
    {
        public Int32 id;
        public Int32 accountId;
        public Int32 crystal;
        public Int32 mainsceneid;
        public Int32 videoid;
        public Int32 storyid;
        public Int32 ending;
        public Int32 videounlock;
        public Int32 fastunlock;
        public Int32 guideStep;
        public string name;
        public Int64 money;
        /// <summary>
        /// power and powermax are Int16, so each holds at most 32767, which is smaller than the
        /// range of the Int32 point fields.
        /// </summary>
        public Int16 power;
        public Int16 powermax;
        /// <summary>
        /// recovertime is Int64, like lastQuitTime, createTime and buytime.
        /// </summary>
        public Int64 recovertime;
        public Int32 firstcharge;
        public string taglist;
        /// <summary>
        /// Most current values here have a matching max field, for example healthpoint with
        /// healthpointmax and heartpoint with heartpointmax.
        /// </summary>
        public Int32 healthpoint;
        public Int32 heartpoint;
        public Int32 healthpointmax;
        public Int32 heartpointmax;
        public Int32 talentpoint;
        public Int32 charmpoint;
        public Int32 heartpointlover;
        public Int32 heartpointlovermax;
        public Int32 favoritepoint;
        public Int32 hotpoint;
        public Int32 hotpointmax;
        public Int32 weekindex;
        public Int32 viplevel;
        public Int32 dayindex;
        public string signData;
        public Int32 iconId;
        /// <summary>
        /// nameModifyTimes is Int16, so the largest count it can hold is 32767.
        /// </summary>
        public Int16 nameModifyTimes;
        public Int32 languageType;
        public Int32 globalContent;
        public string chargeRewardList;
        public Int32 totalLimitCharge;
        public Int64 lastQuitTime;
        public string invitecode;
        public string tasklist;
        public string mainstorylist;
        public string actionlist;
        public Int64 createTime;
        public Int64 buytime;
        /// <summary>
        /// cdklist is the only array field; every other list-like field in this type is a string.
        /// </summary>
        public Int32[] cdklist;
        public Int32 linkwx;
        public Int32 linkphone;

    }

    public class PlayerStructGame2Mapping
    {
        public Int32 id;
        public Int32 accountId;
        public Int32 crystal;
        public Int32 mainsceneid;
        public Int32 videoid;
        public Int32 storyid;
        public Int32 ending;
        public Int32 videounlock;
        public Int32 fastunlock;
        public Int32 fastunlockwx;
        public Int32 guideStep;
        public string name;
        public Int64 money;
        /// <summary>
        /// As in PlayerStructMapping, power and powermax are Int16 and each is capped at 32767.
        /// </summary>
        public Int16 power;
        public Int16 powermax;
        public Int64 recovertime;
        public Int32 firstcharge;
        public string taglist;
        public Int32 favoritepoint;
        public Int32 hotpointmax;
        public Int32 viplevel;
        public string signData;
        public Int32 iconId;
        public Int16 nameModifyTimes;
        public Int32 languageType;
        public Int32 globalContent;
        public string chargeRewardList;
        public Int32 totalLimitCharge;
        public Int64 lastQuitTime;
        public string invitecode;
        public string tasklist;
        public string mainstorylist;
        public string actionlist;
        public Int64 createTime;
        public Int64 buytime;
        public Int32[] cdklist;

        public Int32 linkwx;
        public Int32 linkphone;

    }
}
