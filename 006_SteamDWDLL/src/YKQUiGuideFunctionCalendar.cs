/*
 * Builds the calendar screen's tutorial steps by copying live calendar controls onto a guide page,
 * so the player clicks the highlighted copy. GuideFunction finds a public step method by the name
 * in _key, splits _par on commas and passes the pieces to it. The step clones its target control
 * under the guide page, lines it up over the original, wires a click handler, may spawn effects,
 * and appends the clone to guideGameObjList, which GuideFunction returns. Each click handler plays
 * the button sound, performs the real calendar action, then removes the guide page and advances to
 * the next guide.
 */
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 引导功能-日历
/// </summary>
public class YKQUiGuideFunctionCalendar : MonoBehaviour
{
	/// <summary>
	/// Clones made by the current step; replaced with a fresh list on each GuideFunction call that
	/// finds a method, so clones from earlier steps are no longer held here.
	/// </summary>
	private List<GameObject> guideGameObjList;
	/// <summary>
	/// Parent for every clone and host of CreateEffect; set by GuideFunction, so a step method must
	/// not run before GuideFunction has stored a page.
	/// </summary>
	private YKQUiGuidePage guidePage;

	/// <summary>
	/// Event id chosen by CalendarMainEvent and read back by CalendarMainEventClick to find the
	/// same event button; 0 after Init and after that click.
	/// </summary>
	private int mainStroyID;

	public void Init()
	{
		mainStroyID = 0;
	}

	/// <summary>
	/// Returns null when _guidePage is null or no public instance method named _key exists;
	/// GetMethod finds only public members, so the private click handlers are never reached this
	/// way. Otherwise it returns the list the step filled, which is empty when the step found no
	/// target. Example: _key "CalendarRunBtn" with _par "a,b" calls CalendarRunBtn with ["a","b"].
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
            // The split list is passed as the single argument, matching the one List<string>
            // parameter each step method takes.
            object[] tempList = { parList };
            method.Invoke( this, tempList );

            //3、路口返回
            return guideGameObjList;
		}

		return( null );
	}

	public void CalendarEventCurrentImg( List<string> _parList )
	{
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
		// A null target skips the whole step, leaving the returned list empty.
		GameObject obj = MyGirl.sceneMgr.ykq.ui.calendar.week.GetCurrentImg();
		if( obj != null && canvas != null )
        {
        	string tagrtGudieEffect = null;
			// Only the first entry is used here, as the guide effect name; a null or empty list
			// means no effect.
			if( _parList != null && _parList.Count >= 1 )
			{
				tagrtGudieEffect = _parList[0];
			}

			// The clone carries the original's components, including its Button, but is reset to
			// unit scale because it now sits under the guide page instead of its original parent.
			GameObject tempObj = GameObject.Instantiate( obj, guidePage.transform );
        	tempObj.transform.localScale = Vector3.one;
            // The world position is taken to screen space through the canvas camera, then back
            // into canvasRoot's local rectangle. The result is used as the clone's local position,
            // so the copy covers the original when the guide page shares canvasRoot's coordinate
            // space.
            Vector2 canvasScreenPos = RectTransformUtility.WorldToScreenPoint( canvas.worldCamera, new Vector2( obj.transform.position.x, obj.transform.position.y ) ); 
            RectTransformUtility.ScreenPointToLocalPointInRectangle( MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), canvasScreenPos, canvas.worldCamera, out canvasScreenPos ); 
            tempObj.transform.localPosition = new Vector3( canvasScreenPos.x, canvasScreenPos.y, 0 );            

			Button objBtn = tempObj.GetComponent<Button>();
			if( objBtn != null )
			{
				// This copy uses the run button's handler, so clicking the current-day image
				// starts the current event.
				objBtn.onClick.AddListener( CalendarRunBtnClick );
			}
			
			if( !string.IsNullOrEmpty( tagrtGudieEffect ) )
			{
				guidePage.CreateEffect( tagrtGudieEffect, tempObj.transform.localPosition, guidePage.transform, 0.0f );
			}

			guideGameObjList.Add( tempObj );
		}
	}

	/// <summary>
	/// Same pattern as CalendarEventCurrentImg, but it takes [0] guide effect and [1] select
	/// effect; with fewer than two entries both stay null and no effect is spawned.
	/// </summary>
	public void CalendarRunBtn( List<string> _parList )
	{
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
		GameObject obj = MyGirl.sceneMgr.ykq.ui.calendar.week.runBtn.gameObject;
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
				objBtn.onClick.AddListener( CalendarRunBtnClick );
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
	/// Reads the current event from calendar data and runs it by id, day and start time. It removes
	/// the guide page before asking for the next guide, so the next step is built after this page
	/// is gone.
	/// </summary>
	private void CalendarRunBtnClick()
	{
		MyGirl.sound.PlayBtnSound();

		YKQDataCalendarCurrentEvent currentEvent = MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent(); 
		MyGirl.commandMgr.ykq.EventRun( currentEvent.eventID, currentEvent.day, currentEvent.startTime );
		
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();			
	}

	/// <summary>
	/// Clones the back button of the calendar's info panel, with parameters as in CalendarRunBtn;
	/// the select effect gets -180 as its last argument instead of 0.
	/// </summary>
	public void CalendarBackBtn( List<string> _parList )
	{
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
		GameObject obj = MyGirl.sceneMgr.ykq.ui.calendar.myInfo.backBtn.gameObject;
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
				objBtn.onClick.AddListener( CalendarBackBtnClick );
			}

			if( !string.IsNullOrEmpty( tagrtGudieEffect ) )
			{
				guidePage.CreateEffect( tagrtGudieEffect, tempObj.transform.localPosition, guidePage.transform, 0.0f );
			}
			
			if( !string.IsNullOrEmpty( tagrtSelectEffect ) )
			{
				guidePage.CreateEffect( tagrtSelectEffect, tempObj.transform.localPosition, guidePage.transform, -180.0f );
			}

			guideGameObjList.Add( tempObj );
		}
	}

	/// <summary>
	/// Restarts the index background video and closes the calendar before the guide moves on.
	/// </summary>
	private void CalendarBackBtnClick()
	{
		MyGirl.sound.PlayBtnSound();

		MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
		MyGirl.sceneMgr.ykq.ui.calendar.Close();	
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
	}

	/// <summary>
	/// Needs at least two entries: [0] event id and [1] whether the copy is clickable, with an
	/// optional [2] guide effect. int.Parse and bool.Parse throw on text they cannot read. Example:
	/// "12,false,fx" stores 12 in mainStroyID, clones that event's button with its Button disabled,
	/// and spawns effect fx.
	/// </summary>
	public void CalendarMainEvent( List<string> _parList )
	{
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
		if( _parList != null && _parList.Count >= 2 && canvas != null )
		{
			// Kept in the field because the click handler takes no arguments and must find the
			// same event later.
			mainStroyID = int.Parse( _parList[0] );
            bool isActiveBtn = bool.Parse( _parList[1] );
        	string tagrtGudieEffect = null;
			if( _parList.Count >= 3 )
			{
				tagrtGudieEffect = _parList[2];
			}
			
			YKQUiCalendarEventBtn uiCalendarEventBtn = MyGirl.sceneMgr.ykq.ui.calendar.week.GetEventObj( mainStroyID );
			if( uiCalendarEventBtn != null )
			{
				GameObject tempObj = GameObject.Instantiate( uiCalendarEventBtn.gameObject, guidePage.transform );
				tempObj.transform.localScale = Vector3.one;
				Vector2 canvasScreenPos = RectTransformUtility.WorldToScreenPoint( canvas.worldCamera, new Vector2( uiCalendarEventBtn.transform.position.x, uiCalendarEventBtn.transform.position.y ) ); 
				RectTransformUtility.ScreenPointToLocalPointInRectangle( MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), canvasScreenPos, canvas.worldCamera, out canvasScreenPos ); 
				tempObj.transform.localPosition = new Vector3( canvasScreenPos.x, canvasScreenPos.y, 0 );

				Button objBtn = tempObj.GetComponent<Button>();
				if( objBtn != null )
				{
                    if( isActiveBtn )
                    {
                        objBtn.onClick.AddListener( CalendarMainEventClick );
                    }
                    else
                    {
                        // Disabling the Button leaves the copy visible but not clickable, so no
                        // handler in this class advances the guide from this copy.
                        objBtn.enabled = false;
                    }
				}
				
                if( !string.IsNullOrEmpty( tagrtGudieEffect ) )
                {
					guidePage.CreateEffect( tagrtGudieEffect, tempObj.transform.localPosition, guidePage.transform, 0.0f );
				}		

				guideGameObjList.Add( tempObj );
			}
		}
	}

	/// <summary>
	/// Looks up the event button again by the stored id and selects it through the week view. It
	/// then clears the id and advances the guide.
	/// </summary>
	private void CalendarMainEventClick()
	{
		YKQUiCalendarEventBtn uiCalendarEventBtn = MyGirl.sceneMgr.ykq.ui.calendar.week.GetEventObj( mainStroyID );

        MyGirl.sound.PlayBtnSound();
		MyGirl.sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect( uiCalendarEventBtn, true );
		mainStroyID = 0;
		
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();			
	}

	/// <summary>
	/// Entry [0] is the clickable flag, and the effects are read only when there are at least three
	/// entries, so "true,fx" gives a clickable copy with no effects. The target is the week view's
	/// current event button rather than one picked by id.
	/// </summary>
	public void CalendarCurrentEvent( List<string> _parList )
	{
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
		if( _parList != null && _parList.Count >= 1 && canvas != null )
		{
			bool isActiveBtn = bool.Parse( _parList[0] );
        	string tagrtGudieEffect = null;
        	string tagrtSelectEffect = null;
			if( _parList.Count >= 3 )
			{
				tagrtGudieEffect = _parList[1];
				tagrtSelectEffect = _parList[2];
			}
			
			YKQUiCalendarEventBtn uiCalendarEventBtn = MyGirl.sceneMgr.ykq.ui.calendar.week.GetCurrentEvent();
			if( uiCalendarEventBtn != null )
			{
				GameObject tempObj = GameObject.Instantiate( uiCalendarEventBtn.gameObject, guidePage.transform );
				tempObj.transform.localScale = Vector3.one;
				Vector2 canvasScreenPos = RectTransformUtility.WorldToScreenPoint( canvas.worldCamera, new Vector2( uiCalendarEventBtn.transform.position.x, uiCalendarEventBtn.transform.position.y ) ); 
				RectTransformUtility.ScreenPointToLocalPointInRectangle( MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), canvasScreenPos, canvas.worldCamera, out canvasScreenPos ); 
				tempObj.transform.localPosition = new Vector3( canvasScreenPos.x, canvasScreenPos.y, 0 );

				Button objBtn = tempObj.GetComponent<Button>();
				if( objBtn != null )
				{
                    if( isActiveBtn )
                    {
                        objBtn.onClick.AddListener( CalendarCurrentEventClick );
                    }
                    else
                    {
                        objBtn.enabled = false;
                    }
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
	}

	/// <summary>
	/// Selects the current event button in the week view as the real button would, then advances
	/// the guide.
	/// </summary>
	private void CalendarCurrentEventClick()
	{
		YKQUiCalendarEventBtn uiCalendarEventBtn = MyGirl.sceneMgr.ykq.ui.calendar.week.GetCurrentEvent();

        MyGirl.sound.PlayBtnSound();
		MyGirl.sceneMgr.ykq.ui.calendar.week.DayEventBtnSelect( uiCalendarEventBtn, true );
		
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();			
	}

	/// <summary>
	/// Clones the face button from the girl info panel, with [0] guide effect and [1] select effect
	/// as in CalendarRunBtn.
	/// </summary>
	public void CalendarGirlInfo( List<string> _parList )
	{
		Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        GameObject obj = MyGirl.sceneMgr.ykq.ui.calendar.girlInfo.faceBtn.gameObject;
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
				objBtn.onClick.AddListener( CalendarGirlInfoClick );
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
	/// Opens the role info view before the guide page is removed and the next guide starts.
	/// </summary>
	private void CalendarGirlInfoClick()
	{
        MyGirl.sound.PlayBtnSound();

		MyGirl.sceneMgr.ykq.ui.roleInfo.Show();
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
		MyGirl.sceneMgr.ykq.ui.guide.NextGuide();			
	}
}
