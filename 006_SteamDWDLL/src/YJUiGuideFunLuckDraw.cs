/*
 * Builds tutorial overlays for the luck-draw page through the same reflection dispatch: Fun picks
 * the public step method named by the key and returns the clones it adds to the shared list. One
 * step only highlights the first girl button. The other clones the back button and wires it to
 * return to the index page and advance the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using static MyGirl;
public class YJUiGuideFunLuckDraw : MonoBehaviour {

	//当前流程type中对应的GameObject
	private List<GameObject> guideGameObjList;
	private YJUiGuidePage guidePage;

	public YJUiGuideFunLuckDraw() {
	}

	public void Init() {

	}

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
	//女孩一号按钮
	public void GirlOneBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 1) {
			effectPath1 = _parList[0];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.luckDraw.girlOneBtn.gameObject);
		if (!string.IsNullOrEmpty (effectPath1)) {
			guidePage.CreateEffect (effectPath1, obj.transform.localPosition, guidePage.transform, 0f);
		}
		guideGameObjList.Add (obj);
	}
	//返回按钮
	public void BackBtn(List<string> _parList) {
		string effectPath1 = null;
		string effectPath2 = null;
		if (_parList != null && _parList.Count >= 2) {
			effectPath1 = _parList[0];
			effectPath2 = _parList[1];
		}
		GameObject obj = CreateObj (sceneMgr.yj.ui.luckDraw.backBtn.gameObject);
		Button btn = obj.GetComponent<Button> ();
		if (btn != null) {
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
	/// Opens INDEX, closes LUCKDRAW, then calls NextGuide.
	/// </summary>
	void BackBtnClick() {
		sound.PlayBtnSound ();
		sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.INDEX);
		sceneMgr.yj.ui.CloseUi (YJUi.UI_PAGE.LUCKDRAW);
		sceneMgr.yj.ui.guide.NextGuide ();
	}
	/// <summary>
	/// Clones _obj under the guide page and moves it to the source's screen position in canvas-root
	/// coordinates; returns null when the root has no Canvas.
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
