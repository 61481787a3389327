/*
 * One entry of the favorite ranking, holding idx, name, favorite and playerid; Protocol's comment
 * for SC_PLAYERFAVORITELIST names a List of this type.
 */
using System;

namespace TalsaTo
{
	//好感度排行榜
	public class FavoriteRankInfo
	{
		public Int32 idx;
		public string name;
		public Int32 favorite;
		public Int32 playerid;
		
    }
}
