/*
 * Holds a player's values as public fields with no behaviour. The int and long fields default to
 * zero, and cdklist stays null until an array is assigned.
 */
using SteamDWDLL;

namespace TalsaTo
{
    public class PlayerInfo
    {
        public int accountid;
		public int playerid;
        public string name;
        public int ending;
        public int videounlock;
        public int fastunlock;
        public int fastunlockwx;
        public int guideStep;
        public int crystal;
        public int mainsceneid;
        public int videoid;
        public int firstcharge;
        public int mainid;
        public int money;
        public int favor;
        public int power;
        public int powermax;
        public long recover;
        public int[] cdklist;
        public int linkwx;
        public int linkphone;
    }
}
