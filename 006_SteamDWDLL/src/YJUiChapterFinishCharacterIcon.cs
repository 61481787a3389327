/*
 * Draws one character slot on the chapter result panel. SetData shows "exp+N", loads the
 * character's icon texture and picks a frame sprite by quality from the frames held on the result
 * panel.
 */
using UnityEngine;
using static ConfigDefYJ;
using UnityEngine.UI;

public class YJUiChapterFinishCharacterIcon : MonoBehaviour
{
    public Image frame;
    public RawImage icon;
    public Text iconText;

    public void Init()
    {
        Close();
    }


    public void Clear()
    {
        icon.gameObject.SetActive(false);
        iconText.text = string.Empty;
    }

    public void Open()
    {
        Clear();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// With _exp 50 the text reads "exp+50". If the character config is missing, only the text is
    /// set: the icon stays hidden by the Clear that Open ran, and the frame keeps its previous
    /// sprite. Any quality other than S, A or B gets frameC.
    /// </summary>
    public void SetData(int _characterID,int _exp)
    {
        iconText.text = "exp+" + _exp.ToString();

        YJCharacter _characterData = MyGirl.configMgr.yj.GetCharacter(_characterID);
        if (_characterData != null)
        {
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_characterData.icon);
            icon.gameObject.SetActive(true);

            if (_characterData.quality == YJDataCharacterDef.QUALITY_S)
            {
                frame.sprite = MyGirl.sceneMgr.yj.ui.chapter.finish.frameS;
            }
            else if (_characterData.quality == YJDataCharacterDef.QUALITY_A)
            {
                frame.sprite = MyGirl.sceneMgr.yj.ui.chapter.finish.frameA;
            }
            else if (_characterData.quality == YJDataCharacterDef.QUALITY_B)
            {
                frame.sprite = MyGirl.sceneMgr.yj.ui.chapter.finish.frameB;
            }
            else
            {
                frame.sprite = MyGirl.sceneMgr.yj.ui.chapter.finish.frameC;
            }
        }
    }
}
