/*
 * Bag page with a money and diamond header, the item list and two use panels. Selecting an item
 * highlights it and opens the panel for its use type. Init wires the controls and hides the page,
 * Open clears it and rebuilds the list, and the back button returns to the index page.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiBag : MonoBehaviour
{
	public Button backBtn;

	public YJUiMyInfo myInfo;

	public YJUiBagList list;

	public YJUiEquipUse equipUse;

	public YJUiEquipWeiXinUse equipWeiXinUse;

	/// <summary>
	/// The one highlighted item; the previous one is unselected before a new one is set, and Clear
	/// drops it.
	/// </summary>
	private YJUiBagItem selectItem;

	public YJUiBag()
	{
	}

	/// <summary>
	/// The panel is opened before SetData, because Open on these panels may clear them.
	/// </summary>
	public void BagItemSelect(YJUiBagItem _item)
	{
		if (_item != null)
		{
			if (this.selectItem != null)
			{
				this.selectItem.Unselect();
			}
			this.selectItem = _item;
			this.selectItem.Select();
			this.equipUse.Open();
			this.equipUse.SetData(_item.GetEquipID());
		}
	}

	/// <summary>
	/// Same flow as BagItemSelect, but for items used through the WeiXin panel.
	/// </summary>
	public void BagWeiXinItemSelect(YJUiBagItem _item)
	{
		if (_item != null)
		{
			if (this.selectItem != null)
			{
				this.selectItem.Unselect();
			}
			this.selectItem = _item;
			this.selectItem.Select();
			this.equipWeiXinUse.Open();
			this.equipWeiXinUse.SetData(_item.GetEquipID());
		}
	}

	private void BackBtnClick()
	{
		MyGirl.sound.PlayBtnSound();
		MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
		MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.BAG);
	}

	/// <summary>
	/// Both use panels are cleared and closed, so reopening the bag starts with neither showing.
	/// </summary>
	public void Clear()
	{
		this.list.Clear();
		this.equipUse.Clear();
		this.equipUse.Close();
		this.equipWeiXinUse.Clear();
		this.equipWeiXinUse.Close();
		if (this.selectItem != null)
		{
			this.selectItem.Unselect();
			this.selectItem = null;
		}
	}

	public void Close()
	{
		this.Clear();
		base.gameObject.SetActive(false);
	}

	public void Init()
	{
		this.backBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.BackBtnClick));
		this.myInfo.Init();
		this.myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.NULL);
		this.list.Init();
		this.equipUse.Init();
		this.equipWeiXinUse.Init();
		// The page starts hidden until Open.
		this.Close();
	}

	public void Open()
	{
		this.Clear();
		this.list.Clear();
		this.list.UpdateUi();
		base.gameObject.SetActive(true);
	}

	public void Run(float _time)
	{
	}

	public void UpdateRoleInfo()
	{
		this.myInfo.UpdateUi();
	}

	/// <summary>
	/// The header is refreshed before the list.
	/// </summary>
	public void UpdateUi()
	{
		this.UpdateRoleInfo();
		this.list.UpdateUi();
	}
}
