/*
 * One row of the activity list: it shows the activity title, swaps its sprite when selected or
 * unselected, and passes clicks to the activity window's SelectItem. The list uses GetHeight for
 * row spacing.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiActivityTitleItem : MonoBehaviour
{
	public Sprite normalSprite;

	public Sprite selectSprite;

	public Image itemImg;

	public Button itemBtn;

	public Text nameText;

	private YJDataActivityItem activityData;

	public YJUiActivityTitleItem()
	{
	}

	public void Clear()
	{
		this.nameText.text = string.Empty;
	}

	public YJDataActivityItem GetData()
	{
		return this.activityData;
	}

	public float GetHeight()
	{
		return this.itemImg.rectTransform.rect.height;
	}

	/// <summary>
	/// The listener is added in Init, so each row must be initialised once after it is
	/// instantiated.
	/// </summary>
	public void Init()
	{
		this.itemBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ItemBtnClick));
		this.Clear();
	}

	private void ItemBtnClick()
	{
		MyGirl.sceneMgr.yj.ui.index.activity.SelectItem(this);
	}

	public void Select()
	{
		this.itemImg.sprite = this.selectSprite;
	}

	public void SetData(YJDataActivityItem _data)
	{
		if (_data != null)
		{
			this.activityData = _data;
			this.nameText.text = _data.title;
		}
	}

	public void Unselect()
	{
		this.itemImg.sprite = this.normalSprite;
	}

	/// <summary>
	/// Replaces the held data with the store's current item of the same ID; the title text is not
	/// refreshed.
	/// </summary>
	public void UpdateUi()
	{
		if (this.activityData != null)
		{
			this.activityData = MyGirl.sceneMgr.yj.data.activity.GetItem(this.activityData.ID);
		}
	}
}
