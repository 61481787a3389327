/*
 * Drives a periodic GetMyInfo request. Start marks Time.time, and each Run compares the time
 * passed in with that mark, then requests and re-marks once refreshPower + 60 has elapsed. End and
 * Init stop it.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQTimeController
{
    private bool isStartRefreshPower;
    private float startRefreshPower;

    public void Init()
    {
        End();
    }

    public void Run(float _time)
    {
        ConfigDefYKQ.YKQBase ykqBase = MyGirl.configMgr.ykq.GetBase(MyGirl.dataMgr.stroy.GetStroyID());
        if (isStartRefreshPower && ykqBase != null && ykqBase.refreshPower > 0)
        {
            // For example, with refreshPower 300 and a mark at 10, this fires at 370 and then at
            // 730.
            if (_time - startRefreshPower >= (ykqBase.refreshPower + 60) )
            {
                startRefreshPower = _time;
                MyGirl.commandMgr.ykq.GetMyInfo();
            }
        }
    }

    public void Start()
    {
        isStartRefreshPower = true;
        startRefreshPower = Time.time;
    }

    public void End()
    {
        isStartRefreshPower = false;
        startRefreshPower = 0;
    }
}
