/*
 * Field bag for a reward; itemlist is one string, not an array.
 */
using SteamDWDLL;

namespace TalsaTo
{
    public class Reward
    {
        public int crystal;
        public int money;
        public int favor;    
        public string itemlist;
    }
}
