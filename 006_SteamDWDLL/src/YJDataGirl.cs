/*
 * Holds no state; its Init and Clear, called from YJData, do nothing.
 */
using UnityEngine;

public class YJDataGirl
{
    public YJDataGirl() { }

    public void Init()
    {
    }

    public void Clear()
    {
    }
}
