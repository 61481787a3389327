/*
 * Constructor, Init and Clear all have empty bodies; no state is held.
 */
using UnityEngine;
using GameDWDLL;
using GameProtocolClient;

public class YKQDataGuide
{
    public YKQDataGuide()
    {
    }

    public void Init()
    {
    }

    public void Clear()
    {
    }
}
