/*
 * Shows one settlement amount beside an icon. Each setter writes the number and fetches the icon
 * under its own fixed resource key. Open and Close blank the text but leave the last icon sprite
 * in place.
 */
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYJ;

public class YJUiStroySettlementValue : MonoBehaviour {

	public Text valueText;
	public Image icon;

	public void Init( ) {
		Close();
	}

	private void Clear() {
		valueText.text = string.Empty;
	}

	public void Open( ) {
		Clear();
		gameObject.SetActive(true);
	}
	
	public void Close( ) {
		Clear();
		gameObject.SetActive(false);
	}

	public void SetDiamond( int _diamond ) {
		valueText.text = _diamond.ToString();
		icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("钻石");
	}

	public void SetMoney( int _money ) {
		valueText.text = _money.ToString();
		icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("金币");
	}

	public void SetFavor( int _favor ) {
		valueText.text = _favor.ToString();
		icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("好感度");
	}

}
