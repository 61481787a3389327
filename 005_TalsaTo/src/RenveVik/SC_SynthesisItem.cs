/*
 * Reads the body dispatched under 377: result as a single sbyte rather than an int, then the int
 * itemId.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class SC_SynthesisItem : IReadMessage
    {
        public sbyte result;
        public int itemId;

        public SC_SynthesisItem(OutStream buffer)
        {
            // read
            this.result = buffer.ReadSByte();
            this.itemId = buffer.ReadInt();
        }
    }
}
