/*
 * Shows one equipment entry as a clickable slot with an icon, a name and an optional "x N" count,
 * and passes clicks to the handler stored in itemClickFun. Init must run first: it caches the
 * Image used by GetWidth and GetHeight, wires the button, blanks the labels and creates the data
 * object that SetData copies into. SetIsShowCount goes between the two, because Init turns counts
 * on and SetData reads the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEquipItem : MonoBehaviour
{
	public delegate void EquipItemClick(YKQUiEquipItem _item);
    public EquipItemClick itemClickFun = null;
    public Button itemBtn = null;
    public RawImage icon = null;
    public Text nameText = null;
    public Text countText = null;

    private Image itemImg = null;
    
    private YKQDataEquipItem data = null;
    private bool isShowCount = false;

    public void Init()
    {
        itemImg = GetComponent<Image>();

        itemBtn.onClick.AddListener(ItemClick);

        icon.gameObject.SetActive(false);
        nameText.text = string.Empty;
        countText.text = string.Empty;

        data = new YKQDataEquipItem();
        isShowCount = true;
    }

    /// <summary>
    /// The button sound plays only when a handler is set, so clicks on an unhooked slot are silent.
    /// </summary>
    void ItemClick()
    {
        if (itemClickFun != null)
        {
            MyGirl.sound.PlayBtnSound();
            itemClickFun(this);
        }
    }

    public void SetData(YKQDataEquipItem _data)
    {
        data.ID = _data.ID;
        data.count = _data.count;

        if(isShowCount)
        {
            countText.text = "x " + data.count.ToString();
        }
        else
        {
            countText.text = string.Empty;
        }
        

        ConfigDefYKQ.YKQEquip info = MyGirl.configMgr.ykq.GetEquip(data.ID);
        // With no config entry, the icon and name keep their previous state, which after Init is
        // hidden and blank.
        if (info != null)
        {
            icon.gameObject.SetActive(true);
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(info.icon);
            nameText.text = info.name;
        }
    }

    public YKQDataEquipItem GetEquipItemData()
    {
        return data;
    }

    public float GetWidth()
    {
        return itemImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return itemImg.rectTransform.rect.height;
    }

    public void SetIsShowCount(bool _isShowCount)
    {
        isShowCount = _isShowCount;
    }
}
