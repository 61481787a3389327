/*
 * Builds the daily screen's tutorial steps. GuideFunction picks a public step method by name,
 * passes it the comma-split parameters, and returns the clones that step adds to guideGameObjList.
 * Each step copies a daily control onto the guide page over the original, hooks a click handler
 * and may spawn effects. The handlers perform the real daily action, then remove the guide page
 * and advance the guide. dailyType carries the chosen select button from DailySelectBtn to its
 * click handler.
 */
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 引导功能-每日
/// </summary>
public class YKQUiGuideFunctionDaily : MonoBehaviour
{
	private List<GameObject> guideGameObjList;
	private YKQUiGuidePage guidePage;

	/// <summary>
	/// Select button type set by DailySelectBtn and used by DailySelectBtnClick to find the same
	/// button; 0 after Init.
	/// </summary>
	private int dailyType;

	public void Init()
	{
		dailyType = 0;
	}

	/// <summary>
	/// Returns null for a null page or an unknown public method name; otherwise the step's list,
	/// which stays empty when the step's target is missing.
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

	/// <summary>
	/// Clones the daily start button; [0] guide effect and [1] select effect are used only when
	/// both are present.
	/// </summary>
	public void DailyStartBtn( List<string> _parList )
	{
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
		GameObject obj = MyGirl.sceneMgr.ykq.ui.daily.startBtn.gameObject;
		if( obj != null && canvas != null )
        {
        	string tagrtGudieEffect = null;
        	string tagrtSelectEffect = null;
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
				objBtn.onClick.AddListener( DailyStartBtnClick );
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
	/// Runs the selected daily type normally or in fast mode depending on the configured
	/// dailyRunType. For any other value no command is issued, but the guide still advances.
	/// </summary>
	private void DailyStartBtnClick()
	{
		MyGirl.sound.PlayBtnSound();

		if( MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == (int)YKQGameConfigDailyRun.RUN )
		{
			//使用原有的
			MyGirl.commandMgr.ykq.DailyRun( MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetDailyType() );
		}
		else if( MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == (int)YKQGameConfigDailyRun.FAST_RUN )
		{
			//使用快速
			MyGirl.commandMgr.ykq.DailyFastRun( MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetDailyType() );
		}
	
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();			
	}
		
	/// <summary>
	/// Both effects here are created with -180 as the last argument, unlike the start button, which
	/// uses 0.
	/// </summary>
	public void DailyBackBtn( List<string> _parList )
	{
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
		GameObject obj = MyGirl.sceneMgr.ykq.ui.daily.backBtn.gameObject;
		if( obj != null && canvas != null )
        {
        	string tagrtGudieEffect = null;
        	string tagrtSelectEffect = null;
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
				objBtn.onClick.AddListener( DailyBackBtnClick );
			}

			if( !string.IsNullOrEmpty( tagrtGudieEffect ) )
			{
				guidePage.CreateEffect( tagrtGudieEffect, tempObj.transform.localPosition, guidePage.transform, -180.0f );
			}
			
			if( !string.IsNullOrEmpty( tagrtSelectEffect ) )
			{
				guidePage.CreateEffect( tagrtSelectEffect, tempObj.transform.localPosition, guidePage.transform, -180.0f );
			}

			guideGameObjList.Add( tempObj );
		}
	}

	/// <summary>
	/// Makes no sound call itself; the daily view's own BackBtnClick performs the back action
	/// before the guide moves on.
	/// </summary>
	private void DailyBackBtnClick()
	{
		MyGirl.sceneMgr.ykq.ui.daily.BackBtnClick();
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();			
	}
	
	/// <summary>
	/// Needs [0] as the daily type, parsed with int.Parse, which throws on non-numeric text; [1]
	/// and [2] are the effects, read only when there are three entries. Example: "2,fx,sel" stores
	/// 2, clones select button 2 and spawns both effects.
	/// </summary>
	public void DailySelectBtn( List<string> _parList )
	{
		if( _parList != null && _parList.Count >= 1 )
		{
			dailyType = int.Parse( _parList[0] );
			Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
			YKQUiDailySelectBtn selectBtn = MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetSelectBtn( dailyType );
			if( selectBtn != null && canvas != null )
			{
				string tagrtGudieEffect = null;
				string tagrtSelectEffect = null;
				if( _parList != null && _parList.Count >= 3 )
				{
					tagrtGudieEffect = _parList[1];
					tagrtSelectEffect = _parList[2];
				}

				GameObject tempObj = GameObject.Instantiate( selectBtn.gameObject, guidePage.transform );
				// Unlike the other steps, the clone keeps the original's local scale instead of
				// unit scale.
				tempObj.transform.localScale = selectBtn.transform.localScale;
				Vector2 canvasScreenPos = RectTransformUtility.WorldToScreenPoint( canvas.worldCamera, new Vector2( selectBtn.transform.position.x, selectBtn.transform.position.y ) ); 
				RectTransformUtility.ScreenPointToLocalPointInRectangle( MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), canvasScreenPos, canvas.worldCamera, out canvasScreenPos ); 
				tempObj.transform.localPosition = new Vector3( canvasScreenPos.x, canvasScreenPos.y, 0 );

				YKQUiDailySelectBtn tempSelectBtn = tempObj.GetComponent<YKQUiDailySelectBtn>();
				// The handler is attached to the component's btn field rather than to a Button on
				// the clone's root.
				tempSelectBtn.btn.onClick.AddListener( DailySelectBtnClick );

				if( !string.IsNullOrEmpty( tagrtGudieEffect ) )
				{
					guidePage.CreateEffect( tagrtGudieEffect, tempObj.transform.localPosition, guidePage.transform, -180.0f );
				}
				
				if( !string.IsNullOrEmpty( tagrtSelectEffect ) )
				{
					guidePage.CreateEffect( tagrtSelectEffect, tempObj.transform.localPosition, guidePage.transform, -180.0f );
				}

				guideGameObjList.Add( tempObj );
			}
		}
	}

	/// <summary>
	/// Looks up the button again by dailyType. If it is not found, no sound or selection happens,
	/// but the guide still advances.
	/// </summary>
	private void DailySelectBtnClick()
	{
		YKQUiDailySelectBtn selectBtn = MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetSelectBtn( dailyType );
		if( selectBtn != null )
		{
			MyGirl.sound.PlayBtnSound();
			MyGirl.sceneMgr.ykq.ui.daily.selectPage.SelectBtnClick( selectBtn );
		}

		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();			
	}
}
