/*
 * Two public int fields, day and signType; Init and Clear do nothing.
 */
using UnityEngine;
using GameDWDLL;

public class YKQDataSign
{
    public int day;
    public int signType;

    public YKQDataSign()
    {
    }

    public void Init()
    {
    }

    public void Clear()
    {
    }
}
