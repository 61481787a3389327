/*
 * Builds tutorial overlays for the four bottom-menu buttons of the index page, using the same
 * reflection dispatch as the company steps. Fun stores the guide page, resets the shared list and
 * calls the public method named by the step key with its comma-split parameters. Each step clones
 * its button onto the guide page and spawns up to two effects. It also attaches a handler that
 * opens the target page, closes INDEX and advances the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using static MyGirl;
public class YJUiGuideFunIndex : MonoBehaviour {

	//当前流程type中对应的GameObject
	private List<GameObject> guideGameObjList;
	/// <summary>
	/// Set by Fun and used by CreateObj and the effect calls, so step methods depend on running
	/// through Fun.
	/// </summary>
	private YJUiGuidePage guidePage;

	public YJUiGuideFunIndex() {
	}

	public void Init() {

	}

	/// <summary>
	/// Returns null when _guidePage is null or no public method is named _key; otherwise returns
	/// the objects the chosen step added.
	/// </summary>
	public List<GameObject> Fun(string _key, string _par, YJUiGuidePage _guidePage) {
		if (_guidePage != null) {
			guidePage = _guidePage;
			System.Reflection.MethodInfo methodInfo = this.GetType ().GetMethod (_key);
			if (methodInfo != null) {
				guideGameObjList = new List<GameObject> ();
				List<string> parList = utilString.CutString (_par, ',');
				methodInfo.Invoke (this, new object[] { parList });
				return guideGameObjList;
			}
		}
		return null;
	}

	//底部第3个按钮点击
	public void StroyLineBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		// Effects need at least two entries; a one-entry list yields none.
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.index.bottomMenu.loveBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (StroyLineBtnClick);
		}
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		if (!string.IsNullOrEmpty (effectPath2)) {
			guidePage.CreateEffect (effectPath2, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	void StroyLineBtnClick() {
		sound.PlayBtnSound ();
		sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.STROY_LINE);
		sceneMgr.yj.ui.CloseUi (YJUi.UI_PAGE.INDEX);
		sceneMgr.yj.ui.guide.NextGuide ();
	}

	//底部第4个按钮点击
	public void LuckDrawBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.index.bottomMenu.luckDrawBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (LuckDrawBtnClick);
		}
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		if (!string.IsNullOrEmpty (effectPath2)) {
			guidePage.CreateEffect (effectPath2, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	void LuckDrawBtnClick() {
		sound.PlayBtnSound ();
		sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.LUCKDRAW);
		sceneMgr.yj.ui.CloseUi (YJUi.UI_PAGE.INDEX);
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	//底部第1个按钮
	public void CompanyBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.index.bottomMenu.companyBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (CompanyBtnClick);
		}
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		if (!string.IsNullOrEmpty (effectPath2)) {
			guidePage.CreateEffect (effectPath2, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	void CompanyBtnClick() {
		sound.PlayBtnSound ();
		sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.COMPANY);
		sceneMgr.yj.ui.CloseUi (YJUi.UI_PAGE.INDEX);
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	//底部第2个按钮
	public void ChapterBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		// The chapter step clones barrierBtn from the bottom menu.
		GameObject obj = CreateObj (sceneMgr.yj.ui.index.bottomMenu.barrierBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
			btn.onClick.AddListener (ChapterBtnClick);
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
	/// The only index handler that also stops background music before switching to the chapter
	/// page.
	/// </summary>
	void ChapterBtnClick() {
		sound.PlayBtnSound ();
		sound.StopBgMusic ();
		sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.CHAPTER);
		sceneMgr.yj.ui.CloseUi (YJUi.UI_PAGE.INDEX);
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	/// <summary>
	/// Same placement as the company steps: the clone goes under the guide page at unit scale,
	/// positioned at the source's screen point converted into the canvas root's local space;
	/// returns null when the root has no Canvas.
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
