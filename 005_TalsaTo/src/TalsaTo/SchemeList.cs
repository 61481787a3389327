/*
 * Wraps an array of SchemeInfo entries in the storylist field.
 */
using SteamDWDLL;

namespace TalsaTo
{
    public class SchemeList
    {
        public SchemeInfo[] storylist;
    }
}
