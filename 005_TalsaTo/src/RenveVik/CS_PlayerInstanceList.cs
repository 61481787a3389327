/*
 * write adds no bytes, so getProtocol's 382 is the only thing that identifies this request.
 * SC_PlayerInstanceList is dispatched under 383.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class CS_PlayerInstanceList : IWriteMessage
    {

        public void write(InStream buffer)
        {
        }

        public short getProtocol()
        {
            return 382;
        }
    }
}
