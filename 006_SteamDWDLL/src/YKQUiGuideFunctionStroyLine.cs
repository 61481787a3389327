/*
 * Builds tutorial overlays for the story line screen. GuideFunction picks the public step method
 * named by _key through reflection, passes it the comma-split parameters, and returns the objects
 * that step placed in guideGameObjList. Every step clones a live control (love button, girl info
 * face button, first locked item, back button or unlock tip) onto guidePage at the original's
 * screen position and hangs pointer effects on it. Each clickable clone's handler repeats the real
 * control's action, then deletes the guide page and calls NextGuide. StroyLineUnlockTip registers
 * no handler.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Reflection;

public class YKQUiGuideFunctionStroyLine : MonoBehaviour {
	//===============================Variable===============
	List<GameObject> guideGameObjList; //需要引导的UGUI对象
	YKQUiGuidePage guidePage;     //引导面板控制脚本

	//================================Function=============
	public void Init(){
	}

	/// <summary>
	/// Returns null if _guidePage is null or _key names no public method. The private click
	/// handlers cannot be picked here.
	/// </summary>
	public List<GameObject> GuideFunction(string _key, string _par, YKQUiGuidePage _guidePage){
		if(_guidePage != null){
			guidePage = _guidePage; //设置当前面板对象

			MethodInfo methodInfo = this.GetType().GetMethod(_key); //通过反射获取到功能函数

			if(methodInfo != null){
				guideGameObjList = new List<GameObject>(); //初始化引导UGUI对象列表

				List<string> parList = MyGirl.utilString.CutString(_par, ','); //将拿到的引导参数进行分割

				object[] parameters = new object[]{parList};

				methodInfo.Invoke(this, parameters); //执行功能函数

				return guideGameObjList; //返回引导UGUI对象列表
			}
		}

		return null;
	}

	//===================================
	//*    StroyLineLoveBtn
	//===================================
	public void StroyLineLoveBtn(List<string> _parList){
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>(); //获取Canvas容器属性
		
		GameObject stroyLineLoveBtn = MyGirl.sceneMgr.ykq.ui.stroyLine.loveBtn.gameObject; //获取需要创建的UGUI对象

		if(stroyLineLoveBtn != null && canvas != null){
			//检查引导参数列表
			string handEffect = null;
			string effect = null;
			// Fewer than two parameters leaves both effect names null, so the copy is placed with
			// no effects.
			if(_parList != null && _parList.Count >= 2){
				handEffect = _parList[0]; //获取引导箭头资源路径
				effect = _parList[1]; //获取引导区域标识资源路径
			}

			GameObject obj = GameObject.Instantiate(stroyLineLoveBtn, guidePage.transform) as GameObject;

			//设置对象显示比例
			obj.transform.localScale = Vector3.one;

			//获取设置对象位置
			Vector2 pos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(stroyLineLoveBtn.transform.position.x, stroyLineLoveBtn.transform.position.y));
			// Maps the real button's world position to screen space through the canvas camera,
			// then into canvas-root local coordinates, which are used as the clone's local
			// position.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);

			obj.transform.localPosition = new Vector3(pos.x, pos.y, 0f);

			//为引导层添加事件
			Button btn = obj.GetComponent<Button>();
			if(btn != null){
				btn.onClick.AddListener(StroyLineLoveBtnClick);
			}

			//创建引导特效
			if(!string.IsNullOrEmpty(handEffect)){
				guidePage.CreateEffect(handEffect, obj.transform.localPosition, guidePage.transform, 0f);
			}

			if(!string.IsNullOrEmpty(effect)){
				guidePage.CreateEffect(effect, obj.transform.localPosition, guidePage.transform, 0f);
			}

			guideGameObjList.Add(obj);
		}
	}
	
	/// <summary>
	/// The story only starts for a non-zero event ID whose state is 0 or 1. For any other ID or
	/// state, the click still removes the guide page and advances the guide, so the step ends
	/// either way.
	/// </summary>
	void StroyLineLoveBtnClick(){
		int eventID = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID();
		int eventState = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventState();
		
		if(eventID != 0){
			//判断当前故事是否已解锁
			if(eventState == 0 || eventState == 1){
				MyGirl.sceneMgr.ykq.ui.stroyLine.HideUnlockTip();
				
				MyGirl.sceneMgr.ykq.ui.stroyLine.loveBtnEffect.SetActive(false);
				
				MyGirl.sound.PlayBtnSound();
				
				MyGirl.commandMgr.ykq.StroyRun(MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID());
			}
		}
		//强制删除引导界面
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		//继续进行引导流程
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
	}

	//===================================
	//*    StroyLineGirlInfo
	//===================================
	public void StroyLineGirlInfo(List<string> _parList){
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>(); //获取Canvas容器属性
		
		GameObject girlInfoBtn = MyGirl.sceneMgr.ykq.ui.stroyLine.girlInfo.faceBtn.gameObject; //获取需要创建的UGUI对象

		if(girlInfoBtn != null && canvas != null){
			//检查引导参数列表
			string handEffect = null;
			string effect = null;
			if(_parList != null && _parList.Count >= 2){
				handEffect = _parList[0]; //获取引导箭头资源路径
				effect = _parList[1]; //获取引导区域标识资源路径
			}

			GameObject obj = GameObject.Instantiate(girlInfoBtn, guidePage.transform) as GameObject;

			//设置对象显示比例
			obj.transform.localScale = Vector3.one;

			//获取设置对象位置
			Vector2 pos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(girlInfoBtn.transform.position.x, girlInfoBtn.transform.position.y));
			RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);

			obj.transform.localPosition = new Vector3(pos.x, pos.y, 0f);

			//为引导层添加事件
			Button btn = obj.GetComponent<Button>();
			if(btn != null){
				btn.onClick.AddListener(StroyLineGirlInfoClick);
			}

			//创建引导特效
			if(!string.IsNullOrEmpty(handEffect)){
				guidePage.CreateEffect(handEffect, obj.transform.localPosition, guidePage.transform, 0f);
			}

			if(!string.IsNullOrEmpty(effect)){
				guidePage.CreateEffect(effect, obj.transform.localPosition, guidePage.transform, 0f);
			}

			guideGameObjList.Add(obj);
		}
	}

	void StroyLineGirlInfoClick(){
		MyGirl.sound.PlayBtnSound();
		// Opens the role info panel before the guide page is removed and the next step starts.
		MyGirl.sceneMgr.ykq.ui.roleInfo.Show();
		//强制删除引导界面
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		//继续进行引导流程
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
	}

	//===================================
	//*    StroyLineUnlockItem
	//===================================
	public void StroyLineFirstUnlockItem(List<string> _parList){
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>(); //获取Canvas容器属性
		
		// The first locked item is looked up when the step is built. If it is null, nothing is
		// cloned and the step returns an empty list.
		YKQUiStroyLineItem stroyLineItem = MyGirl.sceneMgr.ykq.ui.stroyLine.GetStroyLineFirstLockItem(); //获取需要创建的UGUI对象

		if(stroyLineItem != null && canvas != null){
			//检查引导参数列表
			string handEffect = null;
			string effect = null;
			if(_parList != null && _parList.Count >= 2){
				handEffect = _parList[0]; //获取引导箭头资源路径
				effect = _parList[1]; //获取引导特效资源路径
			}

			GameObject obj = GameObject.Instantiate(stroyLineItem.gameObject, guidePage.transform) as GameObject;

			//设置对象显示比例
			obj.transform.localScale = Vector3.one;

			//获取设置对象位置
			Vector2 pos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(stroyLineItem.transform.position.x, stroyLineItem.transform.position.y));
			RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);

			obj.transform.localPosition = new Vector3(pos.x, pos.y, 0f);

			//为引导层添加事件
			YKQUiStroyLineItem tempYKQUiStroyLineItem = obj.GetComponent<YKQUiStroyLineItem>();
			// The clone is a copy of a YKQUiStroyLineItem, so the listener is put on its itemBtn
			// instead of on a Button looked up on the root.
			tempYKQUiStroyLineItem.itemBtn.onClick.AddListener(StroyLineFirstUnlockItemClick);

			//获取特效位置
			Vector3 effectLocalPos = obj.transform.localPosition;
			// Effects move right by half the item width and down by half its height from the
			// clone's position. For example, width 200 and height 100 at (10, 20) gives (110,
			// -30).
			effectLocalPos.x += tempYKQUiStroyLineItem.GetWidth() / 2f;
			effectLocalPos.y -= tempYKQUiStroyLineItem.GetHeight() / 2f;

			//创建引导特效
			if(!string.IsNullOrEmpty(handEffect)){
				guidePage.CreateEffect(handEffect, effectLocalPos, guidePage.transform, 0f);
			}

			if(!string.IsNullOrEmpty(effect)){
				guidePage.CreateEffect(effect, effectLocalPos, guidePage.transform, 0f);
			}

			guideGameObjList.Add(obj);
		}
	}

	void StroyLineFirstUnlockItemClick(){
		// The locked item is fetched again at click time, and ItemClick runs on the real item, not
		// on the clone. If none is found, the guide is only closed and advanced.
		YKQUiStroyLineItem stroyLineItem = MyGirl.sceneMgr.ykq.ui.stroyLine.GetStroyLineFirstLockItem(); //获取需要创建的UGUI对象

		if(stroyLineItem != null){
			stroyLineItem.ItemClick();
		}

		//强制删除引导界面
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		//继续进行引导流程
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
	}

	//===================================
	//*    StroyLineBackBtn
	//===================================
	public void StroyLineBackBtn(List<string> _parList){
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>(); //获取Canvas容器属性
		
		GameObject backBtn = MyGirl.sceneMgr.ykq.ui.stroyLine.backBtn.gameObject; //获取需要创建的UGUI对象

		if(backBtn != null && canvas != null){
			//检查引导参数列表
			string handEffect = null;
			string effect = null;
			if(_parList != null && _parList.Count >= 2){
				handEffect = _parList[0]; //获取引导箭头资源路径
				effect = _parList[1]; //获取引导特效资源路径
			}

			GameObject obj = GameObject.Instantiate(backBtn, guidePage.transform) as GameObject;

			//设置对象显示比例
			obj.transform.localScale = Vector3.one;

			//获取设置对象位置
			Vector2 pos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(backBtn.transform.position.x, backBtn.transform.position.y));
			RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);

			obj.transform.localPosition = new Vector3(pos.x, pos.y, 0f);

			//为引导层添加事件
			Button btn = obj.GetComponent<Button>();
			if(btn != null){
				btn.onClick.AddListener(StroyLineBackBtnClick);
			}

			//创建引导特效
			if(!string.IsNullOrEmpty(handEffect)){
				guidePage.CreateEffect(handEffect, obj.transform.localPosition, guidePage.transform, 0f);
			}

			if(!string.IsNullOrEmpty(effect)){
				// Unlike the other steps, the area effect here gets -180 as its last argument
				// while the hand effect keeps 0.
				guidePage.CreateEffect(effect, obj.transform.localPosition, guidePage.transform, -180f);
			}

			guideGameObjList.Add(obj);
		}
	}

	void StroyLineBackBtnClick(){
		// Runs the real back button logic before removing the guide page and moving on.
		MyGirl.sceneMgr.ykq.ui.stroyLine.BackBtnClick();
		//强制删除引导界面
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		//继续进行引导流程
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
	}

	//===================================
	//*    StroyLineUnlockTip
	//===================================
	public void StroyLineUnlockTip(List<string> _parList){
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>(); //获取Canvas容器属性
		
		GameObject unlockTip = MyGirl.sceneMgr.ykq.ui.stroyLine.unlockTip.gameObject; //获取需要创建的UGUI对象

		if(unlockTip != null && canvas != null){
			//检查引导参数列表
			string handEffect = null;
			// Only one parameter is read here: the pointer effect name.
			if(_parList != null && _parList.Count >= 1){
				handEffect = _parList[0]; //获取引导箭头资源路径
			}

			GameObject obj = GameObject.Instantiate(unlockTip, guidePage.transform) as GameObject;

			//设置对象显示比例
			obj.transform.localScale = Vector3.one;

			//获取设置对象位置
			Vector2 pos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(unlockTip.transform.position.x, unlockTip.transform.position.y));
			RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);

			obj.transform.localPosition = new Vector3(pos.x, pos.y, 0f);
			
			// Only direct children are searched. Each child named exactly "Tip" gets the pointer
			// effect at its own origin, so a nested Tip is not matched and several direct Tips
			// each get one.
			int tipCount = obj.transform.childCount;

			if(tipCount > 0){
				for (int i = 0; i < tipCount; i ++) {
					Transform child = obj.transform.GetChild(i);

					if(child.name == "Tip"){
						if(!string.IsNullOrEmpty(handEffect)){
							guidePage.CreateEffect(handEffect, Vector3.zero, child, 0f);
						}
					}
				}
			}

			// No click handler is attached to this clone, so nothing on it calls NextGuide.
			guideGameObjList.Add(obj);
		}
	}
}
