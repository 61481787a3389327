/*
 * Polls for Escape on each Run call and, when MyGirl.sdkMgr.jq is non-null and IsInit returns
 * true, calls its ExitOut.
 */
using UnityEngine;

public class KeyboardMgr : MonoBehaviour
{

    public void Init()
    {
       
    }

    public void Run(float _time)
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (MyGirl.sdkMgr.jq != null && MyGirl.sdkMgr.jq.IsInit())
            {
                MyGirl.sdkMgr.jq.ExitOut();
            }
        }
    }
}
