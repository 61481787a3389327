/// <summary>
/// Holds the game's data sections, one object per area, such as the role, its copy, the calendar,
/// equipment, shop and activities. Init must run before any other use, because it creates each
/// section and calls that section's Init, and the fields stay null until then. Clear calls Clear on
/// every section except roleCopy. Clear does not create new objects, so any section reference
/// already handed out still points at the live section.
/// </summary>
public class YKQData
{
	/// <summary>
	/// Its week field is what YKQDataCalendar compares against to find the current week.
	/// </summary>
	public YKQDataRole role;

    /// <summary>
    /// The copy that the script functions in YKQCodeExpression, YKQCodeIf and YKQCodeVariable read
    /// and change.
    /// </summary>
    public YKQDataRoleCopy roleCopy;

	public YKQDataCalendar calendar;

	public YKQDataEventList eventList;

	public YKQDataWeiXin weiXin;

	public YKQDataPhone phone;

	public YKQDataEquip equip;

	public YKQDataSign sign;

	public YKQDataVideo viedo;

	public YKQDataMemorandum memorandum;

	public YKQDataShop shop;

	public YKQDataActivity activity;

	public YKQDataLive live;

	public YKQDataWardrobe wardrobe;

	public YKQDataGuide guide;

	public YKQDataStroyLine stroyLine;

	public YKQDataPowerReceive powerReceive;

	public YKQData()
	{
	}

	public void Init()
	{
		// Calling Init again replaces every section with a new object, which drops all data held
		// so far.
		this.role = new YKQDataRole();
		this.role.Init();
        this.roleCopy = new YKQDataRoleCopy();
        this.roleCopy.Init();
		this.calendar = new YKQDataCalendar();
		this.calendar.Init();
		this.eventList = new YKQDataEventList();
		this.eventList.Init();
		this.weiXin = new YKQDataWeiXin();
		this.weiXin.Init();
		this.phone = new YKQDataPhone();
		this.phone.Init();
		this.equip = new YKQDataEquip();
		this.equip.Init();
		this.sign = new YKQDataSign();
		this.sign.Init();
		this.viedo = new YKQDataVideo();
		this.viedo.Init();
		this.memorandum = new YKQDataMemorandum();
		this.memorandum.Init();
		this.shop = new YKQDataShop();
		this.shop.Init();
		this.activity = new YKQDataActivity();
		this.activity.Init();
		this.live = new YKQDataLive();
		this.live.Init();
		this.wardrobe = new YKQDataWardrobe();
		this.wardrobe.Init();
		this.guide = new YKQDataGuide();
		this.guide.Init();
		this.stroyLine = new YKQDataStroyLine();
		this.stroyLine.Init();
		this.powerReceive = new YKQDataPowerReceive();
		this.powerReceive.Init();
	}

	public void Clear()
	{
		// Requires Init to have run, because each field is used without a null check.
		this.role.Clear();
		this.calendar.Clear();
		this.eventList.Clear();
		this.weiXin.Clear();
		this.phone.Clear();
		this.equip.Clear();
		this.sign.Clear();
		this.viedo.Clear();
		this.memorandum.Clear();
		this.shop.Clear();
		this.activity.Clear();
		this.live.Clear();
		this.wardrobe.Clear();
		this.guide.Clear();
		this.stroyLine.Clear();
		this.powerReceive.Clear();
	}
}
