/*
 * Reads the body dispatched under 379 as four ints: result, then itemid, itemcount and persionid
 * in the same order CS_PlayerUseExpItem writes them.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class SC_PlayerUseExpItem : IReadMessage
    {
        public int result;
        public int itemid;
        public int itemcount;
        public int persionid;

        public SC_PlayerUseExpItem(OutStream buffer)
        {
            // read
            this.result = buffer.ReadInt();
            this.itemid = buffer.ReadInt();
            this.itemcount = buffer.ReadInt();
            this.persionid = buffer.ReadInt();
        }
    }
}
