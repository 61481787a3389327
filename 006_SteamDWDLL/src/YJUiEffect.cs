/*
 * Keeps a list of UI effect components and drives their lifetime from an external Run call made
 * with the current time. AddChapterAni attaches a YJUiEffectItem to the given GameObject and
 * starts its timer. Run ticks each item and destroys the GameObject of any item that has flagged
 * itself done. Clear and ClearChapterAni destroy the GameObjects immediately, so this list owns
 * the objects it is given.
 */
using UnityEngine;
using System.Collections.Generic;

public class YJUiEffect : MonoBehaviour
{
    private List<YJUiEffectItem> effectList = new List<YJUiEffectItem>();

    public void Init()
    {

    }

    public void Run(float _time)
    {
        // Walks backwards so RemoveAt does not shift an unvisited entry. An item is destroyed on
        // the Run call after the one that flagged it.
        for (int i = effectList.Count - 1; i >= 0; i--)
        {
            if (effectList[i].IsDel())
            {
                DestroyImmediate(effectList[i].gameObject);
                effectList.RemoveAt(i);
            }
            else
            {
                effectList[i].Run(_time);
            }
        }
    }

    public void Clear()
    {
        for (int i = 0; i < effectList.Count; i++)
        {
            DestroyImmediate(effectList[i].gameObject);
        }
        effectList.Clear();
    }

    public void AddChapterAni(GameObject _effect, float _time, bool _isLoop)
    {
        if (_effect != null)
        {
            YJUiEffectItem item = _effect.AddComponent<YJUiEffectItem>();
            item.Init();
            item.StartEffect(_time, _isLoop, EffectType.CHAPTER_ANI);
            effectList.Add(item);
        }
    }

    public void ClearChapterAni()
    {
        for (int i = effectList.Count - 1; i >= 0; i--)
        {
            if (effectList[i].GetEffectType() == EffectType.CHAPTER_ANI)
            {
                DestroyImmediate(effectList[i].gameObject);
                effectList.RemoveAt(i);
            }
        }
    }

    public enum EffectType
    {
        NULL,
        CHAPTER_ANI,
    }
}
