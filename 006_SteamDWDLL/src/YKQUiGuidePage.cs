/*
 * Builds one step of an on-screen guide from a config entry. SetData splits four
 * semicolon-separated config strings into effect prefabs, tip boxes, role images and click
 * targets. Each of these is created under this page and recorded in guideObjList so that Clear can
 * destroy it. Init must run first, because it stores the function object that builds targets. When
 * the step needs no target click, a click anywhere on the page removes the page and moves on to
 * the next guide step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGuidePage : MonoBehaviour {
	public Image bgImg;//遮罩图
	public Button pageBtn;//页面按钮

	private YKQUiGuideFunction guideFun;//引导方法

	private List<GameObject> guideObjList = new List<GameObject>();//创建的引导特效物体集合

	private bool isPageBtn = false;

	public void Init (YKQUiGuideFunction _fun) {
		bgImg.gameObject.SetActive (true);
		guideFun = _fun;
		pageBtn.onClick.AddListener (PageBtnClick);
		isPageBtn = false;
	}

	/// <summary>
	/// DestroyImmediate removes every recorded object at once, including effects made through the
	/// public CreateEffect, and then the list is emptied.
	/// </summary>
	public void Clear () {
		for (int i = 0; i < guideObjList.Count; i++) {
			DestroyImmediate (guideObjList [i]);
		}
		guideObjList.Clear ();
	}

	private void PageBtnClick () {
		if (isPageBtn) {
			MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage ();
			MyGirl.sceneMgr.ykq.ui.guide.NextGuide ();
		}
	}

	public void SetData (ConfigDefYKQ.YKQGuide _config) {
		// isPageBtn is set before anything is built because CreateTip passes it on to decide
		// whether the tip shows its click hint.
		isPageBtn = false;
		if (_config != null) {
			if (!_config.isTargetClick) {
				isPageBtn = true;
			}
			// With no mask, the background stays in place but its alpha drops to 0.01, so it is
			// almost invisible.
			if (_config.isMask == 0) {
				Color tempC = bgImg.color;
				tempC.a = 0.01f;
				bgImg.color = tempC;
			}
			// Creation order sets sibling order: effects, then tips, then roles, then targets,
			// each drawn over the ones before it. The page button is then moved last so it covers
			// them all and gets the click.
			CreateEffect (_config);
			CreateTip (_config);
			CreateRole (_config);
			CreateTarget (_config);
			if (isPageBtn) {
				pageBtn.transform.SetAsLastSibling ();
			}
		}
	}

	/*********创建物体接口*********/
	/***创建特效***/
	private void CreateEffect (ConfigDefYKQ.YKQGuide _data) {
		if (!string.IsNullOrEmpty (_data.effect) && MyGirl.sceneMgr.ykq.resources.guideEffectList != null) {
			// Entries are key,x,y; for example "a,100,-50" places prefab a at local (100,-50,0).
			// An entry with fewer than three pieces or an unknown key is skipped, and a
			// non-numeric x or y makes float.Parse throw.
			List<string> tempList = MyGirl.utilString.CutString (MyGirl.utilString.DelEmptyEnter (_data.effect), ';');
			if (tempList != null && tempList.Count > 0) {
				for (int i = 0; i < tempList.Count; i++) {
					List<string> tempSonList = MyGirl.utilString.CutString (tempList [i], ',');
					if (tempSonList != null && tempSonList.Count >= 3) {
						string key = tempSonList [0];
						string effectPosX = tempSonList [1];
						string effectPosY = tempSonList [2];
						GameObject effectObj = MyGirl.sceneMgr.ykq.resources.GetGuideEffect (key);
						if (effectObj != null) {
							GameObject obj = GameObject.Instantiate (effectObj, transform);
							obj.transform.localScale = Vector3.one;
							obj.transform.localPosition = new Vector3 (float.Parse (effectPosX), float.Parse (effectPosY), 0.0f);
							guideObjList.Add (obj);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Here the caller chooses the parent and a Y rotation. The object still goes into
	/// guideObjList, so Clear destroys it with the rest.
	/// </summary>
	public void CreateEffect (string _effectName, Vector3 _pos, Transform _parent, float _rotationY = 0.0f) {
		GameObject effectObj = MyGirl.sceneMgr.ykq.resources.GetGuideEffect (_effectName);
		if (effectObj != null) {
			GameObject obj = GameObject.Instantiate (effectObj, _parent);
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = _pos;
			obj.transform.localEulerAngles = new Vector3 (0, _rotationY, 0);
			guideObjList.Add (obj);
		}
	}


	/***创建提示框***/
	private void CreateTip (ConfigDefYKQ.YKQGuide _data) {
		if (!string.IsNullOrEmpty (_data.tip) && MyGirl.sceneMgr.ykq.resources.guideTip != null) {
			// Entries are x,y,a,b,text, and Y is raised by half of b. For example
			// "0,-100,300,200,Hi" gives a local position of (0,0,0); the tip's SetData then gets
			// 300 as its first size argument and 200 as its second.
			List<string> tempList = MyGirl.utilString.CutString (MyGirl.utilString.DelEmptyEnter (_data.tip), ';');
			if (tempList != null && tempList.Count > 0) {
				for (int i = 0; i < tempList.Count; i++) {
					List<string> tempSonList = MyGirl.utilString.CutString (tempList [i], ',');
					if (tempSonList != null && tempSonList.Count >= 5) {
						float tipPosX = float.Parse (tempSonList [0]);
						float tipPosY = float.Parse (tempSonList [1]);
						float tipPosHeight = float.Parse (tempSonList [2]);
						float tipPosWidth = float.Parse (tempSonList [3]);
						string tipText = tempSonList [4];
						tipPosY += tipPosWidth / 2;
						GameObject tipObj = GameObject.Instantiate (MyGirl.sceneMgr.ykq.resources.guideTip, transform);
						tipObj.transform.localScale = Vector3.one;
						tipObj.transform.localPosition = new Vector3 (tipPosX, tipPosY, 0);
						guideObjList.Add (tipObj);
						YKQUiGuideTip tempTip = tipObj.GetComponent <YKQUiGuideTip> ();
						tempTip.Init ();
						tempTip.SetData (tipPosHeight, tipPosWidth, tipText, isPageBtn);
					}
				}
			}
		}
	}




	/***创建角色***/
	private void CreateRole (ConfigDefYKQ.YKQGuide _data) {
		if (!string.IsNullOrEmpty (_data.role) && MyGirl.sceneMgr.ykq.resources.guideRoleSpriteList != null && MyGirl.sceneMgr.ykq.resources.imgObj != null) {
			List<string> tempList = MyGirl.utilString.CutString (MyGirl.utilString.DelEmptyEnter (_data.role), ';');
			if (tempList != null && tempList.Count > 0) {
				for (int i = 0; i < tempList.Count; i++) {
		            List<string> tempSonList = MyGirl.utilString.CutString(tempList[i], ',');
					if (tempSonList != null && tempSonList.Count >= 3) {
						string key = tempSonList[0];
		                float posX = float.Parse(tempSonList[1]);
		                float posY = float.Parse(tempSonList[2]);
						Sprite roleSprite = MyGirl.sceneMgr.ykq.resources.GetGuideRoleSprite (key);
						if (roleSprite != null) {
							// Y is raised by half the sprite's pixel height; for example, a
							// 400-pixel-high sprite at y 100 ends at y 300.
							posY += roleSprite.rect.height / 2;
							GameObject roleObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, transform);
		                    roleObj.transform.localScale = Vector3.one;
		                    roleObj.transform.localPosition = new Vector3(posX, posY, 0.0f);
							guideObjList.Add (roleObj);
							Image tempRoleImg = roleObj.GetComponent <Image> ();
							tempRoleImg.sprite = roleSprite;
		                    tempRoleImg.SetNativeSize();
						}
					}
				}
			}
		}
	}

	/***创建目标指引***/
    private void CreateTarget (ConfigDefYKQ.YKQGuide _data) {
		if (!string.IsNullOrEmpty (_data.target) && guideFun != null) {
			// Each entry has the form key(par): the text before the first '(' is the key, and the
			// last character is dropped as the closing bracket. For example "arrow(3,4)" gives key
			// "arrow" and par "3,4". An entry with no '(' makes Substring throw.
			List<string> tempList = MyGirl.utilString.CutString (MyGirl.utilString.DelEmptyEnter (_data.target), ';');
			if (tempList != null && tempList.Count > 0) {
				for (int i = 0; i < tempList.Count; i++) {
					int firstBracket = tempList[i].IndexOf('(');
					string key = tempList[i].Substring(0, firstBracket);
					string par = tempList[i].Substring(firstBracket + 1, tempList[i].Length - 1 - (firstBracket + 1));
					guideObjList.AddRange (guideFun.GuideFunction(_data.page, key, par, this));
				}
			}
		}
    }

	/// <summary>
	/// Here the page type comes from the caller, and the objects that GuideFunction returns are not
	/// added to guideObjList.
	/// </summary>
	public void CreateTarget (int _pageType, string _key, string _par) {
		if (guideFun != null) {
			guideFun.GuideFunction(_pageType, _key, _par, this);
		}
	}
}
