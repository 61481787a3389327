/*
 * One ranking entry with idx, name and playerid, plus a film name and an Int32 box office figure.
 */
using System;

namespace TalsaTo
{
	//票房排行榜
	public class FilmRankInfo
	{
		public Int32 idx;
		public string name;
		public string filmname;
		public Int32 filmboxoffice;
		public Int32 playerid;
		
    }
}
