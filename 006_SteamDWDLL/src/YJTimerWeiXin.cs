/*
 * Clear, Init and Run have empty bodies, so calling them has no effect.
 */
using UnityEngine;

public class YJTimerWeiXin
{
	public YJTimerWeiXin()
	{
	}

	public void Clear()
	{
	}

	public void Init()
	{
	}

	public void Run(float _time)
	{
	}
}
