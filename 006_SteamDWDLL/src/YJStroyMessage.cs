/*
 * Owns the WeiXin story runner and passes Clear and each Run time on to it. Init must come before
 * Clear, because Clear uses weiXin without a null check, while Run skips a null runner.
 */
using UnityEngine;

public class YJStroyMessage
{
    public YJStroyMessageWeiXin weiXin;

    public YJStroyMessage() 
    {
	
	}

	public void Init()
    {
        weiXin = new YJStroyMessageWeiXin();
        weiXin.Init();
	}

    public void Clear()
    {
        weiXin.Clear();
    }

    public void Run(float _time)
    {
        if (weiXin != null)
        {
            weiXin.Run(_time);
        }
    }
}
