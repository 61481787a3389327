/*
 * Builds the overlay targets for bag tutorial steps. GuideFunction looks up the step key as a
 * public method of this class through reflection and calls it with the parameter string cut on
 * commas. That method clones a live bag control onto the overlay at the same screen position,
 * connects the clone's click to a handler here, and may add effects around it. Clicking a clone
 * performs the real bag action, removes the overlay and advances the tutorial through NextGuide.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class YKQUiGuideFunctionBag : MonoBehaviour
{
    private List<GameObject>    guideGameObjList;
    private YKQUiGuidePage      guidePage;

    public void Init()
    {
        
    }


    public List<GameObject> GuideFunction(string _key, string _par, YKQUiGuidePage _guidePage)
    {
        if(_guidePage != null)
        {
            guidePage           = _guidePage;
            // GetMethod(string) finds only public methods, so the private click handlers cannot be
            // reached by key; a key that matches no public method gives null.
            MethodInfo method   = GetType().GetMethod(_key);
            if(method != null)
            {
                // A fresh list is made per call, so only this call's clones are returned; if the
                // target method creates nothing, the result is an empty list, not null.
                guideGameObjList        = new List<GameObject>();
                List<string> parList    = MyGirl.utilString.CutString(_par, ',');
                // The list is wrapped as the single argument, so every key method must take
                // exactly one List<string>.
                object[] objs           =  {parList};
                method.Invoke(this, objs);
                return guideGameObjList;
            }
        }

        return null;
    }


    public void BagFirstEquip(List<string> _parList)
    {
        Canvas          canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        YKQUiEquipItem  item   = MyGirl.sceneMgr.ykq.ui.bag.GetFirstGrid().GetEquipItem();
        if(item != null && canvas != null)
        {
            string  effID1 = null;
            string  effID2 = null;

            // Both effects need at least two entries; a single entry such as "x" yields neither
            // effect.
            if(_parList != null && _parList.Count >= 2)
            {
                effID1 = _parList[0];
                effID2 = _parList[1];
            }

            GameObject clone    = Instantiate(item.gameObject, guidePage.transform);
            clone.transform.localScale  = Vector3.one;
            // The original's world position is converted to screen space through the canvas
            // camera, then back into the canvas root's local space. The overlay sits at the root
            // origin with unit scale, so that local point puts the clone over the original. The z
            // coordinate is dropped.
            Vector2 pos         = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(item.transform.position.x, item.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);
            clone.transform.localPosition   = new Vector3(pos.x, pos.y, 0);
            YKQUiEquipItem cloneItem        = clone.GetComponent<YKQUiEquipItem>();
            cloneItem.Init();
            // The clone gets its own data object copying count, ID and type, and its click is then
            // redirected to BagFirstEquipClick.
            YKQDataEquipItem cloneData      = new YKQDataEquipItem();
            cloneData.count                 = item.GetEquipItemData().count;
            cloneData.ID                    = item.GetEquipItemData().ID;
            cloneData.type                  = item.GetEquipItemData().type;
            cloneItem.SetData(cloneData);

            cloneItem.itemClickFun = BagFirstEquipClick;
            
            if(!string.IsNullOrEmpty(effID1))
            {
                guidePage.CreateEffect(effID1, clone.transform.localPosition, guidePage.transform);
            }

            if(!string.IsNullOrEmpty(effID2))
            {
                guidePage.CreateEffect(effID2, clone.transform.localPosition, guidePage.transform);
            }

            guideGameObjList.Add(clone);
        }
    }
    void BagFirstEquipClick(YKQUiEquipItem _equip)
    {
        // Acts on the real first grid's item rather than on the clone, so the bag itself reacts.
        YKQUiBagGrid grid = MyGirl.sceneMgr.ykq.ui.bag.GetFirstGrid();
        grid.EquipItemClick(grid.GetEquipItem());
        // The overlay is removed before NextGuide so it disappears even when the next step's page
        // is not open yet and CheckGuide builds nothing.
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }


    public void BagBackBtn(List<string> _parList)
    {
        Canvas      canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        GameObject  item   = MyGirl.sceneMgr.ykq.ui.bag.backBtn.gameObject;
        if(item != null && canvas != null)
        {
            string  effID1 = null;
            string  effID2 = null;

            if(_parList != null && _parList.Count >= 2)
            {
                effID1 = _parList[0];
                effID2 = _parList[1];
            }

            GameObject clone    = Instantiate(item, guidePage.transform);
            clone.transform.localScale  = Vector3.one;
            Vector2 pos         = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(item.transform.position.x, item.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);
            clone.transform.localPosition   = new Vector3(pos.x, pos.y, 0);
            Button cloneItem        = clone.GetComponent<Button>();
            if(cloneItem != null)
            {
                cloneItem.onClick.AddListener(BagBackBtnClick);
            }

            if(!string.IsNullOrEmpty(effID1))
            {
                guidePage.CreateEffect(effID1, clone.transform.localPosition, guidePage.transform);
            }

            if(!string.IsNullOrEmpty(effID2))
            {
                // Unlike the first effect, the second is created with an extra -180 argument.
                guidePage.CreateEffect(effID2, clone.transform.localPosition, guidePage.transform, -180);
            }

            guideGameObjList.Add(clone);
        }
    }

    void BagBackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();        

        // These calls hide and clear the bag and refresh the index view before the tutorial
        // advances.
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        MyGirl.sceneMgr.ykq.ui.bag.Hide();
        MyGirl.sceneMgr.ykq.ui.bag.Clear();
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
