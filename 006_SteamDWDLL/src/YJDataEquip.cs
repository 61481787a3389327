/*
 * Holds no state, and its Init and Clear do nothing.
 */
using UnityEngine;

public class YJDataEquip
{
    public YJDataEquip() { }

    public void Init()
    {
    }

    public void Clear()
    {
    }
}
