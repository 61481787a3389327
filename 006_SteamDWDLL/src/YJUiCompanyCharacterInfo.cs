/*
 * Detail panel for one character. SetData stores the ID, then UpdateUi fills the card, level,
 * experience bar, stats for the current level, label icons and equipment slots. It also shows the
 * level at which the next phone or WeiXin event unlocks, using the character config and the
 * player's character record. The level-up, wardrobe and exp buttons act only on an unlocked
 * character and otherwise show a not-unlocked tip. Equipment slots call EquipClick, which toggles
 * the shared equipment tip. Open and Close both run Clear first, so each showing starts from
 * default texts and characterID 0 until SetData is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacterInfo : MonoBehaviour
{
    public YJUiCard card;
    public Button cardSoundBtn;
    public Button backBtn;
    public YJUiMyInfo myInfo;
    public Button levelUpBtn;
    public Button changeBtn;
    public Button expBtn;
    public Image expBar;
    public Text eventUnlockText;
    public Text levelText;
    public Text expText;
    public Text valueText;
    public Text descText;
    public Text levelUpText;
    public Image levelUpArrowImg;
    public List<Image> labelIconList;
    public List<YJUiCompanyCharacterInfoEquipItem> equipList;
    public YJUiCompanyCharacterInfoEquipTip equipTip;
    public Text labelTitleText;

    private int characterID;

    /// <summary>
    /// Must run once before use: it hooks every button, initializes the card, the
    /// money/diamond/piece bar, the equipment slots and the tip, then closes the panel, which also
    /// clears it.
    /// </summary>
    public void Init()
    {
        labelTitleText.text = "角色風格";
        card.Init();
        card.gameObject.SetActive(false);

        cardSoundBtn.onClick.AddListener(CardSoundBtnClick);
        backBtn.onClick.AddListener(BackBtnClick);
        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.PIECE);
        levelUpBtn.onClick.AddListener(LevelUpBtnClick);
        changeBtn.onClick.AddListener(ChangeBtnClick);
        expBtn.onClick.AddListener(ExpBtnClick);

        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                equipList[i].Init();
            }
        }
        equipTip.Init();

        Close();
    }

    private void CardSoundBtnClick()
    {
        // Plays the voice for whatever ID the card currently holds; UpdateUi sets that card from
        // characterID.
        if (card != null)
        {
            MyGirl.sceneMgr.yj.sound.PlayCharacterSound(card.GetID());
        }
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Going back re-shows the character list and restarts its card video icons before this
        // panel closes and clears.
        MyGirl.sceneMgr.yj.ui.company.character.gameObject.SetActive(true);
        MyGirl.sceneMgr.yj.ui.company.character.PlayCardVideoIcon();
        Close();
    }

    private void LevelUpBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YJDataCharacterItem data = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterID);
        // The level-up command is sent only when the player's record exists and isUnlock is 1; a
        // missing record does nothing at all, not even a tip.
        if (data != null)
        {
            if (data.isUnlock == 1)
            {
                MyGirl.commandMgr.yj.characterLevelUp(characterID);
            }
            else
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("你还没解锁这个演员", true, true);
            }
        }
    }

    public void ChangeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YJDataCharacterItem data = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterID);
        if (data != null)
        {
            if (data.isUnlock == 1)
            {
                // The wardrobe receives the current level along with the ID and hands both to
                // every wardrobe item it builds.
                MyGirl.sceneMgr.yj.ui.company.characterWardrobe.Open(characterID, data.level);
            }
            else
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("你还没解锁这个演员", true, true);
            }
        }
    }

    private void ExpBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YJDataCharacterItem data = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterID);
        if (data != null)
        {
            if (data.isUnlock == 1)
            {
                // The value read here is the number of the base config's exp item held in the bag.
                // With at least one, the equipment-use panel opens in exp mode for this character.
                int expItemID = MyGirl.sceneMgr.yj.data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().expItemID);
                if (expItemID > 0)
                {
                    MyGirl.sceneMgr.yj.ui.company.equipUse.Open();
                    MyGirl.sceneMgr.yj.ui.company.equipUse.SetExpData(MyGirl.configMgr.yj.GetBase().expItemID, characterID);
                }
                else
                {
                    // With none held, the tip names the item when its equip config exists and
                    // otherwise uses a generic wording. Its OK button leads to the equipment shop.
                    ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip(MyGirl.configMgr.yj.GetBase().expItemID);
                    string tipStr = "你还没有获得相关物品,要去商城购买吗？";
                    if (equipData != null)
                    {
                        tipStr = "你还没" + equipData.name + ",要去商城购买吗？";
                    }

                    MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = HaventExpEquipTipOkBtnClick;
                    MyGirl.sceneMgr.yj.ui.tip.Open2(tipStr, true, true);
                }
            }
            else
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("你还没解锁这个演员", true, true);
            }
        }
    }

    private void HaventExpEquipTipOkBtnClick()
    {
        // Opens the equipment shop page and closes the whole company page, leaving this panel
        // behind.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_EQUIP);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.COMPANY);
    }

    public void Clear()
    {
        card.VideoIconStopAndClear();
        // Defaults are those of level 1: exp 0 out of the level-1 experience requirement, the
        // level-1 gold cost, and stats shown as unknown. This needs a level-1 config to exist.
        ConfigDefYJ.YJLevel levelData = MyGirl.configMgr.yj.GetLevel(1);
        eventUnlockText.text = string.Empty;
        levelText.text = "LV:1";
        expText.text = "0/" + levelData.experience.ToString();
        expBar.fillAmount = 0;
        valueText.text = "才藝:?       演藝:?       臨場發揮:?";
        descText.text = string.Empty;
        levelUpText.text = "x" + levelData.gold.ToString();
        levelUpArrowImg.gameObject.SetActive(false);
        if (labelIconList != null)
        {
            for (int i = 0; i < labelIconList.Count; i++)
            {
                labelIconList[i].gameObject.SetActive(false);
            }
        }
        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                equipList[i].Clear();
            }
        }
        equipTip.Close();
        // characterID 0 marks the panel as holding no character.
        characterID = 0;
    }

    public void UpdateUi()
    {
        // The currency bar refreshes even when the lookups below fail. Everything else updates
        // only when both the config and the player's record exist for characterID.
        UpdateRoleInfo();
        ConfigDefYJ.YJCharacter characterData = MyGirl.configMgr.yj.GetCharacter(characterID);
        YJDataCharacterItem characterDataItem = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterID);
        if (characterData != null && characterDataItem != null)
        {
            ConfigDefYJ.YJLevel levelData = MyGirl.configMgr.yj.GetLevel(characterDataItem.level);
            card.gameObject.SetActive(true);
            card.SetData(characterData, false, true, false, false, false, false);

            descText.text = characterData.desc;

            // Levels below 1 display as LV:1.
            if (characterDataItem.level >= 1)
            {
                levelText.text = "LV:" + characterDataItem.level.ToString();
            }
            else
            {
                levelText.text = "LV:1";
            }
            if (levelData != null)
            {
                // levelData is the config of the current level: its gold is the level-up cost and
                // its experience is the amount needed within this level.
                levelUpText.text = "x" + levelData.gold.ToString();
                // At level 1 the raw exp is the progress. Example: exp 30 with experience 100
                // gives 30/100 and a 0.3 bar. Exp 120 gives 120/100, a bar clamped to 1 and the
                // level-up arrow shown.
                if (characterDataItem.level == 1)
                {
                    expText.text = characterDataItem.exp.ToString() + "/" + levelData.experience.ToString();
                    float bar2 = (float)characterDataItem.exp / (float)levelData.experience;
                    if (bar2 > 1)
                    {
                        bar2 = 1;
                        levelUpArrowImg.gameObject.SetActive(true);
                    }
                    else
                    {
                        levelUpArrowImg.gameObject.SetActive(false);
                    }
                    expBar.fillAmount = bar2;
                }
                else if (characterDataItem.level > 1 && characterDataItem.level >= characterData.maxlevel)
                {
                    // Above level 1, reaching the config maxlevel shows a full bar and MAX instead
                    // of numbers; the level-up arrow is not touched here.
                    expBar.fillAmount = 1;
                    expText.text = "MAX";
                }
                else if (characterDataItem.level > 1)
                {
                    // Otherwise progress is counted from the previous level's allExperience.
                    // Example: level 3, exp 250, level-2 allExperience 200 and level-3 experience
                    // 100 give 50/100 and a 0.5 bar. Exp 320 gives 120/100, a clamped bar and the
                    // arrow.
                    ConfigDefYJ.YJLevel lastLevelData = MyGirl.configMgr.yj.GetLevel(characterDataItem.level - 1);
                    if (lastLevelData != null)
                    {
                        expText.text = (characterDataItem.exp - lastLevelData.allExperience).ToString() + "/" + levelData.experience.ToString();
                        float bar3 = (float)(characterDataItem.exp - lastLevelData.allExperience) / (float)levelData.experience;
                        if (bar3 > 1)
                        {
                            bar3 = 1;
                            levelUpArrowImg.gameObject.SetActive(true);
                        }
                        else
                        {
                            levelUpArrowImg.gameObject.SetActive(false);
                        }
                        expBar.fillAmount = bar3;
                    }
                    else
                    {
                        expBar.fillAmount = 0;
                        levelUpArrowImg.gameObject.SetActive(false);
                    }
                }
            }

            // Stats come from the first levelUplist entry whose level equals the current level. If
            // none matches, the text keeps what it showed before.
            for (int i = 0; i < characterData.levelUplist.Count; i++)
            {
                if (characterData.levelUplist[i].level == characterDataItem.level)
                {
                    valueText.text = string.Empty;
                    valueText.text += "才藝:" + characterData.levelUplist[i].acting.ToString() + "       ";
                    valueText.text += "演藝:" + characterData.levelUplist[i].talent.ToString() + "       ";
                    valueText.text += "臨場發揮:" + characterData.levelUplist[i].exert.ToString();
                    break;
                }
            }

            if (characterDataItem.labelList != null && characterDataItem.labelList.Count > 0 && labelIconList != null)
            {
                for (int i = 0; i < labelIconList.Count; i++)
                {
                    labelIconList[i].gameObject.SetActive(false);
                }

                // Labels of 0 are skipped and the rest fill the icons from the front; labels
                // beyond the icon count are dropped. Example: labels 5, 0, 7 with four icons show
                // 5 and 7 in the first two icons.
                int count = 0;
                for (int i = 0; i < characterDataItem.labelList.Count; i++)
                {
                    if (count < labelIconList.Count && characterDataItem.labelList[i] != 0)
                    {
                        labelIconList[count].gameObject.SetActive(true);
                        labelIconList[count].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(characterDataItem.labelList[i]);
                        count++;
                    }
                }
            }
            else
            {
                for (int i = 0; i < labelIconList.Count; i++)
                {
                    labelIconList[i].gameObject.SetActive(false);
                }
            }

            if (characterDataItem.equipList != null && characterDataItem.equipList.Count > 0 && equipList != null)
            {
                for (int i = 0; i < equipList.Count; i++)
                {
                    // A slot gets data only when that equipment's level is above 0; otherwise it
                    // shows as not obtained.
                    if (characterDataItem.equipList[i].level > 0)
                    {
                        equipList[i].SetData(characterDataItem.equipList[i]);
                    }
                    else
                    {
                        equipList[i].SetData(null);
                    }
                }
            }
            else
            {
                for (int i = 0; i < equipList.Count; i++)
                {
                    equipList[i].SetData(null);
                }
            }

            if (characterDataItem.isUnlock == 1)
            {
                // unclockLevel ends as the smallest phone or WeiXin event level above the current
                // level, with 0 meaning none. Example: level 3, phone levels 2, 5 and 8, and
                // WeiXin level 4 give 4.
                int unclockLevel = 0;
                if (characterData.phoneEventList != null && characterData.phoneEventList.Count > 0)
                {
                    for (int i = 0; i < characterData.phoneEventList.Count; i++)
                    {
                        if (characterData.phoneEventList[i].level > characterDataItem.level)
                        {
                            if (unclockLevel == 0)
                            {
                                unclockLevel = characterData.phoneEventList[i].level;
                            }
                            else
                            {
                                if (characterData.phoneEventList[i].level < unclockLevel)
                                {
                                    unclockLevel = characterData.phoneEventList[i].level;
                                }
                            }
                        }
                    }
                }
                if (characterData.weiXinEventList != null && characterData.weiXinEventList.Count > 0)
                {
                    for (int i = 0; i < characterData.weiXinEventList.Count; i++)
                    {
                        if (characterData.weiXinEventList[i].level > characterDataItem.level)
                        {
                            if (unclockLevel == 0)
                            {
                                unclockLevel = characterData.weiXinEventList[i].level;
                            }
                            else
                            {
                                if (characterData.weiXinEventList[i].level < unclockLevel)
                                {
                                    unclockLevel = characterData.weiXinEventList[i].level;
                                }
                            }
                        }
                    }
                }
                if (unclockLevel > 0)
                {
                    eventUnlockText.text = "LV" + unclockLevel.ToString() + "解鎖下壹劇情";
                }
                else
                {
                    eventUnlockText.text = string.Empty;
                }
            }
            else
            {
                eventUnlockText.text = "你还没有解锁这个演员";
            }
        }
    }

    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }

    private void UpdateEquip()
    {
        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                equipList[i].UpdateUi();
            }
        }
    }

    public void Open()
    {
        Clear();

        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();

        gameObject.SetActive(false);
    }

    public void SetData(int _characterID)
    {
        // characterID must be set before UpdateUi reads it; the slot refresh follows.
        characterID = _characterID;
        UpdateUi();
        UpdateEquip();
    }

    public void EquipClick(YJUiCompanyCharacterInfoEquipItem _equip)
    {
        if (_equip != null)
        {
            // Clicking the slot whose tip is already open closes it. Any other slot reopens the
            // tip, which Open clears, and places it at that slot's local position with the slot's
            // ID, level and exp.
            if (equipTip.gameObject.activeSelf && equipTip.GetID() == _equip.GetID())
            {
                equipTip.Close();
            }
            else
            {
                equipTip.Open();
                equipTip.SetData(_equip.GetID(), _equip.GetLevel(), _equip.GetExp(), _equip.gameObject.transform.localPosition);
            }
        }
    }
}
