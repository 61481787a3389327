/*
 * Holds one receive-state value, and IsCanReceive answers true only when it is 0. Init sets it to
 * -1, so the answer stays false until SaveReceiveState stores a value.
 */
using UnityEngine;
using GameDWDLL;
using GameProtocolClient;

public class YKQDataPowerReceive
{
    private int receiveState;

    public YKQDataPowerReceive()
    {
    }

    public void Init()
    {
        receiveState = -1;
    }

    public void Clear()
    {
    }

    public void SaveReceiveState(int _receiveState)
    {
        receiveState = _receiveState;
    }

    public bool IsCanReceive()
    {
        if(receiveState == 0)
        {
            return true;
        }
        return false;
    }
}
