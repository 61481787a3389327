/*
 * Constants for scene kinds (normal 1, phone 2, WeiXin 3) and story scene orientation (horizontal
 * 1, vertical 2).
 */
using UnityEngine;

public class YJDataStroyDef
{
    public const int SCENE_NORMAL = 1;
    public const int SCENE_WEIXIN = 3;
    public const int SCENE_PHONE = 2;

    public const int STROY_SCENE_HORIZONTAL = 1;
    public const int STROY_SCENE_VERTICAL = 2;
}
