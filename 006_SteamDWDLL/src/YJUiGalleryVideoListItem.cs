/*
 * One card in the gallery video list, bound to a YJVideo config entry. SetData fills the texts and
 * icon and then calls UpdateUi. UpdateUi uses ownership, the new flag and the bag's item count to
 * choose the sprite, name or lock, price and unlock buttons, with separate rules for the HY, FL/DH
 * and ZC categories. Select and Unselect switch the card between its normal and enlarged states
 * together with YJUiGalleryVideoList. The buy, equip, play and unlock buttons open confirmation
 * tips or send gallery commands. Init must run after the list has positioned the card and before
 * SetData.
 */
using UnityEngine;
using UnityEngine.UI;


//==========================================================================================
//
//  动画鉴赏列表按钮
//
//==========================================================================================
public class YJUiGalleryVideoListItem : MonoBehaviour
{
    public Sprite normalSprite;
    public Sprite lockSprite;
    public Sprite selectSprite;

    public Image itemImg;
    public RawImage icon;

    public Text nameText;

    public Image lockImg;
    public Text lockText;

    public Image priceIcon;
    public Text priceText;

    public Text equipText;

    public Image newImg;

    public Button selectBtn;
    public Button unselectBtn;
    public Button buyBtn;
    public Button equipBtn;
    public Button playBtn;

    /// <summary>
    /// Card position at Init time, which YJUiGalleryVideoList sets before calling Init; Unselect
    /// returns the card here after SelectItem has shifted it.
    /// </summary>
    private Vector3 itemPos;

    private ConfigDefYJ.YJVideo data;

    /// <summary>
    /// Applied to itemImg alone on Select; the list reads its x to work out how much extra width
    /// the enlarged card needs.
    /// </summary>
    private Vector3 SELECT_SCALE = new Vector3(1.15f, 1.15f, 0f);

    //--------------------------------------------------------------
    public void Init()
    {
        // Init resets every text and hides every optional label and button; SetData overwrites the
        // texts afterwards and UpdateUi decides what shows.
        nameText.text = string.Empty;
        nameText.gameObject.SetActive(false);

        lockImg.gameObject.SetActive(false);
        lockText.text = string.Empty;

        priceText.text = "0";
        priceText.gameObject.SetActive(false);

        equipText.text = "0";
        equipText.gameObject.SetActive(false);

        newImg.gameObject.SetActive(false);

        selectBtn.onClick.AddListener(SelectBtnClick);
        selectBtn.gameObject.SetActive(false);

        unselectBtn.onClick.AddListener(UnselectBtnClick);
        unselectBtn.gameObject.SetActive(false);

        buyBtn.onClick.AddListener(BuyBtnClick);
        buyBtn.gameObject.SetActive(false);

        equipBtn.onClick.AddListener(EquipBtnClick);
        equipBtn.gameObject.SetActive(false);

        playBtn.onClick.AddListener(PlayBtnClick);
        playBtn.gameObject.SetActive(false);


        itemPos = this.transform.localPosition;
    }

    //--------------------------------------------------------------
    private void SelectBtnClick()
    {
		MyGirl.sound.PlayBtnSound();

		// Unselecting first restores all cards and the content width, so the shifts from
		// SelectItem are never stacked on a previous selection.
		MyGirl.sceneMgr.yj.ui.gallery.videoList.UnselectItem();
        MyGirl.sceneMgr.yj.ui.gallery.videoList.SelectItem(this);
    }

    //--------------------------------------------------------------
    private void UnselectBtnClick()
    {
		MyGirl.sound.PlayBtnSound();

		MyGirl.sceneMgr.yj.ui.gallery.videoList.UnselectItem();
    }

    //--------------------------------------------------------------
    private void BuyBtnClick()
    {
		MyGirl.sound.PlayBtnSound();

		// Only ZC videos can be bought with currency. The diamond price takes precedence over
		// gold, the same way SetData fills priceText and UpdateUi chooses the price icon; UpdateUi
		// shows buyBtn only when one of the two is positive.
		if (data != null && data.videotype == YJDataVideoDef.TYPE_ZC)
        {
            string str = string.Empty;
            if( data.price > 0 )
            {
                str = "是否消耗" + data.price.ToString() + "鉆石解鎖？";
            }
            else if( data.money > 0 )
            {
                str = "是否消耗"+ data.money.ToString() + "金幣解鎖？";
            }

            // The tip is shared, so its OK callback is set right before opening it. Both the
            // currency and the item prompts go to BuyTipOkBtnClick, which sends only the video id.
            MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = BuyTipOkBtnClick;
            MyGirl.sceneMgr.yj.ui.tip.Open2(str, true, true);

		}
    }

    //--------------------------------------------------------------
    private void EquipBtnClick()
    {
		MyGirl.sound.PlayBtnSound();

		if (data != null)
        {
            // Item unlocking is handled for FL and ZC only; for any other type the click just
            // plays the sound.
            if (data.videotype == YJDataVideoDef.TYPE_FL || data.videotype == YJDataVideoDef.TYPE_ZC )
            {
                // Without an equip config entry for data.itemid no prompt opens, because the
                // message needs the item's name.
                ConfigDefYJ.YJEquip equipConf = MyGirl.configMgr.yj.GetEquip(data.itemid);
                if (equipConf != null)
                {
                    string str = "是否消耗" + data.itemnum.ToString() + "个"+ equipConf.name + "解鎖？";

                    MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = BuyTipOkBtnClick;
                    MyGirl.sceneMgr.yj.ui.tip.Open2(str, true, true);
                }
            }
        }
    }

    //--------------------------------------------------------------
    private void PlayBtnClick()
    {
		MyGirl.sound.PlayBtnSound();

		if (data != null)
        {
            // The time image is requested only for DH videos.
            bool showTimeImg = false;
            if (data.videotype == YJDataVideoDef.TYPE_DH)
            {
                showTimeImg = true;
            }


            if (data.videotype == YJDataVideoDef.TYPE_HY)
            {
                bool isLockHY = false;
                // HY videos play only when the role's isUnlockHYVideo is 1. Otherwise the player
                // is offered the unlock for the huiYiUnlock diamond amount from the base config,
                // and OK sends GalleryUnLockHy.
                if (MyGirl.sceneMgr.yj.data.role.isUnlockHYVideo == 1)
                {
                    isLockHY = true;
                }

                if (isLockHY)
                {
                    MyGirl.sceneMgr.yj.ui.gallery.videoPlay.PlayVideo(data.name, showTimeImg);
                }
                else
                {
                    MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = HYTipOkBtnClick;
                    MyGirl.sceneMgr.yj.ui.tip.Open2("是否花費" + MyGirl.configMgr.yj.GetBase().huiYiUnlock.ToString() + "鉆石購買回憶回看功能？", true, true);
                }
            }
            else
            {
                MyGirl.sceneMgr.yj.ui.gallery.videoPlay.PlayVideo(data.name, showTimeImg);
            }
        }
    }

	//--------------------------------------------------------------
	private void HYTipOkBtnClick()
	{
		MyGirl.commandMgr.yj.GalleryUnLockHy();
	}

	//--------------------------------------------------------------
	private void BuyTipOkBtnClick()
	{
		// data is only assigned by SetData; while it is null, OK sends nothing.
		if (data != null)
		{
			MyGirl.commandMgr.yj.GalleryBuyMomeryVideo(data.id);
		}
	}

	//--------------------------------------------------------------
	public void UpdateUi()
    {
        if (data != null)
        {
            // For the three category branches below, every element's visibility is recomputed from
            // these three values, so UpdateUi can be called again after a purchase or unlock.
            bool isHave = MyGirl.sceneMgr.yj.data.video.IsHave(data.id);

            bool isNew = MyGirl.sceneMgr.yj.data.video.IsNew(data.id);

            int itemCount = MyGirl.sceneMgr.yj.data.bag.GetItemCount(data.itemid);

            //初始化New
            if (isNew)
            {
                newImg.gameObject.SetActive(true);
            }
            else
            {
                newImg.gameObject.SetActive(false);
            }

            //初始化资源
            if (isHave)
            {
                // Owned cards get the normal sprite and a select button; locked ones get the lock
                // sprite and cannot be selected.
                itemImg.sprite = normalSprite;
                selectBtn.gameObject.SetActive(true);
            }
            else
            {
                itemImg.sprite = lockSprite;
                selectBtn.gameObject.SetActive(false);
            }
            // UpdateUi always leaves the buttons in the unselected state, but it does not reset
            // itemImg's scale or the card position; Unselect does that.
            unselectBtn.gameObject.SetActive(false);

            //初始化按钮显示
            playBtn.gameObject.SetActive(false);

            //初始化数据
            if( data.videotype == YJDataVideoDef.TYPE_HY )
            {
                //隐藏按钮
                buyBtn.gameObject.SetActive(false);
                // HY cards are never bought or item-unlocked from the card itself; a locked one
                // just shows lockImg instead of the name.
                equipBtn.gameObject.SetActive(false);

                //隐藏价格
                priceIcon.gameObject.SetActive(false);
                priceText.gameObject.SetActive(false);
                equipText.gameObject.SetActive(false);

                //初始化名称
                if (isHave)
                {
                    nameText.gameObject.SetActive(true);
                    lockImg.gameObject.SetActive(false);
                }
                else
                {
                    nameText.gameObject.SetActive(false);
                    lockImg.gameObject.SetActive(true);
                }
            }
            else if (data.videotype == YJDataVideoDef.TYPE_FL || data.videotype == YJDataVideoDef.TYPE_DH )
            {
                //初始化按钮
                //初始化购买类型按钮
                buyBtn.gameObject.SetActive(false);
                // FL and DH cards can only be unlocked with items, never with currency, so buyBtn
                // and priceText stay hidden.
                priceText.gameObject.SetActive(false);

                //初始化名称
                if (isHave)
                {
                    nameText.gameObject.SetActive(true);
                    lockImg.gameObject.SetActive(false);
                    priceIcon.gameObject.SetActive(false);
                    equipBtn.gameObject.SetActive(false);
                    equipText.gameObject.SetActive(false);
                }
                else
                {
                    nameText.gameObject.SetActive(false);
                    lockImg.gameObject.SetActive(true);

                    // Enough items means a positive count of at least itemnum: with itemnum 3, a
                    // count of 2 hides the unlock and 3 shows it, and a count of 0 never qualifies
                    // even when itemnum is 0.
                    if (itemCount > 0 && itemCount >= data.itemnum)
                    {
                        equipBtn.gameObject.SetActive(true);
                        equipText.gameObject.SetActive(true);

                        priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("小花花");
                        priceIcon.SetNativeSize();
                        priceIcon.gameObject.SetActive(true);
                    }
                    else
                    {
                        equipBtn.gameObject.SetActive(false);
                        equipText.gameObject.SetActive(false);
                        priceIcon.gameObject.SetActive(false);
                    }
                }
            }
            else if (data.videotype == YJDataVideoDef.TYPE_ZC )
            {
                //初始化名称
                if (isHave)
                {
                    nameText.gameObject.SetActive(true);
                    lockImg.gameObject.SetActive(false);

                    //隐藏按钮
                    buyBtn.gameObject.SetActive(false);
                    equipBtn.gameObject.SetActive(false);

                    //隐藏价格
                    priceIcon.gameObject.SetActive(false);
                    priceText.gameObject.SetActive(false);
                    equipText.gameObject.SetActive(false);
                }
                else
                {
                    // A locked ZC card prefers item unlocking. Without enough items, a positive
                    // diamond price shows the diamond buy option, otherwise a positive gold price
                    // shows the gold option, and with neither the card shows only lockImg.
                    nameText.gameObject.SetActive(false);

                    //初始化按钮
                    if (itemCount > 0 && itemCount >= data.itemnum )
                    {
                        equipBtn.gameObject.SetActive(true);
                        buyBtn.gameObject.SetActive(false);

                        priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("小花花");
                        priceIcon.SetNativeSize();
                        priceIcon.gameObject.SetActive(true);

                        priceText.gameObject.SetActive(false);
                        equipText.gameObject.SetActive(true);
                        lockImg.gameObject.SetActive(false);
                    }
                    else
                    {
                        equipBtn.gameObject.SetActive(false);
                        equipText.gameObject.SetActive(false);

                        if ( data.price > 0)
                        {
                            buyBtn.gameObject.SetActive(true);

                            priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("水晶");
                            priceIcon.SetNativeSize();
                            priceIcon.gameObject.SetActive(true);
                            priceText.gameObject.SetActive(true);
                            lockImg.gameObject.SetActive(false);
                        }
                        else if( data.money > 0)
                        {
                            buyBtn.gameObject.SetActive(true);

                            priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("金币");
                            priceIcon.SetNativeSize();
                            priceIcon.gameObject.SetActive(true);
                            priceText.gameObject.SetActive(true);
                            lockImg.gameObject.SetActive(false);
                        }
                        else
                        {
                            buyBtn.gameObject.SetActive(false);

                            priceIcon.gameObject.SetActive(false);
                            priceText.gameObject.SetActive(false);
                            lockImg.gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }

    //--------------------------------------------------------------
    public void SetData(ConfigDefYJ.YJVideo _data)
    {
        data = _data;

		icon.texture = MyGirl.resourcesMgr.load.GetIconResources(data.icon);

		nameText.text = data.title;
        lockText.text = data.desc;

        // priceText holds the diamond price when it is positive, otherwise the gold price; when
        // neither is positive it keeps the "0" from Init.
        if ( _data.price > 0 )
        {
            priceText.text = _data.price.ToString();
        }
        else if( _data.money > 0 )
        {
            priceText.text = _data.money.ToString();
        }

        equipText.text = _data.itemnum.ToString();

        // UpdateUi runs last because every branch in it reads the data just stored.
        UpdateUi();
	}

    //--------------------------------------------------------------
    public void Select()
    {
        if (data != null)
        {
            // Only owned cards enlarge and show play and unselect. UpdateUi hides the select
            // button on locked cards, so they normally never reach this through a click.
            bool isHave = MyGirl.sceneMgr.yj.data.video.IsHave(data.id);
            if (isHave)
            {
                //设置资源
                itemImg.sprite = selectSprite;
                // Only the image is scaled, not the card, so GetItemWidth keeps returning the
                // unscaled width that the list's layout math expects.
                itemImg.transform.localScale = SELECT_SCALE;

                //设置按钮
                unselectBtn.gameObject.SetActive(true);
                selectBtn.gameObject.SetActive(false);
                playBtn.gameObject.SetActive(true);
            }
        }
    }

    //--------------------------------------------------------------
    public void Unselect()
    {
        //设置按钮
        unselectBtn.gameObject.SetActive(false);
        selectBtn.gameObject.SetActive(true);
        playBtn.gameObject.SetActive(false);

        itemImg.transform.localScale = Vector3.one;
        // Undoes the shift that YJUiGalleryVideoList.SelectItem applied to this card.
        this.gameObject.transform.localPosition = itemPos;

        if (data != null)
        {
            bool isHave = MyGirl.sceneMgr.yj.data.video.IsHave(data.id);
            if (isHave)
            {
                itemImg.sprite = normalSprite;
            }
            else
            {
                itemImg.sprite = lockSprite;
            }
        }
    }

    //--------------------------------------------------------------
    public float GetItemWidth()
    {
        // RectTransform.rect ignores localScale, so this is the width before the 1.15 selection
        // scale.
        return itemImg.rectTransform.rect.width;
    }

    //--------------------------------------------------------------
    public Vector3 GetSelectScale()
    {
        return SELECT_SCALE;
    }
}
