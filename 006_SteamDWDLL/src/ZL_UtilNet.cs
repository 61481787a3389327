/*
 * Reports the device's current network reachability as read from Unity's
 * Application.internetReachability.
 */
using UnityEngine;

public class ZL_UtilNet
{
    public ZL_UtilNet()
    {
    }
    public void Init()
    {
    }
    public NetworkReachability GetState()
    {
        // The result starts as NotReachable, so any value other than the two reachable cases
        // checked below is returned as NotReachable.
        NetworkReachability state = NetworkReachability.NotReachable;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            state = NetworkReachability.NotReachable;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            state = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            state = NetworkReachability.ReachableViaCarrierDataNetwork;
        }
        return state;
    }
}
