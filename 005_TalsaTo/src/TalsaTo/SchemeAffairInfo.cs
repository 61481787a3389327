/*
 * SchemeAffairList wraps SchemeAffairInfo entries, each holding affairtype, index and a
 * schemeidlist array.
 */
using SteamDWDLL;

namespace TalsaTo
{
    public class SchemeAffairList
    {
        public SchemeAffairInfo[] storylist;
    }
    public class SchemeAffairInfo
    {
        public int affairtype;
        public int index;
        public int[] schemeidlist;
    }
}
