/*
 * Builds the tutorial overlay for the settlement screen. GuideFunction looks up a public method by
 * the name in _key, splits _par on commas and calls that method with the list. Each step method
 * clones a live settlement control onto the guide page at the same on-screen spot, adds optional
 * effects and appends the clone to guideGameObjList, which GuideFunction returns. guidePage and
 * guideGameObjList are set by GuideFunction before the step runs, so step methods must be reached
 * through it. Clicking the cloned OK button runs the real settlement logic, then deletes the guide
 * page and advances the guide.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Reflection;

public class YKQUiGuideFunctionSettlement : MonoBehaviour {
	//===============================Variable===============
	List<GameObject> guideGameObjList; //需要引导的UGUI对象
	YKQUiGuidePage guidePage;     //引导面板控制脚本

	//================================Function=============
	public void Init(){
	}

	/// <summary>
	/// Returns null when _guidePage is null or no public method matches _key. Otherwise it returns
	/// a fresh list, which is empty if the step's own checks fail and it adds nothing.
	/// </summary>
	public List<GameObject> GuideFunction(string _key, string _par, YKQUiGuidePage _guidePage){
		if(_guidePage != null){
			guidePage = _guidePage; //设置当前面板对象

			// GetMethod(string) only sees public members, so private click handlers such as
			// SettlementBtnClick can never be chosen as a step by key.
			MethodInfo methodInfo = this.GetType().GetMethod(_key); //通过反射获取到功能函数

			if(methodInfo != null){
				guideGameObjList = new List<GameObject>(); //初始化引导UGUI对象列表

				List<string> parList = MyGirl.utilString.CutString(_par, ','); //将拿到的引导参数进行分割

				object[] parameters = new object[]{parList};

				// The step writes into guideGameObjList, so the list must be created before this
				// call and is read back only after it returns.
				methodInfo.Invoke(this, parameters); //执行功能函数

				return guideGameObjList; //返回引导UGUI对象列表
			}
		}

		return null;
	}

	//===================================
	//*    SettlementBtn
	//===================================
	public void SettlementBtn(List<string> _parList){
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>(); //获取Canvas容器属性

		GameObject okBtn = MyGirl.sceneMgr.ykq.ui.settlement.okBtn.gameObject; //获取需要创建的UGUI对象

		if(okBtn != null && canvas != null){
			//检查引导参数列表
			string handEffect = null;
			string effect = null;

			// With fewer than two parameters, for example a single entry, both names stay null and
			// no effect is created; entries after the second are ignored.
			if(_parList != null && _parList.Count >= 2){
				handEffect = _parList[0]; //获取手指特效资源路径
				effect = _parList[1]; //获取引导特效资源路径
			}

			// The clone is parented to the guide page, so it draws on the overlay while the real
			// button stays where it is underneath.
			GameObject obj = GameObject.Instantiate(okBtn, guidePage.transform) as GameObject;

			//设置对象显示比例
			obj.transform.localScale = Vector3.one;
			
			//获取设置对象位置
			Vector2 pos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(okBtn.transform.position.x, okBtn.transform.position.y));
			// Converts the original button's world position to a screen point through the canvas
			// camera, then into the canvas root's local space. That result becomes the clone's
			// local position, so the clone lines up over the original.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);
			
			obj.transform.localPosition = new Vector3(pos.x, pos.y, 0f);

			//为引导层添加事件
			Button btn = obj.GetComponent<Button>();
			if(btn != null){
				// The listener goes on the clone, so the click that finishes this step is the one
				// on the overlay copy.
				btn.onClick.AddListener(SettlementBtnClick);
			}

			//创建引导特效
			if(!string.IsNullOrEmpty(handEffect)){
				// Both effects are placed at the clone's local position under the guide page, so
				// they sit on top of the button.
				guidePage.CreateEffect(handEffect, obj.transform.localPosition, guidePage.transform, 0f);
			}

			if(!string.IsNullOrEmpty(effect)){
				guidePage.CreateEffect(effect, obj.transform.localPosition, guidePage.transform, 0f);
			}

			guideGameObjList.Add(obj);
		}
	}

	/// <summary>
	/// The settlement panel is cleared and hidden first. The story line is told the settlement
	/// ended only when it is active. The guide page is removed before NextGuide starts the next
	/// step.
	/// </summary>
	void SettlementBtnClick(){
		MyGirl.sound.PlayBtnSound();
		MyGirl.sceneMgr.ykq.ui.settlement.Clear();
		MyGirl.sceneMgr.ykq.ui.settlement.Hide();

		if(MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf){
			MyGirl.sceneMgr.ykq.ui.stroyLine.SettlementFinish();
		}
		//强制删除引导界面
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		//继续进行引导流程
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
	}

	//===================================
	//*    SettlementItem
	//===================================
	public void SettlementItem(List<string> _parList){
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>(); //获取Canvas容器属性
		
		// One clone is made per active item and inactive items are skipped, so the returned list
		// is empty when no item is shown.
		List<YKQUiSettlementItem> itemList = MyGirl.sceneMgr.ykq.ui.settlement.roleItemList;

		if(itemList != null && canvas != null){
			//检查引导参数列表
			string effect = null;
			if(_parList != null && _parList.Count >= 1){
				effect = _parList[0]; //获取引导特效资源路径
			}
			
			for (int i = 0;i < itemList.Count; i ++) {
				if(itemList[i].gameObject.activeSelf){
					GameObject obj = GameObject.Instantiate(itemList[i].gameObject, guidePage.transform) as GameObject;

					//设置对象显示比例
					obj.transform.localScale = Vector3.one;

					//获取设置对象位置
					Vector2 pos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(itemList[i].transform.position.x, itemList[i].transform.position.y));
					RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);
					
					obj.transform.localPosition = new Vector3(pos.x, pos.y, 0f);

					//为引导层添加事件
					Button btn = obj.GetComponent<Button>();
					if(btn != null){
						// Turning the Button off keeps the cloned item from reacting to clicks,
						// and no listener is attached, so these clones are for display only.
						btn.enabled = false; //禁用此按钮
					}

					//创建引导特效
					Image[] imgList = obj.GetComponentsInChildren<Image>();
					// GetComponentsInChildren includes the clone's own Image if it has one, so
					// index 1 is the second Image found. The effect is placed in that Image's
					// parent space at its local position.
					if(imgList != null && imgList.Length > 1){
						guidePage.CreateEffect(effect, imgList[1].transform.localPosition, imgList[1].transform.parent, 0f);
					}

					Text[] textList = obj.GetComponentsInChildren<Text>();
					if(textList != null){
						for (int j = 0; j < textList.Length; j ++) {
							// Every Text under the clone is forced to white.
							textList[j].color = Color.white;
						}
					}

					guideGameObjList.Add(obj);
				}
			}
		}
	}
}
