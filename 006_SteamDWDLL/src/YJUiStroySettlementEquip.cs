/*
 * Shows one equipment reward as a name plus " x count". Open and Close blank both texts. SetData
 * fills them only when the item and its equip config both exist; otherwise they stay blank.
 */
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYJ;

public class YJUiStroySettlementEquip : MonoBehaviour {

	public Text countText;
	public Text nameText;

	public RawImage icon;

	public void Init( ) {
		Close();
	}

	private void Clear() {
		countText.text = string.Empty;
		nameText.text = string.Empty;
	}

	public void Open( ) {
		Clear();
		gameObject.SetActive(true);
	}
	
	public void Close( ) {
		Clear();
		gameObject.SetActive(false);
	}

	public void SetData( TalsaTo.ItemInfo _data ) {
		if (_data != null) {
			YJEquip config = MyGirl.configMgr.yj.GetEquip(_data.itemid);
			if (config != null) {
				countText.text = " x " + _data.itemcount.ToString();
				nameText.text = config.name;
			}
		}
	}

}
