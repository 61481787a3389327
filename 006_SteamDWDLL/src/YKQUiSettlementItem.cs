/*
 * One reward row made of a signed amount text and an icon. Each stat setter formats the amount
 * with CheckText, loads the icon from the shared resources by a fixed key, sizes the image to its
 * sprite and reveals it. Showing the row itself is left to the caller.
 */
using GameDWDLL;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiSettlementItem : MonoBehaviour
{
    public Text text;
    public Image img;
    public void Init() {
        // Starts at "0" with the icon hidden and the row inactive until a setter and Show are
        // called.
        text.text = "0";
        img.gameObject.SetActive(false);
        Hide();
    }

    public void Show() {
        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Money and every setter below differ only in the icon key they pass.
    /// </summary>
    public void Money(int _money) {
        text.text = CheckText(_money);
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
        // SetNativeSize resizes the image to the sprite's own pixel size, so icons of different
        // sizes keep their proportions.
        img.SetNativeSize();
        img.gameObject.SetActive(true);

    }
    public void Heart(int _heart) {
        text.text = CheckText(_heart);
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }
    public void GirlHeart(int _heart) {
        text.text = CheckText(_heart);
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
        img.SetNativeSize();
        img.gameObject.SetActive(true); ;
    }
    public void Power(int _power) {
        text.text = CheckText(_power);
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("体力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }
    public void Health(int _health) {
        text.text = CheckText(_health);
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }
    public void Charm(int _charm) {
        text.text = CheckText(_charm);
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }
    public void Favor(int _favor) {
        text.text = CheckText(_favor);
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }
    public void Hot(int _hot) {
        text.text = CheckText(_hot);
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }
    public void Talent(int _talent) {
        text.text = CheckText(_talent);
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Adds a plus sign to gains only, because ToString already gives negatives their minus: 5
    /// gives "+5", -3 gives "-3", and 0 gives an empty string.
    /// </summary>
    string CheckText(int _value) {
        string s = string.Empty;
        if (_value > 0) {
            s = "+" + _value.ToString();
        } else if (_value < 0) {
            s = _value.ToString();
        }
        return s;
    }
}
