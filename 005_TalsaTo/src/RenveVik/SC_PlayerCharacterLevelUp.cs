/*
 * Reads the body dispatched under 375 as four ints in order: result, persionid, exp and level. The
 * CS_PlayerCharacterLevelUp request sends only persionid.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class SC_PlayerCharacterLevelUp : IReadMessage
    {
        public int result;
        public int persionid;
        public int exp;
        public int level;

        public SC_PlayerCharacterLevelUp(OutStream buffer)
        {
            // read
            this.result = buffer.ReadInt();
            this.persionid = buffer.ReadInt();
            this.exp = buffer.ReadInt();
            this.level = buffer.ReadInt();
        }
    }
}
