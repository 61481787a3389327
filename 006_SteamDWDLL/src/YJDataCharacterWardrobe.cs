/*
 * Holds no state; its Init and Clear, called from YJData, do nothing.
 */
using UnityEngine;

public class YJDataCharacterWardrobe
{
    public YJDataCharacterWardrobe() { }

    public void Init()
    {
    }

    public void Clear()
    {
    }
}
