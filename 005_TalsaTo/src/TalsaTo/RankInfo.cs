/*
 * Two entry shapes for ranked lists. Both carry idx, name and playerid; one adds filename and
 * filmboxoffice, the other favorite.
 */
using SteamDWDLL;

namespace TalsaTo
{
    public class PlayerRankInfo
    {
        public int idx;
        public string name;
        public string filename;
        public long filmboxoffice;
        public int playerid;
    }
    public class PlayerFavoriteInfo
    {
        public int idx;
        public string name;
        public long favorite;
        public int playerid;
    }
}
