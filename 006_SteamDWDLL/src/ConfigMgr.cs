/*
 * Owns the config objects and forwards lifecycle calls to them. Clear must follow Init, because it
 * calls all three without null checks. Analytical loads language first, then only the active
 * mode's config.
 */
using UnityEngine;

public class ConfigMgr : MonoBehaviour
{
    public ConfigYKQ ykq;
    #region 一见有你
    public ConfigYJ yj;
    #endregion
    public ConfigLanguage language;

    public void Init()
    {
        ykq = new ConfigYKQ();
        ykq.Init();
        #region 一见有你
        yj = new ConfigYJ();
        yj.Init();
        #endregion
        language = new ConfigLanguage();
        language.Init();
    }

    public void Clear()
    {
        ykq.Clear();
        yj.Clear();
        language.Clear();
    }

    public void Run(float _time)
    {
    }

    public void Analytical()
    {
        language.Analytical();
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            ykq.Analytical();
        }
        #region 一见有你
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            yj.Analytical();
        }
        #endregion
    }
}
