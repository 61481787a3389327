/*
 * Data shapes filled by SC_PlayerCharacterList and SC_PlayerCharacterAdd; PlayerCharacterList
 * wraps an array of them.
 */
using SteamDWDLL;

namespace TalsaTo
{
    public class PlayerCharacterList
    {
        public PlayerCharacterInfo[] characterInfolist;
    }
    public class PlayerCharacterInfo
    {
        public int persionid;
        public int exp;
        public int level;
        public int unlock;
        public string skin;
        public string idle;
        /// <summary>
        /// Each equip slot stays null unless the reader saw a presence flag of 1 for it.
        /// </summary>
        public PlayerEquipInfo equip1;
        public PlayerEquipInfo equip2;
        public PlayerEquipInfo equip3;
    }
    public class PlayerEquipInfo
    {
        public int equipid;
        public int equiplevel;
        public int equipexp;
    }
}
