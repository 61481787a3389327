/*
 * Carries one long timestamp in both directions under protocol 235. The constructor reads it for
 * MessageHandler's onSessionHB, and write emits it back in the same form.
 */
using SteamDWDLL;
using TalsaTo;
using RenveVik;

namespace RenveVik
{
    public class SESSION_HB : IWriteMessage, IReadMessage
    {
        public long timestamp;

        public SESSION_HB(OutStream buffer)
        {
            // read

            this.timestamp = buffer.ReadLong();
        }

        public void write(InStream buffer)
        {

            // write
            buffer.WriteLong(this.timestamp);
        }

        public short getProtocol()
        {
            return 235;
        }
    }
}
