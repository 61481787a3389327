/*
 * Holds an equipment icon and the ID, mode and use type from the last config passed to SetData,
 * for the dialogs that embed it; Init, Run, Clear and UpdateUi do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiEquipItem : MonoBehaviour
{
    public RawImage icon;
    private int equipID;
    private int equipMode;
    private int useType;

    public void Init()
    {

    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {

    }

    public void UpdateUi()
    {
  
    }

    public void SetData(ConfigDefYJ.YJEquip _data)
    {
        // Null data changes nothing, so earlier values remain.
        if (_data != null)
        {
            equipID = _data.id;
            equipMode = _data.mode;
            useType = _data.useType;
            // An empty icon name keeps the previous texture.
            if (!string.IsNullOrEmpty(_data.icon))
            {
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
            }
        }
    }

    public float GetWidth()
    {
        return icon.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return icon.rectTransform.rect.height;
    }

    public int GetID()
    {
        return equipID;
    }

    public int GetMode()
    {
        return equipMode;
    }

    public int GetUseType()
    {
        return useType;
    }
}
