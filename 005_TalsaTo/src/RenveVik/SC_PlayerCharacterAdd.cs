/*
 * Reads a result int and a short-counted list of characters, building each into a
 * PlayerCharacterInfo with three optional equip slots. The constructor consumes the whole body in
 * one pass, so the field order here must match the sender's byte for byte. The layout is identical
 * to SC_PlayerCharacterList; MessageHandler dispatches that class under 372 and this one under
 * 373.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class SC_PlayerCharacterAdd : IReadMessage
    {
        public int result;
        public PlayerCharacterInfo[] characterInfolist;

        public SC_PlayerCharacterAdd(OutStream buffer)
        {
            // read
            this.result = buffer.ReadInt();
            // The count is a signed short, so it allows at most 32767 entries. A zero count gives
            // an empty array, not null, and a negative count makes the array creation throw
            // OverflowException.
            short characterInfolistSize = buffer.ReadShort();
            this.characterInfolist = new PlayerCharacterInfo[characterInfolistSize];
            for (short characterInfolistIdx = 0; characterInfolistIdx < characterInfolistSize; characterInfolistIdx++)
            {
                // Each entry starts with four ints, persionid, exp, level and unlock, followed by
                // the skin and idle strings.
                this.characterInfolist[characterInfolistIdx] = new PlayerCharacterInfo();
                this.characterInfolist[characterInfolistIdx].persionid = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].exp = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].level = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].unlock = buffer.ReadInt();
                this.characterInfolist[characterInfolistIdx].skin = buffer.ReadString();
                this.characterInfolist[characterInfolistIdx].idle = buffer.ReadString();

                // Each equip slot is preceded by an sbyte flag. Only the value 1 creates a
                // PlayerEquipInfo and reads its three ints, equipid, equiplevel and equipexp. Any
                // other value leaves that slot null and reads nothing more for it. Example: flags
                // 1, 0, 1 fill equip1 and equip3, leave equip2 null, and consume six equip ints.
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
