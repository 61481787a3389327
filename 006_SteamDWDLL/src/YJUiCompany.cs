/*
 * Container for the company screen, which initializes its six sub-panels and switches between
 * them. Open resets everything through Clear and then shows only the index panel. Run passes frame
 * time to the two wardrobe panels only, skipping either if it is unassigned, and UpdateRoleInfo
 * refreshes the three panels that show role info.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompany : MonoBehaviour
{
    public YJUiCompanyIndex index;
    public YJUiCompanyWardrobe wardrobe;
    public YJUiCompanyCharacter character;
    public YJUiCompanyCharacterInfo characterInfo;
    public YJUiCompanyCharacterWardrobe characterWardrobe;
    public YJUiEquipUse equipUse;

    public void Init()
    {
        index.Init();
        wardrobe.Init();
        character.Init();
        characterInfo.Init();
        characterWardrobe.Init();
        equipUse.Init();
        this.Close();
    }

    public void Run(float _time)
    {
        if(wardrobe != null)
        {
            wardrobe.Run(_time);
        }
        if(characterWardrobe != null)
        {
            characterWardrobe.Run(_time);
        }
    }

    public void Clear()
    {
        // The index is only cleared here, not closed; Open then reopens it directly.
        index.Clear();
        wardrobe.Close();
        character.Close();
        characterInfo.Close();
        characterWardrobe.Close();
        equipUse.Close();
    }

    /// <summary>
    /// characterWardrobe and equipUse are not refreshed by this method.
    /// </summary>
    public void UpdateUi()
    {
        index.UpdateUi();
        wardrobe.UpdateUi();
        character.UpdateUi();
        characterInfo.UpdateUi();
    }

    public void UpdateRoleInfo()
    {
        this.index.UpdateRoleInfo();
        this.character.UpdateRoleInfo();
        this.characterInfo.UpdateRoleInfo();
    }

    public void Open()
    {
        Clear();
        index.Open();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }
}
