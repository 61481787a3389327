/*
 * Per-girl record; YJDataMessage fills only its weiXin or its phone list, never both.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJDataMessageInfo
{
    public int girlID;
    public List<YJDataMessageWeiXin> weiXin;
    public List<YJDataMessagePhone> phone;
}
