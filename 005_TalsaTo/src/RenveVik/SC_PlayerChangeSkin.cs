/*
 * Reads the body dispatched under 381 in fixed order: int result, int persionid, then the skin and
 * idle strings. After result, the order mirrors what CS_PlayerChangeSkin writes.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class SC_PlayerChangeSkin : IReadMessage
    {
        public int result;
        public int persionid;
        public string skin;
        public string idle;

        public SC_PlayerChangeSkin(OutStream buffer)
        {
            // read
            this.result = buffer.ReadInt();
            this.persionid = buffer.ReadInt();
            this.skin = buffer.ReadString();
            this.idle = buffer.ReadString();
        }
    }
}
