/*
 * Drives one cell of a video gallery. SetData stores a config video record and switches the cell's
 * lock mask, name, price, equip and buy widgets according to the video type and to the ownership,
 * new-flag and equip-count state read from the shared scene data. Init must run first: it caches
 * the image size and the cell's local position and wires the five buttons. The click handlers
 * forward to the gallery owner (play, buy page, select/unselect), which calls Select and UnSelect
 * back on the cell to switch between the enlarged selected look and the resting look. UpdateUi
 * re-applies the stored record after the data changes.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class YKQUiGalleryItem: MonoBehaviour {
    public Sprite lockSprite;
    public Sprite normalSprite;
    public Sprite selectSprite;
    public Image itemImg;
    public RawImage icon;
    public Image newImg;
    public Text nameText;
    public Text lockText;
    public Image lockMask;
    public Button playBtn;
    public Button buyBtn;
    public Button equipBtn;
    public Image equipImg;
    public Image moneyImg;
    public Image diamondImg;
    public Text priceText;
    public Text equipText;
    public Button selectBtn;
    public Button unSelectBtn;
    /// <summary>
    /// Scale given to itemImg while selected. Its z of 0 also zeroes the z scale; GetSelectScale
    /// reports only x (1.15).
    /// </summary>
    private Vector3 SELECT_SCALE = new Vector3 (1.15f, 1.15f, 0f);
    /// <summary>
    /// Cached once in Init from the rect, so GetItemWidth and GetItemHeight do not follow later
    /// layout changes.
    /// </summary>
    private float itemImgWidht;
    private float itemImgHeight;
    /// <summary>
    /// Record from the last non-null SetData call. It stays null until then, and every handler and
    /// Select return early while it is null.
    /// </summary>
    private ConfigDefYKQ.YKQVideo videoData;
    /// <summary>
    /// Resting position captured in Init; UnSelect snaps the cell back to it.
    /// </summary>
    private Vector3 itemPos;
    
    /// <summary>
    /// Hides every optional widget and leaves only lockMask showing, so the cell looks locked until
    /// SetData runs. Each call adds another listener per button, so running it twice makes every
    /// click fire its handler twice.
    /// </summary>
    public void Init()
    {
        itemImgWidht = itemImg.rectTransform.rect.width;
        itemImgHeight = itemImg.rectTransform.rect.height;
        itemPos = gameObject.transform.localPosition;
        playBtn.onClick.AddListener(PlayBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        equipBtn.onClick.AddListener(EquipBtnClick);
        selectBtn.onClick.AddListener(SelectBtnClick);
        unSelectBtn.onClick.AddListener(UnSelectClick);
        newImg.gameObject.SetActive(false);
        nameText.gameObject.SetActive(false);
        lockMask.gameObject.SetActive(true);
        playBtn.gameObject.SetActive(false);
        buyBtn.gameObject.SetActive(false);
        equipBtn.gameObject.SetActive(false);
        equipImg.gameObject.SetActive(false);
        moneyImg.gameObject.SetActive(false);
        diamondImg.gameObject.SetActive(false);
        priceText.gameObject.SetActive(false);
        equipText.gameObject.SetActive(false);
    }

    void PlayBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        if (videoData != null)
        {
            // TYPE_HY playback is gated by role.hyVideoLockState: 0 routes to gallery.BuyHy
            // instead of playing; any other value plays. All other types play directly by
            // videoData.name.
            if (videoData.videotype == YKQDataVideoDef.TYPE_HY)
            {
                if (MyGirl.sceneMgr.ykq.data.role.hyVideoLockState == 0)
                {
                    MyGirl.sceneMgr.ykq.ui.gallery.BuyHy();
                }
                else
                {
                    MyGirl.sceneMgr.ykq.ui.gallery.VideoPlay(videoData.name);
                }
            } else
            {
                MyGirl.sceneMgr.ykq.ui.gallery.VideoPlay(videoData.name);
            }
        }
    }

    void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        if (videoData != null)
        {
            // Only TYPE_ZC opens the buy page from this button.
            if (videoData.videotype == YKQDataVideoDef.TYPE_ZC)
            {
                string buyDesc = string.Empty;
                // Price is checked before money, so a record with both positive shows the
                // General(3) text with the price. Example: price 0 and money 500 gives General(4,
                // ["500"]). With neither positive, buyDesc stays empty and the page still opens.
                if (videoData.price > 0)
                {
                    List<string> list = new List<string> ();
                    list.Add (videoData.price.ToString ());
                    buyDesc = MyGirl.language.General(3, list);
                } else if (videoData.money > 0)
                {
                    List<string> list = new List<string> ();
                    list.Add (videoData.money.ToString ());
                    buyDesc = MyGirl.language.General(4, list);
                }
                MyGirl.sceneMgr.ykq.ui.gallery.buyPage.Show(videoData.id, buyDesc);
            }
        }
    }

    void EquipBtnClick()
    {
        MyGirl.sound.PlayBtnSound ();
        if (videoData != null)
        {
            // For FL and ZC, itemnum and the equip's configured name fill Gallery(4), and the same
            // buy page opens with the video id. Nothing happens when the equip config is missing.
            // The held count is not checked here; SetData decides whether equipBtn is visible at
            // all.
            if (videoData.videotype == YKQDataVideoDef.TYPE_FL || videoData.videotype == YKQDataVideoDef.TYPE_ZC)
            {
                ConfigDefYKQ.YKQEquip equipData = MyGirl.configMgr.ykq.GetEquip (videoData.itemid);
                if (equipData != null)
                {
                    List<string> list = new List<string> ();
                    list.Add (videoData.itemnum.ToString ());
                    list.Add (equipData.name);
                    string desc = MyGirl.language.ykq.Gallery (4, list);
                    MyGirl.sceneMgr.ykq.ui.gallery.buyPage.Show(videoData.id, desc);
                }
            }
        }
    }

    void SelectBtnClick()
    {
        if (videoData != null)
        {
            bool wasHave = MyGirl.sceneMgr.ykq.data.viedo.IsHave (videoData.id);
            // Only owned videos can be selected. The gallery's UnSelectItem and then SelectItem
            // are called in that order, each with this cell.
            if (wasHave)
            {
                MyGirl.sceneMgr.ykq.ui.gallery.UnSelectItem (this);
                MyGirl.sceneMgr.ykq.ui.gallery.SelectItem (this);
            }
        }
    }

    void UnSelectClick()
    {
        MyGirl.sceneMgr.ykq.ui.gallery.UnSelectItem (this);
    }

    /// <summary>
    /// SetData hides playBtn and unSelectBtn and resets the sprite, but it does not touch itemImg's
    /// scale, so a selected cell keeps SELECT_SCALE after this call.
    /// </summary>
    public void UpdateUi()
    {
        if (videoData != null)
        {
            SetData (videoData);
        }
    }

    public void Select()
    {
        // Unowned cells ignore selection and keep their lock sprite.
        if (videoData != null)
        {
            bool wasHave = MyGirl.sceneMgr.ykq.data.viedo.IsHave (videoData.id);
            if (wasHave)
            {
                itemImg.sprite = selectSprite;
                itemImg.gameObject.transform.localScale = SELECT_SCALE;
                unSelectBtn.gameObject.SetActive (true);
                selectBtn.gameObject.SetActive (false);
                playBtn.gameObject.SetActive (true);
            }
        }
    }

    public void UnSelect()
    {
        // The button, scale and position resets run even without data. The sprite is chosen only
        // when a record is set, by ownership: normal when owned, lock otherwise.
        unSelectBtn.gameObject.SetActive (false);
        selectBtn.gameObject.SetActive (true);
        playBtn.gameObject.SetActive (false);
        itemImg.gameObject.transform.localScale = Vector3.one;
        gameObject.transform.localPosition = itemPos;
        if (videoData != null)
        {
            bool wasHave = MyGirl.sceneMgr.ykq.data.viedo.IsHave (videoData.id);
            if (wasHave)
            {
                itemImg.sprite = normalSprite;
            }
            else
            {
                itemImg.sprite = lockSprite;
            }
        }
    }

    /// <summary>
    /// Null input is ignored and the previous display is kept. The texts are filled for every type.
    /// priceText keeps its old text when both price and money are 0.
    /// </summary>
    public void SetData(ConfigDefYKQ.YKQVideo _data)
    {
        if (_data != null)
        {
            // Reference comparison only; an equal but distinct record still replaces the stored
            // one.
            if (videoData != _data)
            {
                videoData = _data;
            }
            nameText.text = _data.title;
            lockText.text = _data.desc;
            if (_data.price > 0)
            {
                priceText.text = _data.price.ToString ();
            }
            else if (_data.money > 0)
            {
                priceText.text = _data.money.ToString ();
            }
            equipText.text = _data.itemnum.ToString ();
            bool wasHave = MyGirl.sceneMgr.ykq.data.viedo.IsHave (_data.id);
            bool wasNew = MyGirl.sceneMgr.ykq.data.viedo.IsNew (_data.id);
            // Uses videoData, which equals _data after the assignment above. A null result means
            // no equip is held.
            YKQDataEquipItem equipData = MyGirl.sceneMgr.ykq.data.equip.GetEquip (videoData.itemid);
            // The texture is replaced only for a non-empty icon name; otherwise the previous
            // texture stays. SetNativeSize then resizes the RawImage to the new texture.
            if (!string.IsNullOrEmpty(_data.icon))
            {
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources (_data.icon);
                icon.SetNativeSize ();
            }
            if (wasNew)
            {
                newImg.gameObject.SetActive (true);
            }
            else
            {
                newImg.gameObject.SetActive (false);
            }
            // Ownership alone picks the sprite and whether the cell can be selected. Play and
            // unselect are always hidden, so SetData leaves the cell in its unselected button
            // state.
            if (wasHave)
            {
                itemImg.sprite = normalSprite;
                selectBtn.gameObject.SetActive(true);
            }
            else
            {
                itemImg.sprite = lockSprite;
                selectBtn.gameObject.SetActive(false);
            }
            playBtn.gameObject.SetActive (false);
            unSelectBtn.gameObject.SetActive (false);
            // Types other than HY, FL and ZC leave the buy, equip, price and lock widgets as they
            // were.
            if (_data.videotype == YKQDataVideoDef.TYPE_HY)
            {
                buyBtn.gameObject.SetActive (false);
                equipBtn.gameObject.SetActive (false);
                equipImg.gameObject.SetActive (false);
                moneyImg.gameObject.SetActive (false);
                diamondImg.gameObject.SetActive (false);
                priceText.gameObject.SetActive (false);
                equipText.gameObject.SetActive (false);
                if (wasHave)
                {
                    nameText.gameObject.SetActive (true);
                    lockMask.gameObject.SetActive (false);
                }
                else
                {
                    nameText.gameObject.SetActive (false);
                    lockMask.gameObject.SetActive (true);
                }
            } else if (_data.videotype == YKQDataVideoDef.TYPE_FL)
            {
                // FL is never bought with currency. A locked FL cell offers equip only when the
                // held count reaches itemnum. Example: itemnum 3 with count 3 shows equip; count 2
                // hides it.
                buyBtn.gameObject.SetActive (false);
                moneyImg.gameObject.SetActive (false);
                diamondImg.gameObject.SetActive (false);
                priceText.gameObject.SetActive (false);
                if (wasHave)
                {
                    nameText.gameObject.SetActive (true);
                    lockMask.gameObject.SetActive (false);
                    equipBtn.gameObject.SetActive (false);
                    equipImg.gameObject.SetActive (false);
                    equipText.gameObject.SetActive (false);
                }
                else
                {
                    nameText.gameObject.SetActive (false);
                    lockMask.gameObject.SetActive (true);
                    if (equipData != null && equipData.count >= _data.itemnum)
                    {
                        equipBtn.gameObject.SetActive (true);
                        equipImg.gameObject.SetActive (true);
                        equipText.gameObject.SetActive (true);
                    }
                    else
                    {
                        equipBtn.gameObject.SetActive (false);
                        equipImg.gameObject.SetActive (false);
                        equipText.gameObject.SetActive (false);
                    }
                }
            } else if (_data.videotype == YKQDataVideoDef.TYPE_ZC)
            {
                if (wasHave)
                {
                    nameText.gameObject.SetActive (true);
                    lockMask.gameObject.SetActive (false);
                    buyBtn.gameObject.SetActive (false);
                    equipBtn.gameObject.SetActive (false);
                    equipImg.gameObject.SetActive (false);
                    moneyImg.gameObject.SetActive (false);
                    diamondImg.gameObject.SetActive (false);
                    priceText.gameObject.SetActive (false);
                    equipText.gameObject.SetActive (false);
                } else
                {
                    nameText.gameObject.SetActive (false);
                    // Equipping takes precedence over buying. In this branch lockMask, moneyImg
                    // and diamondImg are not touched, so they keep their earlier state.
                    if (equipData != null && equipData.count >= _data.itemnum)
                    {
                        equipBtn.gameObject.SetActive (true);
                        buyBtn.gameObject.SetActive (false);
                        equipImg.gameObject.SetActive (true);
                        priceText.gameObject.SetActive (false);
                        equipText.gameObject.SetActive (true);
                    }
                    else
                    {
                        equipBtn.gameObject.SetActive (false);
                        equipImg.gameObject.SetActive (false);
                        equipText.gameObject.SetActive (false);
                        // Price, which pairs with diamondImg, wins over money, which pairs with
                        // moneyImg. The lock mask is hidden whenever a buy option shows and is
                        // shown only when neither currency applies.
                        if (_data.price > 0)
                        {
                            buyBtn.gameObject.SetActive (true);
                            moneyImg.gameObject.SetActive (false);
                            diamondImg.gameObject.SetActive (true);
                            priceText.gameObject.SetActive (true);
                            lockMask.gameObject.SetActive (false);
                        }
                        else if (_data.money > 0)
                        {
                            buyBtn.gameObject.SetActive (true);
                            moneyImg.gameObject.SetActive (true);
                            diamondImg.gameObject.SetActive (false);
                            priceText.gameObject.SetActive (true);
                            lockMask.gameObject.SetActive (false);
                        }
                        else
                        {
                            buyBtn.gameObject.SetActive (false);
                            moneyImg.gameObject.SetActive (false);
                            diamondImg.gameObject.SetActive (false);
                            priceText.gameObject.SetActive (false);
                            lockMask.gameObject.SetActive (true);
                        }
                    }
                }
            }
        }
    }

    public float GetItemWidth()
    {
        return itemImgWidht;
    }

    public float GetItemHeight()
    {
        return itemImgHeight;
    }

    /// <summary>
    /// Only the x component; callers get 1.15 as a scalar factor.
    /// </summary>
    public float GetSelectScale()
    {
        return SELECT_SCALE.x;
    }
}
