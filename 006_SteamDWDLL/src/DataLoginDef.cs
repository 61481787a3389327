/*
 * Channel numbers for DataLogin, which treats 1, 3, 4 and 6 as mainland channels and 2 and 5 as
 * Hong Kong, Macao and Taiwan channels.
 */
using UnityEngine;

public class DataLoginDef
{
    public const int PLATFORM_TYPE_NORMAL = 1;//测试
    public const int PLATFORM_TYPE_JQ_GANG_AO_TAI = 2;//晶球港澳台
    public const int PLATFORM_TYPE_JQ_DALU = 3;//晶球大陆
    public const int PLATFORM_TYPE_JQ_DALU2 = 4;//晶球大陆2
    public const int PLATFORM_TYPE_JQ_GANG_AO_TAI2 = 5;//晶球港澳台2
    public const int PLATFORM_TYPE_JQ_MISHU_DALU3 = 6;//晶球大陆-秘书
}
