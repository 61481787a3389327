/*
 * Builds the tutorial overlay that highlights the story's choice buttons, using the same
 * reflection dispatch as the other guide classes. GuideFunction sets guidePage, creates
 * guideGameObjList, runs the public method named by _key with the comma-split parameters and
 * returns the list. StroySelectList clones every active dialogue button onto the guide page at its
 * on-screen position, turns each clone's Button off and adds an effect. The overlay therefore
 * shows the choices without handling clicks on them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Reflection;

public class YKQUiGuideFunctionStroySelectList : MonoBehaviour {
	//===============================Variable===============
	List<GameObject> guideGameObjList; //需要引导的UGUI对象
	YKQUiGuidePage guidePage;     //引导面板控制脚本

	//================================Function=============
	public void Init(){
	}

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
	//*    StroySelectList
	//===================================
	public void StroySelectList(List<string> _parList){
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>(); //获取Canvas容器属性

		// Inactive entries are skipped, so the returned list holds one clone per visible choice
		// and is empty when none are shown.
		List<YKQUiStroyDialogueBtn> btnList = MyGirl.sceneMgr.ykq.ui.stroy.dialogue.GetDialogueBtnList(); //获取可选列表对象

		if(btnList != null && canvas != null){
			//检查引导参数列表
			string effect = null;
			if(_parList != null && _parList.Count >= 1){
				effect = _parList[0]; //获取引导箭头资源路径
			}
			
			for (int i = 0; i < btnList.Count; i ++) {
				if(btnList[i].gameObject.activeSelf){
					GameObject obj = GameObject.Instantiate(btnList[i].gameObject, guidePage.transform) as GameObject;

					//设置对象显示比例
					obj.transform.localScale = Vector3.one;

					//获取设置对象位置
					Vector2 pos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(btnList[i].transform.position.x, btnList[i].transform.position.y));
					RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);

					obj.transform.localPosition = new Vector3(pos.x, pos.y, 0f);

					//为引导层添加事件
					Button btn = obj.GetComponent<Button>();
					if(btn != null){
						// Disabled so the copies do not respond to clicks; no listener on the
						// clones ends this step.
						btn.enabled = false; //禁用此按钮
					}

					// Unlike the settlement items, the effect is created only when a name was
					// given, and the copies' text colour is left as it is.
					if(!string.IsNullOrEmpty(effect)){
						//创建引导特效
						Image[] imgList = obj.GetComponentsInChildren<Image>();
						if(imgList != null && imgList.Length > 1){
							// The second Image found (index 1, after the root's own Image if it
							// has one) anchors the effect, placed in its parent's space at its
							// local position.
							guidePage.CreateEffect(effect, imgList[1].transform.localPosition, imgList[1].transform.parent, 0f);
						}
					}

					guideGameObjList.Add(obj);
				}
			}
		}
	}
}
