/*
 * Serializes protocol 385 as a short count, that many characterids ints, then instanceid.
 * SC_PlayerFinishInstance is dispatched under 386.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class CS_PlayerFinishInstance : IWriteMessage
    {
        public int[] characterids;
        public int instanceid;

        public void write(InStream buffer)
        {
            // A null array is written as count 0 with no elements. Example: characterids {7, 9}
            // with instanceid 3 writes short 2, int 7, int 9, int 3.
            int characteridsLength = this.characterids != null ? this.characterids.Length : 0;
            buffer.WriteShort((short) characteridsLength);
            for (short characteridsIdx = 0; characteridsIdx < characteridsLength; characteridsIdx++)
                buffer.WriteInt(this.characterids[characteridsIdx]);
            buffer.WriteInt(this.instanceid);
        }

        public short getProtocol()
        {
            return 385;
        }
    }
}
