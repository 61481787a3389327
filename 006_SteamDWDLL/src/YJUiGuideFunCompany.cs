/*
 * Builds the interactive overlay for each tutorial step on the company screens. A step name
 * selects a public method by reflection. That method clones the live UI element it targets onto
 * the guide page, optionally spawns one or two effects at the clone, and for most buttons attaches
 * a click handler to the clone. Fun stores the guide page and resets the shared list before each
 * call, so step methods only work when invoked through Fun. Each click handler repeats the real
 * button's action on the underlying screens and then calls NextGuide to advance the tutorial.
 * Elements without a handler, such as the flower, the stamina text and the labels, are only shown
 * and do nothing when tapped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using static MyGirl;
public class YJUiGuideFunCompany : MonoBehaviour {

	//当前流程type中对应的GameObject
	private List<GameObject> guideGameObjList;
	/// <summary>
	/// Guide page from the latest Fun call; CreateObj parents clones under it and effects are
	/// spawned on it, so it must be set before any step method runs.
	/// </summary>
	private YJUiGuidePage guidePage;

	public YJUiGuideFunCompany() {
	}

	public void Init() {

	}

	/// <summary>
	/// Looks up a public method whose name equals _key, passes _par through utilString.CutString
	/// with ',' and invokes the method with that list. GetMethod without binding flags finds public
	/// members only, so the private click handlers can't be chosen. Returns null when _guidePage is
	/// null or no method matches, and an empty list when the step found nothing to clone.
	/// </summary>
	public List<GameObject> Fun(string _key, string _par, YJUiGuidePage _guidePage) {
		if (_guidePage != null) {
			guidePage = _guidePage;
			System.Reflection.MethodInfo methodInfo = this.GetType ().GetMethod (_key);
			if (methodInfo != null) {
				// A new list on every call, so elements from the previous step are not returned
				// again.
				guideGameObjList = new List<GameObject> ();
				List<string> parList = utilString.CutString (_par, ',');
				methodInfo.Invoke (this, new object[] { parList });
				return guideGameObjList;
			}
		}
		return null;
	}
	//返回按钮
	public void BackBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.company.index.backBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
			// The handler goes on the clone, not the real button, because the clone is the object
			// on the guide page that the player taps.
			btn.onClick.AddListener (BackBtnClick);
		}
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		if (!string.IsNullOrEmpty (effectPath2)) {
			guidePage.CreateEffect (effectPath2, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	/// <summary>
	/// Switches from the company page back to the index page, then advances the tutorial.
	/// </summary>
	void BackBtnClick() {
		sound.PlayBtnSound ();
		sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.INDEX);
		sceneMgr.yj.ui.CloseUi (YJUi.UI_PAGE.COMPANY);
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	//花
	public void FlowerBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 1) {
			effectPath1 = _parList[0];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.company.index.flowerBtn.gameObject);
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	//添加体力
	public void AddText(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 1) {
			effectPath1 = _parList[0];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.company.index.addText.gameObject);
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	//打开更衣室
	public void WardrobeBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.company.index.wardrobeBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (WardrobeBtnClick);
		}
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		if (!string.IsNullOrEmpty (effectPath2)) {
			guidePage.CreateEffect (effectPath2, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	/// <summary>
	/// Toggles the wardrobe: opens it when its GameObject is inactive and closes it otherwise.
	/// </summary>
	void WardrobeBtnClick() {
		sound.PlayBtnSound ();
		if (!sceneMgr.yj.ui.company.wardrobe.gameObject.activeSelf) {
			sceneMgr.yj.ui.company.wardrobe.Open ();
		} else {
			sceneMgr.yj.ui.company.wardrobe.Close ();
		}
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	//关闭更衣室
	public void WardrobeBackBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.company.wardrobe.closeBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (WardrobeBackBtnClick);
		}
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		if (!string.IsNullOrEmpty (effectPath2)) {
			guidePage.CreateEffect (effectPath2, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	/// <summary>
	/// Closes the wardrobe unconditionally, unlike WardrobeBtnClick, which toggles it.
	/// </summary>
	void WardrobeBackBtnClick() {
		sound.PlayBtnSound ();
		sceneMgr.yj.ui.company.wardrobe.Close ();
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	//女孩按钮
	public void GirlBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.company.index.girlBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (GirlBtnClick);
		}
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		if (!string.IsNullOrEmpty (effectPath2)) {
			guidePage.CreateEffect (effectPath2, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	/// <summary>
	/// When the character list is hidden, opens it and closes both the wardrobe and the index
	/// panel; when it is already shown, only closes it.
	/// </summary>
	void GirlBtnClick() {
		sound.PlayBtnSound ();
		if (!sceneMgr.yj.ui.company.character.gameObject.activeSelf) {
			sceneMgr.yj.ui.company.character.Open ();
			sceneMgr.yj.ui.company.wardrobe.Close ();
			sceneMgr.yj.ui.company.index.Close ();
		} else {
			sceneMgr.yj.ui.company.character.Close ();
		}
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	//第一张女孩
	public void FirstCard(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.company.character.GetFirstCard().gameObject);
		// CreateObj resets scale to one, so the card scale has to be applied again afterwards.
		obj.transform.localScale = sceneMgr.yj.ui.company.character.CARD_SCALE;
		YJUiCard card = obj.GetComponent<YJUiCard> ();
		card.Init ();
		card.clickFun = FirstCardClick;
		// Card data is reloaded from the source card's ID so the clone shows the same card.
		card.SetData (sceneMgr.yj.ui.company.character.GetFirstCard().GetID(), true, true, true, true, true, true);
		Vector3 effectPos = obj.transform.localPosition;
		// Moves the effect from the card's position by half its scaled width to the right and half
		// its scaled height down; for example, width 200 and scale x 0.8 move it 80 units right.
		effectPos.x += (card.GetWidth () / 2f) * sceneMgr.yj.ui.company.character.CARD_SCALE.x;
		effectPos.y -= (card.GetHeight () / 2f) * sceneMgr.yj.ui.company.character.CARD_SCALE.y;
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, effectPos, guidePage.transform, 0f);
		}
		if (!string.IsNullOrEmpty (effectPath2)) {
			guidePage.CreateEffect (effectPath2, effectPos, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	/// <summary>
	/// Forwards the cloned card to the character list's own CardClick, then advances the tutorial.
	/// </summary>
	void FirstCardClick(YJUiCard _card) {
		sceneMgr.yj.ui.company.character.CardClick (_card);
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	//女孩信息界面体力
	public void CharacterValueText(List<string> _parList) {
		GameObject obj = CreateObj (sceneMgr.yj.ui.company.characterInfo.valueText.gameObject);
		guideGameObjList.Add (obj);
	}
	//女孩信息界面标签
	public void CharacterLabel(List<string> _parList) {
		string effectPath1 = null;
		if (_parList != null && _parList.Count >= 1) {
			effectPath1 = _parList[0];
		}
		if (sceneMgr.yj.ui.company.characterInfo.labelIconList != null) {
			for (int i = 0; i < sceneMgr.yj.ui.company.characterInfo.labelIconList.Count; i++) {
				if (sceneMgr.yj.ui.company.characterInfo.labelIconList [i] != null && sceneMgr.yj.ui.company.characterInfo.labelIconList [i].gameObject.activeSelf) {
					GameObject obj = CreateObj (sceneMgr.yj.ui.company.characterInfo.labelIconList [i].gameObject);
					if (!string.IsNullOrEmpty (effectPath1)) {
						guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
					}
					guideGameObjList.Add (obj);
					break;
				}
			}
		}
	}
	//女孩信息界面装备
	public void CharacterEquip(List<string> _parList) {
		string effectPath1 = null;
		if (_parList != null && _parList.Count >= 1) {
			effectPath1 = _parList[0];
		}
		if (sceneMgr.yj.ui.company.characterInfo.labelIconList != null) {
			for (int i = 0; i < sceneMgr.yj.ui.company.characterInfo.equipList.Count; i++) {
				if (sceneMgr.yj.ui.company.characterInfo.equipList [i] != null && sceneMgr.yj.ui.company.characterInfo.equipList [i].gameObject.activeSelf) {
					GameObject obj = CreateObj (sceneMgr.yj.ui.company.characterInfo.equipList [i].gameObject);
					if (!string.IsNullOrEmpty (effectPath1)) {
						guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
					}
					guideGameObjList.Add (obj);
					break;
				}
			}
		}
	}
	//女孩信息界面更换按钮
	public void CharacterChangeBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.company.characterInfo.changeBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (CharacterChangeBtnClick);
		}
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		if (!string.IsNullOrEmpty (effectPath2)) {
			guidePage.CreateEffect (effectPath2, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	/// <summary>
	/// Delegates to the info page's own ChangeBtnClick; unlike most handlers, it plays no button
	/// sound here.
	/// </summary>
	void CharacterChangeBtnClick() {
		sceneMgr.yj.ui.company.characterInfo.ChangeBtnClick ();
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	//女孩信息界面装备列表的关闭按钮
	public void CharacterWardrobeCloseBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.company.characterWardrobe.closeBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (CharacterWardrobeCloseBtnClick);
		}
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		if (!string.IsNullOrEmpty (effectPath2)) {
			guidePage.CreateEffect (effectPath2, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	void CharacterWardrobeCloseBtnClick() {
		sound.PlayBtnSound ();
		sceneMgr.yj.ui.company.characterWardrobe.Close ();
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	//女孩信息界面返回按钮
	public void CharacterInfoBackBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.company.characterInfo.backBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (CharacterInfoBackBtnClick);
		}
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		if (!string.IsNullOrEmpty (effectPath2)) {
			guidePage.CreateEffect (effectPath2, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	/// <summary>
	/// Reactivates the character list directly with SetActive rather than its Open method, restarts
	/// its card video icons, closes the info page and advances the tutorial.
	/// </summary>
	void CharacterInfoBackBtnClick() {
		sound.PlayBtnSound ();
		sceneMgr.yj.ui.company.character.gameObject.SetActive (true);
		sceneMgr.yj.ui.company.character.PlayCardVideoIcon ();
		sceneMgr.yj.ui.company.characterInfo.Close ();
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	/// <summary>
	/// Copies _obj under the guide page with unit scale and places it at the source's on-screen
	/// point. The source's world x and y become a screen point through the canvas camera, then a
	/// local point in the canvas root's RectTransform, with z set to 0. Returns null if the canvas
	/// root has no Canvas component.
	/// </summary>
	GameObject CreateObj(GameObject _obj) {
		GameObject obj = null;
		Canvas canvas = resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
		if (canvas != null) {
			obj = Object.Instantiate (_obj, guidePage.transform);
			obj.transform.localScale = Vector3.one;
			Vector2 pos = RectTransformUtility.WorldToScreenPoint (canvas.worldCamera, new Vector2(_obj.transform.position.x, _obj.transform.position.y));
			RectTransformUtility.ScreenPointToLocalPointInRectangle (resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);
			obj.transform.localPosition = new Vector3 (pos.x, pos.y, 0f);
		}
		return obj;
	}
}
