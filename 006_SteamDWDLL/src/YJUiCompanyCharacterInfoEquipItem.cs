/*
 * One equipment slot of the character info panel. SetData with a record stores its ID, level and
 * exp, enables the button and shows name, icon and level. With null it disables the button and
 * shows only the not-obtained text. A click passes the slot itself to the info panel's EquipClick,
 * which reads those values through the getters.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacterInfoEquipItem : MonoBehaviour
{
    public Button itemBtn;
    public RawImage icon;
    public Text nameText;
    public Text noText;
    public Text levelText;

    private int ID;
    private int level;
    private int exp;

    public void Init()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);
        // All visuals start hidden; SetData decides what shows.
        icon.gameObject.SetActive(false);
        nameText.gameObject.SetActive(false);
        noText.text = "未獲取";
        noText.gameObject.SetActive(false);
        levelText.gameObject.SetActive(false);
    }

    private void ItemBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.company.characterInfo.EquipClick(this);
    }

    public void Clear()
    {
        // Resets the stored values and disables the button but leaves the visuals as they were.
        itemBtn.enabled = false;
        ID = 0;
        level = 0;
        exp = 0;
    }

    public void UpdateUi()
    {

    }

    public void SetData(YJDataCharacterItemEquip _data)
    {
        if (_data != null)
        {
            ID = _data.ID;
            level = _data.level;
            exp = _data.exp;

            itemBtn.enabled = true;
            noText.gameObject.SetActive(false);
            nameText.gameObject.SetActive(true);

            ConfigDefYJ.YJGirlEquip data = MyGirl.configMgr.yj.GetGirlEquip(_data.ID);
            // Without an equip config, the name text and icon keep their previous content while
            // the level still shows.
            if (data != null)
            {
                nameText.text = data.name;
                icon.gameObject.SetActive(true);
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(data.icon);
                icon.SetNativeSize();
            }
            levelText.gameObject.SetActive(true);
            levelText.text = "Lv:" + _data.level.ToString();
        }
        else
        {
            itemBtn.enabled = false;
            noText.gameObject.SetActive(true);
            icon.gameObject.SetActive(false);
            nameText.gameObject.SetActive(false);
            levelText.gameObject.SetActive(false);
        }
    }

    public int GetID()
    {
        return ID;
    }

    public int GetLevel()
    {
        return level;
    }

    public int GetExp()
    {
        return exp;
    }
}
