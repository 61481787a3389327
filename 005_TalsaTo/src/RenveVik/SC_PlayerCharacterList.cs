/*
 * Reads a result int and a short-counted list of PlayerCharacterInfo entries, each with up to
 * three optional equip slots. The whole body is read in one pass, so the order of reads must match
 * the sender exactly. The layout is the same as SC_PlayerCharacterAdd; MessageHandler dispatches
 * this class under 372 and that one under 373.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class SC_PlayerCharacterList : IReadMessage
    {
        public int result;
        public PlayerCharacterInfo[] characterInfolist;

        public SC_PlayerCharacterList(OutStream buffer)
        {
            // read
            this.result = buffer.ReadInt();
            // The count is a signed short, with a maximum of 32767. Zero yields an empty array
            // rather than null, and a negative value makes the array allocation throw
            // OverflowException.
            short characterInfolistSize = buffer.ReadShort();
            this.characterInfolist = new PlayerCharacterInfo[characterInfolistSize];
            for (short characterInfolistIdx = 0; characterInfolistIdx < characterInfolistSize; characterInfolistIdx++)
            {
                // Every entry reads persionid, exp, level and unlock as ints, then the skin and
                // idle strings, before any equip data.
                this.characterInfolist[characterInfolistIdx] = new PlayerCharacterInfo();
                this.characterInfolist[characterInfolistIdx].persionid = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].exp = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].level = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].unlock = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].skin = buffer.ReadString();
                this.characterInfolist[characterInfolistIdx].idle = buffer.ReadString();

                // A leading sbyte decides each slot. A value of exactly 1 builds a PlayerEquipInfo
                // and reads equipid, equiplevel and equipexp; anything else leaves the slot null
                // and moves on to the next flag. Example: flags 0, 1, 0 read three ints into
                // equip2 only.
                sbyte charactercharacterInfolisthasequip1 = buffer.ReadSByte();
                if(charactercharacterInfolisthasequip1 == 1)
                {
                this.characterInfolist[characterInfolistIdx].equip1 = new PlayerEquipInfo();
                this.characterInfolist[characterInfolistIdx].equip1.equipid = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].equip1.equiplevel = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].equip1.equipexp = buffer.ReadInt();
                }
                sbyte charactercharacterInfolisthasequip2 = buffer.ReadSByte();
                if(charactercharacterInfolisthasequip2 == 1)
                {
                this.characterInfolist[characterInfolistIdx].equip2 = new PlayerEquipInfo();
                this.characterInfolist[characterInfolistIdx].equip2.equipid = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].equip2.equiplevel = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].equip2.equipexp = buffer.ReadInt();
                }
                sbyte charactercharacterInfolisthasequip3 = buffer.ReadSByte();
                if(charactercharacterInfolisthasequip3 == 1)
                {
                this.characterInfolist[characterInfolistIdx].equip3 = new PlayerEquipInfo();
                this.characterInfolist[characterInfolistIdx].equip3.equipid = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].equip3.equiplevel = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].equip3.equipexp = buffer.ReadInt();
                }
            }
        }
    }
}
