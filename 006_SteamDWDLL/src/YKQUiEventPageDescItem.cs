/*
 * Fills one stat cell of an event description with a number text and the icon sprite for that stat
 * from the YKQ resources. Each stat has an int and a string overload. The int one colours the text
 * red when the value exceeds the role's current amount of that stat and uses TEXT_COLOR otherwise.
 * The string one sets the text and icon but leaves the colour as it was. Init resets the cell to
 * "0" with no icon, and every setter turns the icon on and sizes it to its sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YKQUiEventPageDescItem : MonoBehaviour
{
    /// <summary>
    /// Normal text colour, parsed by MyGirl.utilString.StringToColor whenever an int value does not
    /// exceed the role's current amount.
    /// </summary>
    private const string TEXT_COLOR = "485488";
    /// <summary>
    /// Value label; its colour changes only in the int setters.
    /// </summary>
    public Text text;
    public Image img;

    public void Init()
    {
        // Init hides the icon, and it only shows again once a stat setter runs.
        this.text.text = "0";
        this.img.gameObject.SetActive(false);
    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void FadeOut(float _time)
    {

    }

    public void FadeIn(float _time)
    {

    }

    /// <summary>
    /// Compares with a strict greater-than against role.myMoney. With myMoney 100, Money(120) turns
    /// red, while Money(100) keeps the normal colour.
    /// </summary>
    public void Money(int _money)
    {
        this.text.text = _money.ToString();
        if (_money > MyGirl.sceneMgr.ykq.data.role.myMoney)
        {
            // Red marks a value larger than what the role currently holds.
            this.text.color = UnityEngine.Color.red;
        }
        else
        {
            this.text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }

        // The icon key picks this stat's sprite from GetEventDescIconSprite. Both overloads of a
        // stat use the same key, and YKQUiEventPageListItem.ShowDesc uses it too.
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
        // SetNativeSize runs after the sprite swap, so the Image takes the new sprite's own size.
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    /// <summary>
    /// String form for text that is not a plain count. The colour is not reset, so it keeps
    /// whatever an earlier call on this cell set.
    /// </summary>
    public void Money(string _money)
    {
        this.text.text = _money;
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }


    /// <summary>
    /// Same rule as Money, checked against role.myHeart.
    /// </summary>
    public void Heart(int _heart)
    {
        this.text.text = _heart.ToString();
        if (_heart > MyGirl.sceneMgr.ykq.data.role.myHeart)
        {
            this.text.color = UnityEngine.Color.red;
        }
        else
        {
            this.text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    public void Heart(string _heart)
    {
        this.text.text = _heart;
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Checked against role.girlHeart rather than myHeart, and uses a different icon key from
    /// Heart.
    /// </summary>
    public void GirlHeart(int _heart)
    {
        this.text.text = _heart.ToString();
        if (_heart > MyGirl.sceneMgr.ykq.data.role.girlHeart)
        {
            this.text.color = UnityEngine.Color.red;
        }
        else
        {
            this.text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }

        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    public void GirlHeart(string _heart)
    {
        this.text.text = _heart;
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }


    /// <summary>
    /// Same rule, checked against role.girlHot.
    /// </summary>
    public void GirlHot(int _girlHot)
    {
        this.text.text = _girlHot.ToString();
        if (_girlHot > MyGirl.sceneMgr.ykq.data.role.girlHot)
        {
            this.text.color = UnityEngine.Color.red;
        }
        else
        {
            this.text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }

        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    public void GirlHot(string _girlHot)
    {
        this.text.text = _girlHot;
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same rule, checked against role.myPower.
    /// </summary>
    public void Power(int _power)
    {
        this.text.text = _power.ToString();
        if (_power > MyGirl.sceneMgr.ykq.data.role.myPower)
        {
            this.text.color = UnityEngine.Color.red;
        }
        else
        {
            this.text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }

        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("体力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    public void Power(string _power)
    {
        this.text.text = _power;
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("体力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same rule, checked against role.myHealth.
    /// </summary>
    public void Health(int _health)
    {
        this.text.text = _health.ToString();
        if (_health > MyGirl.sceneMgr.ykq.data.role.myHealth)
        {
            this.text.color = UnityEngine.Color.red;
        }
        else
        {
            this.text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }

        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    public void Health(string _health)
    {
        this.text.text = _health;
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same rule, checked against role.girlFavor.
    /// </summary>
    public void Favor(int _favor)
    {
        this.text.text = _favor.ToString();
        if (_favor > MyGirl.sceneMgr.ykq.data.role.girlFavor)
        {
            this.text.color = UnityEngine.Color.red;
        }
        else
        {
            this.text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }

        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    public void Favor(string _favor)
    {
        this.text.text = _favor;
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same rule, checked against role.girlCharm.
    /// </summary>
    public void Charm(int _charm)
    {
        this.text.text = _charm.ToString();
        if (_charm > MyGirl.sceneMgr.ykq.data.role.girlCharm)
        {
            this.text.color = UnityEngine.Color.red;
        }
        else
        {
            this.text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }

        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    public void Charm(string _charm)
    {
        this.text.text = _charm;
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Same rule, checked against role.myTalent.
    /// </summary>
    public void Talent(int _talent)
    {
        this.text.text = _talent.ToString();
        if (_talent > MyGirl.sceneMgr.ykq.data.role.myTalent)
        {
            this.text.color = UnityEngine.Color.red;
        }
        else
        {
            this.text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }

        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

    public void Talent(string _talent)
    {
        this.text.text = _talent;
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }

}
