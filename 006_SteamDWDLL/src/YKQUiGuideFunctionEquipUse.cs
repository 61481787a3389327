/*
 * Builds the tutorial step that highlights the use button of the bag's equip-use page. It uses the
 * same reflection dispatch as the other guide-function classes. EquipUseBtn clones the button onto
 * the guide page and hooks EquipUseBtnClick, which triggers the page's use action and then moves
 * the guide on.
 */
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 引导功能-道具使用
/// </summary>
public class YKQUiGuideFunctionEquipUse : MonoBehaviour
{
	private List<GameObject> guideGameObjList;
	private YKQUiGuidePage guidePage;

	public void Init()
	{

	}

	/// <summary>
	/// Returns null for a null page or an unknown public method name; otherwise the list
	/// EquipUseBtn filled.
	/// </summary>
	public List<GameObject> GuideFunction( string _key, string _par, YKQUiGuidePage _guidePage )
	{
		//1、数据验证
		if( _guidePage == null )
		{
			return( null ); 
		}

		//2、数据赋值
		guidePage = _guidePage;

		//3、执行方法
		MethodInfo method = GetType().GetMethod( _key );
		if( method != null )
		{
            //1、路口清空
            guideGameObjList = new List<GameObject>();

            //2、路口执行      
            List<string> parList = MyGirl.utilString.CutString( _par, ',' );
            object[] tempList = { parList };
            method.Invoke( this, tempList );

            //3、路口返回
            return guideGameObjList;
		}

		return( null );
	}

	public void EquipUseBtn( List<string> _parList )
	{
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
		GameObject obj = null;
		// The page can be absent; then obj stays null, the step adds nothing, and GuideFunction
		// returns an empty list.
		if( MyGirl.sceneMgr.ykq.ui.bag.GetEquipUsePage() != null )
		{
			obj = MyGirl.sceneMgr.ykq.ui.bag.GetEquipUsePage().useBtn.gameObject;
		}

		if( obj != null && canvas != null )
        {
        	string tagrtGudieEffect = null;
        	string tagrtSelectEffect = null;
			// Effects are read only when both [0] guide effect and [1] select effect are present.
			if( _parList != null && _parList.Count >= 2 )
			{
				tagrtGudieEffect = _parList[0];
				tagrtSelectEffect = _parList[1];
			}

			GameObject tempObj = GameObject.Instantiate( obj, guidePage.transform );
        	tempObj.transform.localScale = Vector3.one;
            Vector2 canvasScreenPos = RectTransformUtility.WorldToScreenPoint( canvas.worldCamera, new Vector2( obj.transform.position.x, obj.transform.position.y ) ); 
            RectTransformUtility.ScreenPointToLocalPointInRectangle( MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), canvasScreenPos, canvas.worldCamera, out canvasScreenPos ); 
            tempObj.transform.localPosition = new Vector3( canvasScreenPos.x, canvasScreenPos.y, 0 );  

			Button objBtn = tempObj.GetComponent<Button>();
			if( objBtn != null )
			{
				objBtn.onClick.AddListener( EquipUseBtnClick );
			}

			if( !string.IsNullOrEmpty( tagrtGudieEffect ) )
			{
				guidePage.CreateEffect( tagrtGudieEffect, tempObj.transform.localPosition, guidePage.transform, 0.0f );
			}
			
			if( !string.IsNullOrEmpty( tagrtSelectEffect ) )
			{
				guidePage.CreateEffect( tagrtSelectEffect, tempObj.transform.localPosition, guidePage.transform, 0.0f );
			}

			guideGameObjList.Add( tempObj );
		}
	}

	/// <summary>
	/// If the equip-use page has closed by the time of the click, nothing happens: the guide page
	/// stays and the guide does not advance.
	/// </summary>
	private void EquipUseBtnClick()
	{
		if( MyGirl.sceneMgr.ykq.ui.bag.GetEquipUsePage() != null )
		{
			MyGirl.sceneMgr.ykq.ui.bag.GetEquipUsePage().UseBtnClick();
			MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
			MyGirl.sceneMgr.ykq.ui.guide.NextGuide();			
		}
	}
}
