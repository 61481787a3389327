/*
 * Holds one week page of the sign-in view: its day cells and a horizontal slide animation. SetData
 * reads the week's config rows and hands each one to the day cell whose day matches; UpdateUi and
 * ClearDayEquipTip pass through to the cells. MoveLeft or MoveRight set a target x and start a
 * slide, which Run advances by a fixed step on each call. When the page reaches or passes the
 * target, it either snaps to the target or, if SetIsMoveDel was set, only raises the flag returned
 * by IsDel. Init resets the movement state and initialises every cell, and must run before the
 * other calls.
 */
#define UNITY_EDITOR
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*
 // 签到 周
 */
 
public class YKQUiSignWeek : MonoBehaviour 
{
    public Image weekImg;  // 周背景

    /// <summary>
    /// Cells are filled by matching their day field, so the order of this list does not matter.
    /// </summary>
    public List<YKQUiSignDay> dayList;

    //-----------------------------------------
    private const float MOVE_SPEED = 30f;

    // 移动类型
    private enum MoveType
    {
        /// <summary>
        /// No slide has been requested; Run moves nothing in this state.
        /// </summary>
        NULL,
        LEFT,
        RIGHT
    }

    private int week;
    
    /// <summary>
    /// Local x position where the slide stops; Run compares it with transform.localPosition.x.
    /// </summary>
    private float targetX;
    
    /// <summary>
    /// Set only when a slide ends with isMoveDel on. This class never destroys itself; the flag is
    /// only reported through IsDel.
    /// </summary>
    private bool isDel;         // 是否销毁物体

    private bool isMoving;      // 是否在运动状态

    private bool isMoveDel;     // 移动后是否销毁物体

    private MoveType moveType;

    public void Init () 
    {
        targetX = 0;
        isDel = false;
        isMoving = false;
        isMoveDel = false;
        moveType = MoveType.NULL;
        
        if(dayList != null)
        {
            for(int i = 0 ; i < dayList.Count ; i++)
            {
                dayList[i].Init();
            }
        }
    }
    
    /// <summary>
    /// The step ignores _time and moves MOVE_SPEED units per call. Moving left from x 0 to a target
    /// of -100 gives -30, -60, -90, -120; the next call sees -120 &lt;= -100, stops, and snaps to
    /// -100 or flags deletion.
    /// </summary>
    public void Run (float _time) 
    {
        if(isMoving)
        {
            Vector3 position = transform.localPosition;
            if(moveType == MoveType.LEFT)
            {
                if(position.x <= targetX)
                {
                    isMoving = false;
                    if(isMoveDel) // 如果移动后销毁物体 , 那么就直接销毁物体，不接着移动到目标位置了
                    {
                        isDel = true;
                    }   
                    else
                    {
                        position.x = targetX;
                        transform.localPosition = position;
                    }
                }
                else
                {
                    position.x -= MOVE_SPEED;
                    transform.localPosition = position;
                }
            }
            else if(moveType == MoveType.RIGHT)
            {
                // Mirrors the left case: the slide stops once x reaches or passes the target from
                // below.
                if(position.x >= targetX)
                {
                    isMoving = false;
                    if(isMoveDel) // 如果移动后销毁物体 , 那么就直接销毁物体，不接着移动到目标位置了
                    {
                        isDel = true;
                    }   
                    else
                    {
                        position.x = targetX;
                        transform.localPosition = position;
                    }
                }
                else
                {
                    position.x += MOVE_SPEED;
                    transform.localPosition = position;
                }
            }
        }
    }
    
    // 更新界面
    public void UpdateUi () 
    {
        if(dayList != null)
        {
            for(int i = 0 ; i < dayList.Count ; i++)
            {
                dayList[i].UpdateUi();
            }
        }
    }
    
    /// <summary>
    /// GetSign may return rows from other weeks, and those are skipped. Each matching row goes to
    /// every cell with the same day. The index counts these assignments, and the loop stops once
    /// that count reaches the number of cells.
    /// </summary>
    public void SetData (int _week)
    {
        week = _week;
        
        List<ConfigDefYKQ.YKQSignin> dataList = MyGirl.configMgr
                                                        .ykq
                                                        .GetSign (week);
        // 初始化7天数据
        if (dataList != null && dayList != null) 
        {
            int index = 0;
            for (int i = 0 ; i < dataList.Count ; i++)
            {
                if(index >= dayList.Count)
                {
                    break;
                }
                
                if(week != dataList[i].week)
                {
                    continue;
                }
                
                for(int j = 0 ; j < dayList.Count ; j++)
                {
                    if(dayList[j].day == dataList[i].day)
                    {
                        dayList[j].SetData(week, dataList[i]);
                        index++;
                    }
                }
            }
        }
    }
    
    // 清除界面物品提示
    public void ClearDayEquipTip(YKQUiSignDay _day = null)
    {
        // A null argument clears every cell's tooltip. Passing a cell keeps that cell's tooltip,
        // which the day cell relies on when it opens its own tooltip.
        if(dayList != null)
        {
            if(_day == null)
            {
                for(int i = 0 ; i < dayList.Count ; i++)
                {
                    dayList[i].ClearEquipTip();
                }
            }
            else
            {
                for(int i = 0 ; i < dayList.Count ; i++)
                {
                    if(dayList[i] == _day)
                    {
                        continue;
                    }

                    dayList[i].ClearEquipTip();
                }
            }
        }
    }
    
    // 想左移动
    public void MoveLeft (float _targetX)
    {
        // Calling this during a slide just retargets it; the page carries on from its current
        // position.
        targetX = _targetX;
        
        moveType = MoveType.LEFT;

        isMoving = true;
    }
    
    // 想右移动
    public void MoveRight (float _targetX)
    {
        targetX = _targetX;
        
        moveType = MoveType.RIGHT;

        isMoving = true;
    }
    
    // 设置 移动后是否销毁物体
    public void SetIsMoveDel (bool _isMoveDel)
    {
        // Only read when a slide ends, so it must be set before the page reaches its target.
        isMoveDel = _isMoveDel;
    }
    
    // 获取宽度
    public float GetWidht ()
    {
        // Returns the unscaled rect width of the week background.
        return weekImg.rectTransform.rect.width;
    }
    
    // 是否销毁物体
    public bool IsDel () 
    {
        return isDel;
    }
    
    // 是否在运动状态
    public bool IsMoving () 
    {
        return isMoving;
    }
}
