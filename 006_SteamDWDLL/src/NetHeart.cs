/*
 * Once Start is called, each Run call sends the YKQ heartbeat command if at least 5 seconds have
 * passed since the last send and the current story is YKQ; End stops sending.
 */
using UnityEngine;

public class NetHeart
{

	private bool isHeart;
	private float startTime;

	public NetHeart ()
	{
	}

	public void Init ()
	{
		isHeart = false;
		startTime = 0;
	}

	public void Run (float _time)
	{
		if (isHeart && _time - startTime >= 5f) {
			startTime = _time;
			if (MyGirl.dataMgr.stroy.IsYKQ ()) {
				MyGirl.commandMgr.ykq.Heart ();
			}
		}
	}

	public void Start ()
	{
		startTime = Time.time;
		isHeart = true;
	}

	public void End ()
	{
		isHeart = false;
	}
}
