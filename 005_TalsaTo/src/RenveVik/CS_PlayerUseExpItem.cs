/*
 * Request under protocol 378 that writes itemid, itemcount and persionid as three ints in that
 * order. SC_PlayerUseExpItem, dispatched under 379, reads the same three after a result int.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class CS_PlayerUseExpItem : IWriteMessage
    {
        public int itemid;
        public int itemcount;
        public int persionid;

        public void write(InStream buffer)
        {
            buffer.WriteInt(this.itemid);
            buffer.WriteInt(this.itemcount);
            buffer.WriteInt(this.persionid);
        }

        public short getProtocol()
        {
            return 378;
        }
    }
}
