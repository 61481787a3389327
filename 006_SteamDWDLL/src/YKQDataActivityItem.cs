/*
 * One activity record as filled in by YKQDataActivity.SaveActivityList. imgTexture stays null
 * until SaveUrlImg supplies it.
 */
using UnityEngine;

public class YKQDataActivityItem
{
    public int ID;

    public int type;

    public int page;

    public int state;

    public int descID;

    public string targetValue;

    public string currentValue;

    public string prize;

    public string imgUrl;

    public Texture imgTexture;

	public YKQDataActivityItem()
	{
	}
}
