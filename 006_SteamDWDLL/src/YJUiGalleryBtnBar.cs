/*
 * Tab bar for the gallery. YJUiGalleryBtnBar gives each YJUiGalleryBtnBarBtn its tab type at Init,
 * and BtnSelect highlights the matching button and unhighlights the rest. A highlighted button
 * asks the gallery's video list to rebuild itself for the matching video category, so selecting a
 * tab is what fills the list. Clicks go back through the global gallery reference, not through the
 * bar instance that owns the button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


//==========================================================================================
//
//  动画鉴赏按钮栏
//
//==========================================================================================
public class YJUiGalleryBtnBar : MonoBehaviour
{
    public enum BtnType
    {
        NULL = 0,
        HY,
        FL,
        ZC,
        DH,
    }

    public Image bgImg;
    public List<YJUiGalleryBtnBarBtn> btnList;

    //--------------------------------------------------------------
    public void Init()
    {
        if (btnList != null)
        {
            // Types are assigned by list position, so the first four buttons become HY, DH, FL and
            // ZC in that order, which differs from the enum order. Any buttons beyond four keep
            // NULL and never match a real tab.
            List<BtnType> btnTypeList = new List<BtnType>()
            {
                BtnType.HY, BtnType.DH, BtnType.FL, BtnType.ZC
            };

            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].Init();

                if (i < btnTypeList.Count)
                {
                    btnList[i].SetData(btnTypeList[i]);
                }
            }
        }
    }

    //--------------------------------------------------------------
    public void Clear()
    {
    }

    //--------------------------------------------------------------
    public void UpdateUi()
    {
    }

    //--------------------------------------------------------------
    public void BtnSelect(BtnType _btnType)
    {
        // Selecting the tab that is already active still calls Select, which rebuilds the list
        // from scratch.
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                if (btnList[i].GetBtnType() == _btnType)
                {
                    btnList[i].Select();
                }
                else
                {
                    btnList[i].Unselect();
                }
            }
        }
    }

    //--------------------------------------------------------------
    public float GetBarWidth()
    {
        // Width of the background image's rect; the video list subtracts it from the scroll width
        // when sizing its content.
        return bgImg.rectTransform.rect.width;
    }
}


//==========================================================================================
//
//==========================================================================================
public class YJUiGalleryBtnBarBtn : MonoBehaviour
{
    public Button btn;
    public Image unselectImg;
    public Image selectImg;

    /// <summary>
    /// Init sets this to NULL, so SetData must follow Init, as BtnBar.Init does.
    /// </summary>
    private YJUiGalleryBtnBar.BtnType btnType;

    //--------------------------------------------------------------
    public void Init()
    {
        btn.onClick.AddListener(BtnClick);

        unselectImg.gameObject.SetActive(true);
        selectImg.gameObject.SetActive(false);
        btnType = YJUiGalleryBtnBar.BtnType.NULL;
    }

    //--------------------------------------------------------------
    private void BtnClick()
    {
        MyGirl.sceneMgr.yj.ui.gallery.btnBar.BtnSelect(this.btnType);
    }

    //--------------------------------------------------------------
    public void SetData(YJUiGalleryBtnBar.BtnType _btnType)
    {
        this.btnType = _btnType;
    }

    //--------------------------------------------------------------
    public void Select()
    {
        unselectImg.gameObject.SetActive(false);
        selectImg.gameObject.SetActive(true);

        // Each tab type maps to one YJDataVideoDef category; a NULL button only swaps its images
        // and builds nothing.
        if( btnType == YJUiGalleryBtnBar.BtnType.HY )
        {
            MyGirl.sceneMgr.yj.ui.gallery.videoList.Create(YJDataVideoDef.TYPE_HY);
        }
        else if (btnType == YJUiGalleryBtnBar.BtnType.DH)
        {
            MyGirl.sceneMgr.yj.ui.gallery.videoList.Create(YJDataVideoDef.TYPE_DH);
        }
        else if (btnType == YJUiGalleryBtnBar.BtnType.FL)
        {
            MyGirl.sceneMgr.yj.ui.gallery.videoList.Create(YJDataVideoDef.TYPE_FL);
        }
        else if (btnType == YJUiGalleryBtnBar.BtnType.ZC)
        {
            MyGirl.sceneMgr.yj.ui.gallery.videoList.Create(YJDataVideoDef.TYPE_ZC);
        }
    }

    //--------------------------------------------------------------
    public void Unselect()
    {
        unselectImg.gameObject.SetActive(true);
        selectImg.gameObject.SetActive(false);
    }

    //--------------------------------------------------------------
    public YJUiGalleryBtnBar.BtnType GetBtnType()
    {
        return this.btnType;
    }
}
