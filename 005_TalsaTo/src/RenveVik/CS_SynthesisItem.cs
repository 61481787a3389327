/*
 * Request under protocol 376 carrying one int, itemId. SC_SynthesisItem is dispatched under 377
 * and reads an sbyte result first.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class CS_SynthesisItem : IWriteMessage
    {
        public int itemId;

        public void write(InStream buffer)
        {
            buffer.WriteInt(this.itemId);
        }

        public short getProtocol()
        {
            return 376;
        }
    }
}
