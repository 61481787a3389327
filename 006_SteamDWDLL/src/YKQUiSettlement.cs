/*
 * Presents the result screen after an event: an icon for the event's category, its title and
 * duration, one row per non-zero stat change and one slot per equipment item gained. The caller
 * fills it through SetEventData and SetRewardData and then calls Show. These only overwrite or
 * reveal rows, so Clear must run first to hide rows left from a previous result. OK clears and
 * hides the screen and tells an open story line the settlement is done. Clicking an equipment slot
 * spawns a single description tip beside it.
 */
using GameDWDLL;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YKQUiSettlement : MonoBehaviour
{
    public Text tipTimeText;
    public Text tipRoleInfoText;
    public Text tipEquipText;
    public List<YKQUiSettlementItem> roleItemList;
    public List<YKQUiEquipItem> equipItemList;
    public Image jobImg;
    public Image lifeImg;
    public Image loveImg;
    public Text nameText;
    public Text timeText;
    public Button okBtn;

    /// <summary>
    /// The one open equipment tip, or null; Clear and every new slot click destroy it before
    /// anything else.
    /// </summary>
    YKQUiEquipTip equipTip;

    public void Init() {
        tipTimeText.text = MyGirl.language.ykq.Settlement(1);
        tipRoleInfoText.text = MyGirl.language.ykq.Settlement(2);
        tipEquipText.text = MyGirl.language.ykq.Settlement(3);
        if (roleItemList != null) {
            for (int n = 0; n < roleItemList.Count; n++) {
                roleItemList[n].Init();
            }
        }
        if (equipItemList != null) {
            for (int n = 0; n < equipItemList.Count; n++) {
                equipItemList[n].Init();
            }
        }

        okBtn.onClick.AddListener(OkBtnClick);

        // Leaves the screen blank and hidden until a result is set.
        Clear();
        Hide();
    }

    public void Clear() {
        jobImg.gameObject.SetActive(false);
        lifeImg.gameObject.SetActive(false);
        loveImg.gameObject.SetActive(false);
        nameText.text = string.Empty;
        timeText.text = string.Empty;
        if (roleItemList != null) {
            for (int n = 0; n < roleItemList.Count; n++) {
                roleItemList[n].Hide();
            }
        }
        if (equipItemList != null) {
            for (int n = 0; n < equipItemList.Count; n++) {
                // Dropping the handler keeps a hidden slot from opening a tip for old data.
                equipItemList[n].itemClickFun = null;
                equipItemList[n].gameObject.SetActive(false);
            }
        }
        if (equipTip != null) {
            // DestroyImmediate removes the tip at once, so a new one created in the same frame
            // never sits beside it.
            GameObject.DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }
    }

    void OkBtnClick() {
        MyGirl.sound.PlayBtnSound();
        Clear();
        Hide();
        // Only a visible story line is told the settlement finished; otherwise closing just hides
        // this screen.
        if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf) {
            MyGirl.sceneMgr.ykq.ui.stroyLine.SettlementFinish();
        }
    }

    public void Show() {
        gameObject.SetActive(true);
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    public void UpdateUi() {
    }

    public void SetEventData(int _ID) {
        ConfigDefYKQ.YKQAffairInfo info = MyGirl.configMgr.ykq.GetEventInfo(_ID);
        // An unknown ID changes nothing, leaving whatever the screen already showed.
        if (info != null) {
            jobImg.gameObject.SetActive(false);
            lifeImg.gameObject.SetActive(false);
            loveImg.gameObject.SetActive(false);
            // All three icons go off first so at most one shows; a type outside the listed groups
            // leaves none visible.
            if (info.type == YKQDataEvenDef.TYPE_JOB || info.type == YKQDataEvenDef.TYPE_BG) {
                jobImg.gameObject.SetActive(true);
            } else if (info.type == YKQDataEvenDef.TYPE_LIFE || info.type == YKQDataEvenDef.TYPE_LUNCH || info.type == YKQDataEvenDef.TYPE_BREAKFAST || info.type == YKQDataEvenDef.TYPE_DINNER) {
                lifeImg.gameObject.SetActive(true);
            } else if (info.type == YKQDataEvenDef.TYPE_LOVE || info.type == YKQDataEvenDef.TYPE_MAIN) {
                loveImg.gameObject.SetActive(true);
            }
            nameText.text = info.tile;
            // The duration number followed by the localized suffix from General caption 26.
            timeText.text = info.time.ToString() + MyGirl.language.General(26);
        }
    }

    public void SetRewardData(Reward _reward, ItemInfo[] _equip) {
        if (_reward != null && roleItemList != null) {
            // n is the next free row. Rows fill in this fixed order and skip zero amounts, e.g.
            // money 50, health 0, charm 3 puts money in row 0 and charm in row 1. Amounts past the
            // last row are dropped.
            int n = 0;
            if (_reward.money != 0 && n < roleItemList.Count) {
                //金钱
                roleItemList[n].Money(_reward.money);
                roleItemList[n].Show();
                n++;
            }
            if (_reward.health != 0 && n < roleItemList.Count) {
                //精力
                roleItemList[n].Health(_reward.health);
                roleItemList[n].Show();
                n++;
            }
            if (_reward.charm != 0 && n < roleItemList.Count) {
                //魅力（女生）
                roleItemList[n].Charm(_reward.charm);
                roleItemList[n].Show();
                n++;
            }
            if (_reward.heart != 0 && n < roleItemList.Count) {
                //心情
                roleItemList[n].Heart(_reward.heart);
                roleItemList[n].Show();
                n++;
            }
            if (_reward.theart != 0 && n < roleItemList.Count) {
                //心情（女生）
                roleItemList[n].GirlHeart(_reward.theart);
                roleItemList[n].Show();
                n++;
            }
            if (_reward.hot != 0 && n < roleItemList.Count) {
                //活力（女生）
                roleItemList[n].Hot(_reward.hot);
                roleItemList[n].Show();
                n++;
            }
            if (_reward.favor != 0 && n < roleItemList.Count) {
                //好感度（女生）
                roleItemList[n].Favor(_reward.favor);
                roleItemList[n].Show();
                n++;
            }
            if (_reward.talent != 0 && n < roleItemList.Count) {
                //修养
                roleItemList[n].Talent(_reward.talent);
                roleItemList[n].Show();
                n++;
            }
        }

        if (_equip != null && equipItemList != null) {
            // count advances only when a slot is filled, so items beyond equipItemList.Count are
            // ignored.
            int count = 0;
            for (int n = 0; n < _equip.Length; n++) {
                if (count < equipItemList.Count) {
                    YKQDataEquipItem dataItem = new YKQDataEquipItem();
                    dataItem.ID = _equip[n].itemid;
                    dataItem.count = _equip[n].itemcount;
                    // Each slot gets Init before SetData, then the click handler that Clear
                    // removed.
                    equipItemList[count].Init();
                    equipItemList[count].SetData(dataItem);
                    equipItemList[count].itemClickFun = EquipItemClick;
                    equipItemList[count].gameObject.SetActive(true);
                    count++;
                }
            }
        }
    }

    void EquipItemClick(YKQUiEquipItem _equip) {
        if (equipTip != null) {
            GameObject.DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }
        if (MyGirl.sceneMgr.ykq.resources.equipTip != null) {
            Vector3 pos = _equip.transform.localPosition;
            // Moves the anchor from the item's position left by half its scaled width and up by
            // half its scaled height.
            pos.x -= _equip.GetWidth() * _equip.transform.localScale.x / 2f;
            pos.y += _equip.GetHeight() * _equip.transform.localScale.y / 2f;

            // The tip is parented to the item's parent, so pos, taken in that same local space,
            // applies directly.
            GameObject obj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.equipTip, _equip.transform.parent);
            obj.transform.localScale = Vector3.one;
            equipTip = obj.GetComponent<YKQUiEquipTip>();
            equipTip.Init();
            ConfigDefYKQ.YKQEquip equip = MyGirl.configMgr.ykq.GetEquip(_equip.GetEquipItemData().ID);
            if (equip != null) {
                equipTip.SetDesc(equip.des);
            }
            // Shifts right by half the tip width and up by half its height scaled by the item's y
            // scale. For example, an item at (100, 0) sized 80x60 with scale 1 and a 200x100 tip
            // puts the tip at (160, 80).
            pos.x += equipTip.tipImg.rectTransform.rect.width / 2f;
            pos.y += equipTip.tipImg.rectTransform.rect.height * _equip.transform.localScale.y / 2f;
            obj.transform.localPosition = pos;
        }
    }
}
