/*
 * Plain holders for affair entries; AffairList just wraps an AffairInfo array.
 */
using SteamDWDLL;

namespace TalsaTo
{
    public class AffairList
    {
        public AffairInfo[] affairList;
    }
    public class AffairInfo
    {
        public int affairid;
        public int count;
        public int del;
    }
}
