/*
 * Reads the body dispatched under 386: an int result, an optional PlayerInstanceResult, then a
 * short-counted reward list of ItemInfo. The optional block, including its own nested list, is
 * read in full before the reward count. Both parts must therefore arrive in that order.
 */
using SteamDWDLL;
using TalsaTo;

namespace RenveVik
{
    public class SC_PlayerFinishInstance : IReadMessage
    {
        public int result;
        public PlayerInstanceResult playerInstanceResult;
        public ItemInfo[] rewardlist;

        public SC_PlayerFinishInstance(OutStream buffer)
        {
            // read
            this.result = buffer.ReadInt();

            // Only a flag of 1 builds playerInstanceResult and reads its five ints and a nested
            // list. Any other value leaves it null and goes straight to the reward count.
            sbyte instancePlayerInstanceResulthasVal = buffer.ReadSByte();
            if(instancePlayerInstanceResulthasVal == 1)
            {
            this.playerInstanceResult = new PlayerInstanceResult();
            this.playerInstanceResult.id = buffer.ReadInt();
            this.playerInstanceResult.star = buffer.ReadInt();
            this.playerInstanceResult.resulttype = buffer.ReadInt();
            this.playerInstanceResult.mainvalue = buffer.ReadInt();
            this.playerInstanceResult.finishvalue = buffer.ReadInt();
            // Each PlayerCharacterResult entry is three ints: persionid, value and strike.
            // Example: a count of 2 reads six ints. A negative count makes the array creation
            // throw OverflowException.
            short playerInstanceResultPlayerCharacterResultSize = buffer.ReadShort();
            this.playerInstanceResult.playerCharacterResult = new PlayerCharacterResult[playerInstanceResultPlayerCharacterResultSize];
            for (short playerInstanceResultPlayerCharacterResultIdx = 0; playerInstanceResultPlayerCharacterResultIdx < playerInstanceResultPlayerCharacterResultSize; playerInstanceResultPlayerCharacterResultIdx++)
            {
                this.playerInstanceResult.playerCharacterResult[playerInstanceResultPlayerCharacterResultIdx] = new PlayerCharacterResult();
                this.playerInstanceResult.playerCharacterResult[playerInstanceResultPlayerCharacterResultIdx].persionid = buffer.ReadInt();
                this.playerInstanceResult.playerCharacterResult[playerInstanceResultPlayerCharacterResultIdx].value = buffer.ReadInt();
                this.playerInstanceResult.playerCharacterResult[playerInstanceResultPlayerCharacterResultIdx].strike = buffer.ReadInt();
            }
            }
            // rewardlist is read whether or not the result block was present, so it is never null
            // after construction; a zero count gives an empty array. Each item is read as itemid
            // then itemcount.
            short rewardlistSize = buffer.ReadShort();
            this.rewardlist = new ItemInfo[rewardlistSize];
            for (short rewardlistIdx = 0; rewardlistIdx < rewardlistSize; rewardlistIdx++)
            {
                this.rewardlist[rewardlistIdx] = new ItemInfo();
                this.rewardlist[rewardlistIdx].itemid = buffer.ReadInt();
                this.rewardlist[rewardlistIdx].itemcount = buffer.ReadInt();
            }
        }
    }
}
