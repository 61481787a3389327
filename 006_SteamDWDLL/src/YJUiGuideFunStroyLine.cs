/*
 * Creates guide highlights on the story line screen with the same reflection dispatch as the
 * settlement variant. Fun resolves a public method named by _key, hands it the comma-split
 * parameters, and returns the copies that method added to guideGameObjList. The love and back
 * buttons are cloned and get listeners that do the real action and then call NextGuide. The heart
 * icon, favor text and second story item are cloned only as highlights with an effect.
 * SecondStroyHeartIcon and SecondStroyItem do nothing until the story line page reports
 * IsGuideReady and has at least two items.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using System.Reflection;

public class YJUiGuideFunStroyLine : MonoBehaviour {

    private List<GameObject> guideGameObjList;
    private YJUiGuidePage guidePage;

    public YJUiGuideFunStroyLine() {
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

            MethodInfo method = this.GetType().GetMethod(_key);
            if (method != null) {
                guideGameObjList = new List<GameObject>();

                List<string> parList = MyGirl.utilString.CutString(_par, ',');
                // The parameter list is wrapped in a one-element object array because Invoke
                // spreads array elements as arguments, matching each method's single List<string>
                // parameter.
                object[] objList = new object[] { parList };

                method.Invoke(this, objList);
                return guideGameObjList;
            }
        }

        return null;
    }

    /**
     * 下一步罗曼按钮
     */
    public void LoveBtn(List<string> _parList) {
        string effect1Name = null;
        string effect2Name = null;
        // As with the other two-effect targets, both names are needed; one parameter leaves both
        // effects unset.
        if (_parList != null && _parList.Count >= 2) {
            effect1Name = _parList[0];
            effect2Name = _parList[1];
        }

        //创建对象
        GameObject obj = CreateObj(MyGirl.sceneMgr.yj.ui.stroyLine.loveBtn.gameObject);
        //设置事件
        Button objButton = obj.GetComponent<Button>();
        if (objButton != null) {
            objButton.onClick.AddListener(LoveBtnClick);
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

    //下一步罗曼按钮点击
    private void LoveBtnClick() {
        MyGirl.sound.PlayBtnSound();
        // Runs the story event currently selected in the story line data, the same action the real
        // love button triggers, before advancing the guide.
        MyGirl.commandMgr.yj.StroyLineRun(MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID());
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /**
     * 第2个罗曼事件心型状态
     */
    public void SecondStroyHeartIcon(List<string> _parList) {
        if (MyGirl.sceneMgr.yj.ui.stroyLine.IsGuideReady()) {
            string effect1Name = null;
            if (_parList != null && _parList.Count >= 1) {
                effect1Name = _parList[0];
            }

            List<YJUiStroyLineItem> itemList = MyGirl.sceneMgr.yj.ui.stroyLine.GetItemList();
            // itemList[1] is the second story entry, so with fewer than two items no highlight is
            // made and Fun returns an empty list.
            if (itemList != null && itemList.Count >= 2) {
                //创建对象
                GameObject obj = CreateObj(itemList[1].heartImg.gameObject);
                //显示效果
                if (!string.IsNullOrEmpty(effect1Name)) {
                    guidePage.CreateEffect(effect1Name, obj.transform.localPosition, guidePage.transform, 0);
                }
                //记录对象
                guideGameObjList.Add(obj);
            }
         }
    }

    /**
     * 好感度数值
     */
    public void FavorNumber(List<string> _parList) {
        string effect1Name = null;
        if (_parList != null && _parList.Count >= 1) {
            effect1Name = _parList[0];
        }

        // With no favor text the method adds nothing, so Fun returns an empty list for this key.
        if (MyGirl.sceneMgr.yj.ui.stroyLine.girlInfo.favorText != null) {
            //创建对象
            GameObject obj = CreateObj(MyGirl.sceneMgr.yj.ui.stroyLine.girlInfo.favorText.gameObject);
            //显示效果
            if (!string.IsNullOrEmpty(effect1Name)) {
                guidePage.CreateEffect(effect1Name, obj.transform.localPosition, guidePage.transform, 0);
            }
            //记录对象
            guideGameObjList.Add(obj);
        }
    }

    /**
     * 返回按钮
     */
    public void BackBtn(List<string> _parList) {
        string effect1Name = null;
        string effect2Name = null;
        if (_parList != null && _parList.Count >= 2) {
            effect1Name = _parList[0];
            effect2Name = _parList[1];
        }

        //创建对象
        GameObject obj = CreateObj(MyGirl.sceneMgr.yj.ui.stroyLine.backBtn.gameObject);
        //设置事件
        Button objButton = obj.GetComponent<Button>();
        if (objButton != null) {
            objButton.onClick.AddListener(BackBtnClick);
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

    //返回按钮点击
    private void BackBtnClick() {
        MyGirl.sound.PlayBtnSound();

        // Opens the index page before closing the story line page. This is the reverse of the
        // index bottom menu's love button, which opens STROY_LINE and closes INDEX. The guide then
        // advances.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY_LINE);

        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /**
     * 第2个罗曼事件
     */
    public void SecondStroyItem(List<string> _parList) {
        if (MyGirl.sceneMgr.yj.ui.stroyLine.IsGuideReady()) {
            string effect1Name = null;
            if (_parList != null && _parList.Count >= 1) {
                effect1Name = _parList[0];
            }

            List<YJUiStroyLineItem> itemList = MyGirl.sceneMgr.yj.ui.stroyLine.GetItemList();
            if (itemList != null && itemList.Count >= 2) {
                //创建对象
                GameObject obj = CreateObj(itemList[1].gameObject);

                //调整位置
                Vector3 effect1Pos = obj.transform.localPosition;
                effect1Pos.x += itemList[1].GetWidth() / 2;
                effect1Pos.y -= itemList[1].GetHeight() / 2;

                //显示效果
                if (!string.IsNullOrEmpty(effect1Name)) {
                    guidePage.CreateEffect(effect1Name, effect1Pos, guidePage.transform, 0);
                }
                //记录对象
                guideGameObjList.Add(obj);
            }
        }
    }

    //创建Obj
    private GameObject CreateObj(GameObject _obj) {
        GameObject obj = null;

        Canvas root = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        if (root != null) {
            obj = GameObject.Instantiate(_obj, guidePage.transform);
            obj.transform.localScale = Vector3.one;

            // Maps the source's world position to a screen point and back into canvas-root local
            // coordinates, so the clone overlays the original control.
            Vector2 pos = RectTransformUtility.WorldToScreenPoint(root.worldCamera, new Vector2(_obj.transform.position.x, _obj.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, root.worldCamera, out pos);
            obj.transform.localPosition = new Vector3(pos.x, pos.y, 0);
        }

        return obj;
    }
}
