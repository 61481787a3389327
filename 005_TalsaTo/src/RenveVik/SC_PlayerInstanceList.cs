/*
 * Reads the body dispatched under 383: int result, int allstar, then a short count of
 * PlayerInstanceInfo entries. Each entry is three ints, id, star and unlock.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class SC_PlayerInstanceList : IReadMessage
    {
        public int result;
        public int allstar;
        public PlayerInstanceInfo[] instancelist;

        public SC_PlayerInstanceList(OutStream buffer)
        {
            // read
            this.result = buffer.ReadInt();
            this.allstar = buffer.ReadInt();
            // A zero count yields an empty array. Example: a count of 3 reads nine more ints after
            // allstar.
            short instancelistSize = buffer.ReadShort();
            this.instancelist = new PlayerInstanceInfo[instancelistSize];
            for (short instancelistIdx = 0; instancelistIdx < instancelistSize; instancelistIdx++)
            {
                this.instancelist[instancelistIdx] = new PlayerInstanceInfo();
                this.instancelist[instancelistIdx].id = buffer.ReadInt();
                this.instancelist[instancelistIdx].star = buffer.ReadInt();
                this.instancelist[instancelistIdx].unlock = buffer.ReadInt();
            }
        }
    }
}
