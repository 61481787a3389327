/*
 * Four quality grade codes, with S as 1 down to C as 4.
 */
using UnityEngine;

public class YJDataCharacterDef
{
    public const int QUALITY_S = 1;
    public const int QUALITY_A = 2;
    public const int QUALITY_B = 3;
    public const int QUALITY_C = 4;
}
