/*
 * Holds no state; its Init and Clear, called from YJData, do nothing.
 */
using UnityEngine;

public class YJDataGuide
{
    public YJDataGuide() { }

    public void Init()
    {
    }

    public void Clear()
    {
    }
}
