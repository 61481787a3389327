/*
 * Builds the request sent under protocol 380. write emits persionid as an int, then skin and idle
 * as strings, in that fixed order. MessageHandler dispatches SC_PlayerChangeSkin, which reads the
 * same fields after a result int, under 381.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class CS_PlayerChangeSkin : IWriteMessage
    {
        public int persionid;
        public string skin;
        public string idle;

        public void write(InStream buffer)
        {
            buffer.WriteInt(this.persionid);
            buffer.WriteString(this.skin);
            buffer.WriteString(this.idle);
        }

        public short getProtocol()
        {
            return 380;
        }
    }
}
