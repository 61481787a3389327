/*
 * Compose button for one character. It stays visible only while the character given to SetData is
 * still locked. A click plays the button sound and opens a confirm tip showing the compose gold
 * cost; the tip's OK button sends the compose command for composeID. Init must run first to hook
 * the click.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacterComposeBtn : MonoBehaviour
{
    public Button btn;
    public Image btnImg;

    private int ID;
    private int composeID;
    private int equipID;
    private int equipNum;

    public void Init()
    {
        btn.onClick.AddListener(BtnClick);
        gameObject.SetActive(true);
    }

    private void BtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        OpenTip();
    }

    private void OpenTip()
    {
        // If composeID has no compose config, no tip opens, so the click only plays the sound.
        ConfigDefYJ.YJCompose composeData = MyGirl.configMgr.yj.GetCompose(composeID);
        if (composeData != null)
        {
            // The OK callback is set on the shared tip before it opens, so the tip calls whichever
            // handler was assigned last.
            MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = TipOkBtnClick;
            MyGirl.sceneMgr.yj.ui.tip.Open2("你确定花费" + composeData.composeCost.ToString() + "金币合成吗？", true, true);
        }
    }

    private void TipOkBtnClick()
    {
        MyGirl.commandMgr.yj.Compose(composeID);
    }

    public void UpdateUi()
    {
        if (!MyGirl.sceneMgr.yj.data.character.IsUnlockCharacter(ID))
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void SetData(int _characterID, int _composeID, int _equipID, int _equipNum)
    {
        ID = _characterID;
        composeID = _composeID;
        equipID = _equipID;
        equipNum = _equipNum;
        UpdateUi();
    }

    public float GetWidth()
    {
        return btnImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return btnImg.rectTransform.rect.height;
    }
}
