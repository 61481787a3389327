/*
 * Serializable generic wrapper that holds rows of type T in its Data list.
 */
using System;
using System.Collections.Generic;

public class ConfigDef
{
    [Serializable]
    public class ConfigList<T>
    {
        public List<T> Data;
    }
}
