/*
 * Timer that marks a UI effect for removal once its duration has passed, unless it loops; the
 * owning YJUiEffect polls IsDel and destroys the object.
 */
using UnityEngine;

public class YJUiEffectItem : MonoBehaviour
{
    private YJUiEffect.EffectType effectType;
    private bool isDel;
    private bool isLoop;
    private float effectTime;
    private float startTime;

    public void Init()
    {
        isDel = false;
        isLoop = false;
        effectTime = 0;
        startTime = 0;
    }

    public void Run(float _time)
    {
        // A startTime of zero means no timer is running. For example, started at time 10 with
        // effectTime 2, the Run call at time 12 sets isDel.
        if (!isLoop && !isDel && startTime != 0 && _time - startTime >= effectTime)
        {
            isDel = true;
            startTime = 0;
        }
    }

    public void StartEffect(float _effectTime, bool _isLoop, YJUiEffect.EffectType _effectType)
    {
        isLoop = _isLoop;
        effectTime = _effectTime;
        startTime = Time.time;
        effectType = _effectType;
    }

    public bool IsDel()
    {
        return isDel;
    }

    public YJUiEffect.EffectType GetEffectType()
    {
        return effectType;
    }
}
