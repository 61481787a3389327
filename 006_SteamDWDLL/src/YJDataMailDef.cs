/*
 * Mail state codes as sbyte: new is 0, read is 1 and collected is 2.
 */
using UnityEngine;

public class YJDataMailDef
{
    public const sbyte STATE_NEW = 0;

    public const sbyte STATE_READ = 1;

    public const sbyte STATE_GET = 2;
}
