/*
 * Builds guide highlights for the story settlement screen. Fun finds a public method of this class
 * named by _key through reflection, splits _par on commas, passes that list to the method, and
 * returns the objects the method created. Each highlight is a copy of a real settlement control,
 * placed under the guide page at the same spot on screen. Its click handler closes settlement and
 * advances the guide.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System.Reflection;

public class YJUiGuideFunSettlement : MonoBehaviour {

    private List<GameObject> guideGameObjList;
    private YJUiGuidePage guidePage;

    public YJUiGuideFunSettlement() {
    }

    /**
     * 初始化
     */
    public void Init() {
        
    }

    /**
     * 执行功能
     */
    public List<GameObject> Fun(string _key, string _par, YJUiGuidePage _guidePage) {
        if (_guidePage != null) {
            guidePage = _guidePage;

            // GetMethod matches public methods by exact name, so a key that names no public method
            // gives null and creates nothing. Each target method must take a single List<string>.
            MethodInfo method = this.GetType().GetMethod(_key);
            if (method != null) {
                // The list is replaced on every dispatch, so the returned list holds only the
                // objects made by this call.
                guideGameObjList = new List<GameObject>();

                List<string> parList = MyGirl.utilString.CutString(_par, ',');
                object[] objList = new object[] { parList };

                method.Invoke(this, objList);
                return guideGameObjList;
            }
        }

        return null;
    }

    /**
     * 确定按钮
     */
    public void OkBtn(List<string> _parList) {
        string effect1Name = null;
        string effect2Name = null;
        // Both effect names are read only when at least two parameters exist; with a single
        // parameter neither effect is shown.
        if (_parList != null && _parList.Count >= 2) {
            effect1Name = _parList[0];
            effect2Name = _parList[1];
        }

        //创建对象
        GameObject obj = CreateObj(MyGirl.sceneMgr.yj.ui.stroySettlement.okBtn.gameObject);
        //设置事件
        Button objButton = obj.GetComponent<Button>();
        if (objButton != null) {
            objButton.onClick.AddListener(OkBtnClick);
        }
        //显示效果
        if (!string.IsNullOrEmpty(effect1Name)) {
            guidePage.CreateEffect(effect1Name, obj.transform.localPosition, guidePage.transform, 0);
        }
        if (!string.IsNullOrEmpty(effect2Name)) {
            guidePage.CreateEffect(effect2Name, obj.transform.localPosition, guidePage.transform, 0);
        }
        //记录对象
        guideGameObjList.Add(obj);
    }

    //确定按钮点击
    private void OkBtnClick() {
        MyGirl.sound.PlayBtnSound();
        // Closes the real settlement page, the action the cloned button stands in for, before
        // moving the guide to its next step.
        MyGirl.sceneMgr.yj.ui.stroySettlement.Close();
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    //创建Obj
    private GameObject CreateObj(GameObject _obj) {
        GameObject obj = null;

        Canvas root = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        if (root != null) {
            obj = GameObject.Instantiate(_obj, guidePage.transform);
            obj.transform.localScale = Vector3.one;

            // Converts the source control's world position to a screen point with the canvas
            // camera, then back into canvas-root local space. The copy, parented to the guide
            // page, then sits over the original.
            Vector2 pos = RectTransformUtility.WorldToScreenPoint(root.worldCamera, new Vector2(_obj.transform.position.x, _obj.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, root.worldCamera, out pos);
            obj.transform.localPosition = new Vector3(pos.x, pos.y, 0);
        }

        return obj;
    }
}
