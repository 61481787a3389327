/*
 * Provides only the shared reflection dispatcher for the wardrobe guide. GuideFunction stores
 * guidePage, creates an empty guideGameObjList, calls the public method named by _key with the
 * comma-split _par and returns the list. No wardrobe step methods are declared in this class, so a
 * key only matches its own public members or inherited ones.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Reflection;

public class YKQUiGuideFunctionWardrobe : MonoBehaviour {
	//===============================Variable===============
	List<GameObject> guideGameObjList; //需要引导的UGUI对象
	YKQUiGuidePage guidePage;     //引导面板控制脚本

	//================================Function=============
	public void Init(){
	}

	public List<GameObject> GuideFunction(string _key, string _par, YKQUiGuidePage _guidePage){
		if(_guidePage != null){
			guidePage = _guidePage; //设置当前面板对象

			// When the key matches no public method, GuideFunction returns null instead of a list,
			// which separates an unknown step from one that added no objects.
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
}
