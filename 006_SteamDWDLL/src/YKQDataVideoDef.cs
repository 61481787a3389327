/*
 * Holds four integer type constants numbered 1 through 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQDataVideoDef 
{
    public const int TYPE_HY = 1;
    public const int TYPE_FL = 2;
    public const int TYPE_ZJM = 3;
    public const int TYPE_ZC = 4;

    public YKQDataVideoDef()
    {
    }

}
