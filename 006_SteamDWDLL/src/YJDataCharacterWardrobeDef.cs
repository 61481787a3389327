/*
 * Two wardrobe type codes: normal is 1 and video is 2.
 */
using UnityEngine;

public class YJDataCharacterWardrobeDef
{
    public const int TYPE_NORMAL = 1;

    public const int TYPE_VIDEO = 2;
}
