/*
 * Request under protocol 374 whose body is only persionid as one int. MessageHandler dispatches
 * SC_PlayerCharacterLevelUp under 375.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class CS_PlayerCharacterLevelUp : IWriteMessage
    {
        public int persionid;

        public void write(InStream buffer)
        {
            buffer.WriteInt(this.persionid);
        }

        public short getProtocol()
        {
            return 374;
        }
    }
}
