/*
 * Answers yes-or-no guide conditions: Fun looks up a public check method by name through
 * reflection, runs it with the comma-cut parameters, and returns the isRight flag that check set;
 * an unknown name gives false.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;
using UnityEngine.UI;

public class YJUiGuideFunCheck : MonoBehaviour
{
	public YJUiGuideFunCheck(){}

	/// <summary>
	/// 初始化
	/// </summary>
	public void Init()
	{
		isRight = false;
	}
	/// <summary>
	/// fun的总调用
	/// </summary>
	/// <param name="_key">Key.</param>
	/// <param name="_par">parameter.</param>
	public bool Fun(string _key , string _par)
	{
        MethodInfo methodInfo = this.GetType().GetMethod(_key);
        if (methodInfo != null)
        {
            // Cleared before each call so a check that sets nothing yields false.
            isRight = false;
            List<string> parList = MyGirl.utilString.CutString(_par, ',');
            object[] parameters = new object[] { parList };
            methodInfo.Invoke(this, parameters);
            return isRight;
        }
        return false;
	}

    private bool isRight = false;
    /// <summary>
    /// 事件是否完成
    /// </summary>
    /// <param name="_parList"></param>
    public void IsFinishEvent(List<string> _parList)
    {
        isRight = false;
        if (_parList != null && _parList.Count >= 1)
        {
            // int.Parse throws on a non-numeric first entry.
            int id = int.Parse(_parList[0]);

            int currEventID = MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID();
            int currEventState = MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventState();
            // True for an unlocked event that is not current, or for the current event only when
            // its state is 2; for id 5 as current event with state 1, the result is false.
            if (MyGirl.sceneMgr.yj.data.stroyLine.IsUnlock(id) && id != currEventID)
            {
                isRight = true;
            }
            else if (MyGirl.sceneMgr.yj.data.stroyLine.IsUnlock(id) && (id == currEventID) && currEventState == 2)
            {
                isRight = true;
            }
        }
    }
}
