/*
 * Gives the role-info screen the same reflection-based guide dispatch: GuideFunction resolves a
 * public builder by name, passes it the comma-split parameters, and returns the clones it made.
 * RoleInfo clones any mix of six element groups listed on the role-info screen, with their buttons
 * disabled and their text forced to white. RoleInfoCloseBtn clones the close button and attaches a
 * handler that closes the screen and advances the guide. The guidePage and guideGameObjList fields
 * are set by GuideFunction and used by both builders.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 方法提供者 人物详细
/// </summary>
public class YKQUiGuideFunctionRoleInfo : MonoBehaviour
{
	private List<GameObject> guideGameObjList;
    private YKQUiGuidePage guidePage;

    public void Init()
    {
    }

    public List<GameObject> GuideFunction(string _key, string _par, YKQUiGuidePage _guidePage)
    {
        if (_guidePage != null)
        {
            guidePage = _guidePage;
            // Only public methods match, so RoleInfoCloseBtnClick cannot be reached by key. Null
            // comes back for a null page or an unknown key.
            MethodInfo method = GetType().GetMethod(_key);
            if (method != null)
            {
				guideGameObjList = new List<GameObject>();
				List<string> argsList = MyGirl.utilString.CutString(_par, ',');
				object[] objArgs = new object[] { argsList };
                method.Invoke(this, objArgs);

                return guideGameObjList;
            }
        }
        return null;
    }
    /// <summary>
    /// 人物详细
    /// </summary>
    public void RoleInfo(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();

        List<GameObject> talentList = MyGirl.sceneMgr.ykq.ui.roleInfo.guideTalentList;
        List<GameObject> healthList = MyGirl.sceneMgr.ykq.ui.roleInfo.guideHealthList;
        List<GameObject> heartList = MyGirl.sceneMgr.ykq.ui.roleInfo.guideHeartList;
        List<GameObject> girlCharmList = MyGirl.sceneMgr.ykq.ui.roleInfo.guideGirlCharmList;
        List<GameObject> girlHotList = MyGirl.sceneMgr.ykq.ui.roleInfo.guideGirlHotList;
        List<GameObject> girlHeartList = MyGirl.sceneMgr.ykq.ui.roleInfo.guideGirlHeartList;
        // Needs at least six flag pieces, all six lists, and the canvas. Otherwise nothing is
        // built and the list stays empty.
        if (_parList != null && _parList.Count >= 6 && talentList != null && healthList != null && heartList != null
            && girlCharmList != null && girlHotList != null && girlHeartList != null && canvas != null)
        {
            string effect0 = null;

            // An optional seventh piece names the effect placed inside each clone.
            if (_parList.Count >= 7)
            {
                effect0 = _parList[6];
            }

            // bool.Parse accepts "true" or "false" in any case. Any other text throws
            // FormatException, which reaches GuideFunction's caller wrapped by Invoke. For
            // example, "true,false,false,false,false,true,fx" selects talentList and girlHeartList
            // with effect fx.
            bool type0 = bool.Parse(_parList[0]);
            bool type1 = bool.Parse(_parList[1]);
            bool type2 = bool.Parse(_parList[2]);
            bool type3 = bool.Parse(_parList[3]);
            bool type4 = bool.Parse(_parList[4]);
            bool type5 = bool.Parse(_parList[5]);
            // Groups are appended in a fixed order: talent, health, heart, charm, hot, girl heart.
            // An object found in two selected lists is cloned twice.
            List<GameObject> guideList = new List<GameObject>();
            if (type0)
            {
                guideList.AddRange(talentList);
            }
            if (type1)
            {
                guideList.AddRange(healthList);
            }
            if (type2)
            {
                guideList.AddRange(heartList);
            }
            if (type3)
            {
                guideList.AddRange(girlCharmList);
            }
            if (type4)
            {
                guideList.AddRange(girlHotList);
            }
            if (type5)
            {
                guideList.AddRange(girlHeartList);
            }

            for (int i = 0; i < guideList.Count; i++)
            {
                GameObject tempObj = Object.Instantiate(guideList[i], guidePage.transform);
                tempObj.transform.localScale = Vector3.one;

                // The same projection as the home-screen builders: the original's world x and y go
                // to a screen point, then into canvasRoot's local space.
                Vector2 viewPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(guideList[i].transform.position.x, guideList[i].transform.position.y));
                RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), viewPos, canvas.worldCamera, out viewPos);
                tempObj.transform.localPosition = new Vector3(viewPos.x, viewPos.y, 0);

                Button tempBtn = tempObj.GetComponent<Button>();
                if (tempBtn != null)
                {
                    tempBtn.enabled = false;
                }

                Text[] txtArr = tempObj.GetComponentsInChildren<Text>();
                if (txtArr != null)
                {
                    for (int j = 0; j < txtArr.Length; j++)
                    {
                        // Only active Text children are found by this overload, and each one is
                        // set to white.
                        txtArr[j].color = Color.white;
                    }
                }

                if (string.IsNullOrEmpty(effect0) == false)
                {
                    // Index 0 is the clone's own Transform, so index 1 is its first active child.
                    // The effect is placed at that child's local position under the child's
                    // parent. With no active child, no effect is made.
                    Transform[] trfArr = tempObj.GetComponentsInChildren<Transform>();
                    if (trfArr != null && trfArr.Length > 1)
                    {
                        guidePage.CreateEffect(effect0, trfArr[1].localPosition, trfArr[1].parent, 0);
                    }
                }
				guideGameObjList.Add(tempObj);
			}
        }
    }

    /// <summary>
    /// 人物详细
    /// </summary>
    public void RoleInfoCloseBtn(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        GameObject go = MyGirl.sceneMgr.ykq.ui.roleInfo.closeBtn.gameObject;

        if (go != null && canvas != null)
        {
            string effect0 = null;
            string effect1 = null;

            if (_parList != null && _parList.Count >= 2)
            {
                effect0 = _parList[0];
                effect1 = _parList[1];
            }

            GameObject tempObj = Object.Instantiate(go, guidePage.transform);
            tempObj.transform.localScale = Vector3.one;

            Vector2 viewPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(go.transform.position.x, go.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), viewPos, canvas.worldCamera, out viewPos);
            tempObj.transform.localPosition = new Vector3(viewPos.x, viewPos.y, 0);

            Button tempBtn = tempObj.GetComponent<Button>();
            if (tempBtn != null)
            {
                tempBtn.onClick.AddListener(RoleInfoCloseBtnClick);
            }

            if (string.IsNullOrEmpty(effect0) == false)
            {
                guidePage.CreateEffect(effect0, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            if (string.IsNullOrEmpty(effect1) == false)
            {
                guidePage.CreateEffect(effect1, tempObj.transform.localPosition, guidePage.transform, 0);
            }

            guideGameObjList.Add(tempObj);
        }
    }

    /// <summary>
    /// Delegates closing to roleInfo.CloseBtnClick, then removes the guide page and calls
    /// NextGuide. No button sound is played here, unlike the home-screen handlers.
    /// </summary>
    void RoleInfoCloseBtnClick()
    {
		MyGirl.sceneMgr.ykq.ui.roleInfo.CloseBtnClick();
		MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
