/*
 * Represents one floating reward tip: an icon, either a stat sprite or an equipment item, followed
 * by digit images for the signed amount. Everything is shifted left by half the total width, then
 * rises 3 units per Run until it is 100 above where Init found it, when IsDel turns true. Call one
 * reward method per item, since moveWidth and the digit list accumulate.
 */
using static ConfigDefYKQ;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiPrizeTipItem : MonoBehaviour
{
    public Image img;
    public YKQUiEquipItem equipItem;

    private bool isDel;
    private float tipZ;
    private float moveWidth;
    private List<Image> numberList = new List<Image>();

    /// <summary>
    /// The gap between icon and digits, the rise distance and the step per Run. The rise is per
    /// call rather than per second, so its speed follows how often Run is called.
    /// </summary>
    private const float START_OFFSET = 10f;
    private const float DISTANCE = 100f;
    private const float SPEED = 3f;
    private float targetY;

    public void Init(float _tipZ)
    {
        equipItem.Init();
        equipItem.gameObject.SetActive(false);

        isDel = false;
        moveWidth = 0;
        tipZ = _tipZ;

        targetY = this.transform.localPosition.y + DISTANCE;
    }

    public void Run(float _time)
    {
        // Starting at 0 with target 100, 33 steps reach 99, the 34th reaches 102, and the next Run
        // sets isDel.
        if(this.transform.localPosition.y < targetY)
        {
            Vector3 pos = this.transform.localPosition;
            pos.y += SPEED;
            this.transform.localPosition = pos;
        }
        else
        {
            isDel = true;
        }
    }

    public bool IsDel()
    {
        return isDel;
    }

    /// <summary>
    /// Each stat method only picks a sprite name for InitImg; the name must be one
    /// GetEventDescIconSprite knows.
    /// </summary>
    public void Money(int _money)
    {
        InitImg("金币", _money);
    }

    public void Diamond(int _diamond)
    {
        InitImg("水晶", _diamond);
    }

    public void Heart(int _heart)
    {
        InitImg("心情男", _heart);
    }

    public void GirlHeart(int _heart)
    {
        InitImg("心情女", _heart);
    }

    public void Power(int _power)
    {
        InitImg("体力", _power);
    }

    public void Health(int _health)
    {
        InitImg("精力", _health);
    }

    public void Charm(int _charm)
    {
        InitImg("魅力", _charm);
    }

    public void Favor(int _favor)
    {
        InitImg("好感度", _favor);
    }

    public void Hot(int _hot)
    {
        InitImg("活力", _hot);
    }

    public void Talent(int _talent)
    {
        InitImg("修养", _talent);
    }

    public void Equip(int _ID, int _count)
    {
        // The stat image is hidden, and the equipment item supplies the icon and width instead.
        img.gameObject.SetActive(false);
        equipItem.gameObject.SetActive(true);
        YKQDataEquipItem data = new YKQDataEquipItem();
        data.count = _count;
        data.ID = _ID;
        equipItem.SetData(data);
        moveWidth += equipItem.GetWidth() + START_OFFSET;
        float startX = equipItem.transform.localPosition.x + START_OFFSET + equipItem.GetWidth() / 2;
        CheckNumber(_count, startX, START_OFFSET);
        MoveX();
        // MoveX shifts only img and the digits, so the equipment item is moved left by the same
        // half width here.
        equipItem.transform.localPosition -= new Vector3(moveWidth / 2, 0, 0);
    }

    /// <summary>
    /// SetNativeSize makes the width the sprite's own. With the icon at 0 and 60 wide, moveWidth is
    /// 70 and the digits start at 40. A "+25" of three 20-wide glyphs raises moveWidth to 130 with
    /// centres 50, 70 and 90, and MoveX then moves everything left by 65.
    /// </summary>
    private void InitImg(string _imgName, int _number)
    {
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite(_imgName);
        img.SetNativeSize();
        moveWidth += img.rectTransform.rect.width + START_OFFSET;
        float startX = img.transform.localPosition.x + START_OFFSET + img.rectTransform.rect.width / 2;
        CheckNumber(_number, startX, START_OFFSET);
        MoveX();
    }

    private void CheckNumber(int _number, float _startX, float _startOffset)
    {
        // Zero shows no digits. Positive amounts get a leading "+", and negatives keep the "-"
        // from ToString; each character gets its own glyph sprite.
        if (_number != 0 && MyGirl.sceneMgr.ykq.resources.imgObj != null)
        {
            string number = string.Empty;
            if (_number > 0)
            {
                number = "+";
            }
            number += _number.ToString();
            for (int i = 0; i < number.Length; i++)
            {
                GameObject numberObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, this.transform);
                numberObj.transform.localScale = Vector3.one;
                Image numberImg = numberObj.GetComponent<Image>();
                numberImg.sprite = MyGirl.sceneMgr.ykq.resources.GetPrizeNumberSprite(number.Substring(i, 1));
                numberImg.SetNativeSize();
                numberList.Add(numberImg);
                moveWidth += numberImg.rectTransform.rect.width;
                // Each glyph is centred half its width past the running x, at y 0 and the tip's z,
                // and the x then advances by its width.
                numberObj.transform.localPosition = new Vector3(_startX + numberImg.rectTransform.rect.width / 2, 0, tipZ);
                _startX += numberImg.rectTransform.rect.width;
            }
        }
    }

    private void MoveX()
    {
        // Shifts the icon and every digit left by half the total width so the row is centred near
        // the tip's origin.
        float changeX = moveWidth / 2;
        img.transform.localPosition = new Vector3(img.transform.localPosition.x - changeX, img.transform.localPosition.y, img.transform.localPosition.z);
        for (int i = 0; i < numberList.Count; i++)
        {
            numberList[i].transform.localPosition = new Vector3(numberList[i].transform.localPosition.x - changeX, numberList[i].transform.localPosition.y, numberList[i].transform.localPosition.z);
        }
    }
}
