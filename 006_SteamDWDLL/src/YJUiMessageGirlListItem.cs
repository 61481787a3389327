/*
 * One selectable row of the girl list. SetData fills the name and icon from the character config.
 * The list toggles the tip and selection marks, and a click reports this girl back to the list
 * through the scene manager.
 */
using UnityEngine;
using UnityEngine.UI;

//消息界面 女孩列表的一项
public class YJUiMessageGirlListItem : MonoBehaviour
{
    public Image itemImg;
    public Button itemBtn;
    public RawImage icon;
    public Text nameText;
    public Image tipImg;        // 有进行中的对话
    public Image selectImg;     // 选中

    int girlID;

    public void Init()
    {
        // Init must run once per item, because each call adds another click listener.
        itemBtn.onClick.AddListener(ItemBtnClick);

        nameText.text = string.Empty;
        tipImg.gameObject.SetActive(false);
        selectImg.gameObject.SetActive(false);
    }

    void ItemBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.message.girlList.SelectGirl(girlID);
    }

    public void SetData(int _girlID)
    {
        girlID = _girlID;

        ConfigDefYJ.YJCharacter config = MyGirl.configMgr.yj.GetCharacter(girlID);
        // An unknown girl keeps an empty name and the prefab's icon.
        if (config != null)
        {
            nameText.text = config.name;
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(config.icon);
        }
    }

    public void SetTip(bool _isShow)
    {
        tipImg.gameObject.SetActive(_isShow);
    }

    public void SetSelect(bool _isSelect)
    {
        selectImg.gameObject.SetActive(_isSelect);
    }

    public int GetGirlID()
    {
        return girlID;
    }

    /// <summary>
    /// The size of the background image, which the list uses for layout.
    /// </summary>
    public float GetWidth()
    {
        return itemImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return itemImg.rectTransform.rect.height;
    }
}
