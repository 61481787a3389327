/*
 * Builds the tutorial overlay for story dialogue using the same reflection dispatch as the other
 * guide classes. GuideFunction sets guidePage and a fresh guideGameObjList, then calls the public
 * method named by _key with the comma-split parameters. StroyBg covers the whole canvas with an
 * almost invisible clickable image that advances the dialogue, removes the guide page and moves to
 * the next guide step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Reflection;

public class YKQUiGuideFunctionStroyDialogueContent : MonoBehaviour {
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
	//*    StroyBg
	//===================================
	public void StroyBg(List<string> _parList){
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>(); //获取Canvas容器属性
		
		// If the canvas root, its Canvas or the image template is missing, the step adds nothing
		// and GuideFunction returns an empty list.
		if(MyGirl.resourcesMgr.lab.canvasRoot != null && canvas != null && MyGirl.sceneMgr.ykq.resources.imgObj != null){
			//获取可用空间大小
			Rect canvasRect = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect;

			//检查引导参数列表
			string handEffect = null;
			string effect = null;
			if(_parList != null && _parList.Count >= 2){
				handEffect = _parList[0]; //获取引导箭头资源路径
				effect = _parList[1]; //获取引导特效资源路径
			}

			GameObject obj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, guidePage.transform) as GameObject;

			//设置对象显示比例
			obj.transform.localScale = Vector3.one;
			// The copy sits at the guide page's origin and is then sized to the full canvas rect,
			// so clicks anywhere on the overlay hit it.
			obj.transform.localPosition = Vector3.zero;

			//扩大图片的可点击范围,使图片铺满整个引导空间大小
			Image btnImg = obj.GetComponent<Image>();
			btnImg.rectTransform.sizeDelta = new Vector2(canvasRect.width, canvasRect.height);
			Color color = btnImg.color;
			color.a = 0.01f; //设置图片显示透明度，这里不能把图片设置全透明，因为按钮是需要UGUI格子来接受用户点击的
			btnImg.color = color;

			//为引导层添加事件
			Button btn = obj.AddComponent<Button>();
			btn.onClick.AddListener(StroyBgClick); //往按钮注册函数

			//创建引导特效
			if(!string.IsNullOrEmpty(handEffect)){
				// x is width/2 - width/4, which is a quarter of the width. For a 1920x1080 canvas
				// rect, both effects go to (480, 216) in the guide page's local space.
				guidePage.CreateEffect(handEffect, new Vector3(canvasRect.width / 2f - canvasRect.width / 4f, canvasRect.height * 0.2f, 0f), guidePage.transform, 0f);
			}

			if(!string.IsNullOrEmpty(effect)){
				guidePage.CreateEffect(effect, new Vector3(canvasRect.width / 2f - canvasRect.width / 4f, canvasRect.height * 0.2f, 0f), guidePage.transform, 0f);
			}

			guideGameObjList.Add(obj);
		}
	}

	/// <summary>
	/// The real dialogue click runs first, then the guide page is deleted and the guide advances.
	/// </summary>
	void StroyBgClick(){
		MyGirl.sceneMgr.ykq.ui.stroy.dialogue.BtnClick();
		//强制删除引导界面
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		//继续进行引导流程
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
	}
}
