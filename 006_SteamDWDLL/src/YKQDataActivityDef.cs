/// <summary>
/// Groups integer codes for activity data. The PAGE_ codes number nine pages from 1 to 9, the
/// STATE_ codes give three states, and the TYPE_ codes name sixteen kinds of task. The class holds
/// nothing but these constants.
/// </summary>
public class YKQDataActivityDef
{
	public const int PAGE_SHOP_RECHARGE = 1;

	public const int PAGE_SHOP_EQUIP = 2;

	public const int PAGE_CALENDAR = 3;

	public const int PAGE_BAG = 4;

	public const int PAGE_GALLERY = 5;

	public const int PAGE_INDEX = 6;

	public const int PAGE_STROY_LINE = 7;

	public const int PAGE_DAILY = 8;

	public const int PAGE_CHAPTER = 9;

	/// <summary>
	/// The state codes run in order 0, 1, 2: running, finished, prize.
	/// </summary>
	public const int STATE_RUNING = 0;

	public const int STATE_FINISH = 1;

	public const int STATE_PRIZE = 2;

	/// <summary>
	/// The type codes run from 1 to 16 with no gaps.
	/// </summary>
	public const int TYPE_DIAMOND = 1;

	public const int TYPE_BUY_EQUIP_COUNT = 2;

	public const int TYPE_BUY_EQUIP = 3;

	public const int TYPE_USE_DIAMOND = 4;

	public const int TYPE_USE_MONEY = 5;

	public const int TYPE_USE_POWER = 6;

	public const int TYPE_BUY_POWER = 7;

	public const int TYPE_LOGIN = 8;

	public const int TYPE_ROLE_INFO = 9;

	public const int TYPE_CLICK_LINK = 10;

	public const int TYPE_LOGIN_TIME = 11;

	public const int TYPE_UNLOCK_VIDEO = 12;

	public const int TYPE_UNLOCK_VIDEO_ZX = 13;

	public const int TYPE_UNLOCK_VIDEO_ZJM = 14;

	public const int TYPE_UNLOCK_VIDEO_ZC = 15;

	public const int TYPE_ADD_ROLE_INFO = 16;

	public YKQDataActivityDef()
	{
	}
}
