
/// <summary>
/// Owns a YJTimerWeiXin, creating it in Init and forwarding Clear and Run to it; Run is skipped
/// before Init, but Clear needs Init first.
/// </summary>
public class YJTimer
{
	private YJTimerWeiXin weiXin;

	public YJTimer()
	{
	}

	public void Clear()
	{
		this.weiXin.Clear();
	}

	public void Init()
	{
		this.weiXin = new YJTimerWeiXin();
		this.weiXin.Init();
	}

	public void Run(float _time)
	{
		if (this.weiXin != null)
		{
			this.weiXin.Run(_time);
		}
	}
}
