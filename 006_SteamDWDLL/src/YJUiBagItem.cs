/*
 * One bag slot: it wraps an equipment view with a name, a count and a selection marker. Clicks are
 * routed by the item's mode and use type to one of the bag's two selection handlers, and the
 * getters read through to the wrapped equipment view.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiBagItem : MonoBehaviour
{
	public YJUiEquipItem equipItem;

	public Image selectImg;

	public Text nameText;

	public Text countText;

	public Button itemBtn;

	public YJUiBagItem()
	{
	}

	public void Clear()
	{
	}

	public int GetEquipID()
	{
		return this.equipItem.GetID();
	}

	public int GetEquipMode()
	{
		return this.equipItem.GetMode();
	}

	public int GetEquipUseType()
	{
		return this.equipItem.GetUseType();
	}

	public float GetHeight()
	{
		return this.equipItem.GetHeight();
	}

	public float GetWidth()
	{
		return this.equipItem.GetWidth();
	}

	/// <summary>
	/// The click listener is added here, so Init must run once per slot.
	/// </summary>
	public void Init()
	{
		this.equipItem.Init();
		this.selectImg.gameObject.SetActive(false);
		this.nameText.text = string.Empty;
		this.countText.text = string.Empty;
		this.itemBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.ItemClick));
	}

	/// <summary>
	/// Empty slots (ID 0) and items not in MODE_USE ignore clicks; normal items go to
	/// BagItemSelect, WeiXin items to BagWeiXinItemSelect, and other use types do nothing.
	/// </summary>
	private void ItemClick()
	{
		if (this.equipItem.GetID() != 0 && this.equipItem.GetMode() == YJDataEquipDef.MODE_USE)
		{
			if (this.equipItem.GetUseType() == YJDataEquipDef.USE_TYPE_NORMAL)
			{
				MyGirl.sceneMgr.yj.ui.bag.BagItemSelect(this);
			}
			else if (this.equipItem.GetUseType() == YJDataEquipDef.USE_TYPE_WEIXIN)
			{
				MyGirl.sceneMgr.yj.ui.bag.BagWeiXinItemSelect(this);
			}
		}
	}

	public void Select()
	{
		this.selectImg.gameObject.SetActive(true);
	}

	/// <summary>
	/// A count of 3 shows as "x3"; null data or an unknown equipment ID leaves the slot as it was.
	/// </summary>
	public void SetData(YJDataBagItem _data)
	{
		if (_data != null)
		{
			ConfigDefYJ.YJEquip equip = MyGirl.configMgr.yj.GetEquip(_data.equipID);
			if (equip != null)
			{
				this.nameText.text = equip.name;
				this.countText.text = string.Concat("x", _data.count.ToString());
				this.equipItem.SetData(equip);
			}
		}
	}

	public void Unselect()
	{
		this.selectImg.gameObject.SetActive(false);
	}

	public void UpdateUi()
	{
	}
}
