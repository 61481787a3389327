/*
 * Holds one activity's server fields as copied by YJDataActivity, plus a texture attached later
 * for its image URL.
 */
using UnityEngine;

public class YJDataActivityItem
{
    public int ID;
    public int state;
    public int type;
    public string prize;
    public string imgUrl;
    public string currentVal;
    public string targetVal;
    public int titleID;
    public string title;
    public int targetPage;

    public Texture imgTexture;
}
