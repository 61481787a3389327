/// <summary>
/// Defines NetPhase, the connection stage that NetMgr advances from NULL to LOGIN to GAME.
/// </summary>
public class NetDef
{

	public NetDef ()
	{
	}

	public enum NetPhase
	{
		NULL = 0,
		LOGIN = 1,
		GAME = 2,
	}
}
