/*
 * One girl draw result slot. SetData reads the reward's item, count, piece, piece count and gold.
 * It resolves card and piece items to a girl and shows her icon with a frame and piece sprite
 * chosen by quality. A reward converted into pieces, or else one carrying gold, then replaces that
 * display with a counter icon and amount. Open and Close reset everything through Clear, so each
 * SetData starts from hidden widgets.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiLuckDrawGirlTenPageItem : MonoBehaviour
{
    #region ui

    public RawImage icon = null;
    public Image frameImg = null;
    public Text nameText = null;
    public Image pieceIcon = null;
    public Text pieceText = null;
    public Image otherIcon = null;
    public Text otherText = null;

    #endregion

    #region var

    /// <summary>
    /// Values from the last SetData; Clear sets them all back to 0.
    /// </summary>
    private int equipID = 0;
    private int equipCount = 0;
    private int pieceID = 0;
    private int pieceCount = 0;
    private int money = 0;
    private int girlID = 0;

    #endregion

    #region Init

    public void Init()
    {
        Close();
    }

    #endregion

    #region public Fun

    public void Clear()
    {
        icon.gameObject.SetActive(false);
        nameText.text = string.Empty;
        pieceText.text = string.Empty;

        otherText.text = string.Empty;
        otherText.gameObject.SetActive(false);
        otherIcon.gameObject.SetActive(false);
        frameImg.gameObject.SetActive(false);
        pieceIcon.gameObject.SetActive(false);
        pieceText.gameObject.SetActive(false);

        equipID = 0;
        equipCount = 0;
        pieceID = 0;
        pieceCount = 0;
        money = 0;
        girlID = 0;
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

    public void SetData(TalsaTo.RewardItem _data)
    {
        equipID = _data.itemid;
        equipCount = _data.itemcount;
        pieceID = _data.breakid;
        pieceCount = _data.breakcount;
        money = _data.gold;
        girlID = 0;

        ConfigDefYJ.YJEquip _config = MyGirl.configMgr.yj.GetEquip(equipID);
        if (_config != null)
        {
            // Card and piece items both point to a girl through typevalue; other types leave
            // girlID at 0, which hides the icon below.
            if (_config.type == YJDataEquipDef.TYPE_CARD || _config.type == YJDataEquipDef.TYPE_PIECE)
            {
                girlID = _config.typevalue;
            }
            
            // Piece items show the small piece marker with the reward's item count, so a reward of
            // 5 pieces shows 5.
            if (_config.type == YJDataEquipDef.TYPE_PIECE)
            {
                pieceIcon.gameObject.SetActive(true);
                pieceText.gameObject.SetActive(true);

                pieceText.text = equipCount.ToString();
            }
            else
            {
                pieceIcon.gameObject.SetActive(false);
                pieceText.gameObject.SetActive(false);
            }
            nameText.text = _config.name;
        }

        if (girlID != 0)
        {
            icon.gameObject.SetActive(true);

            ConfigDefYJ.YJCharacter _girlConfig = MyGirl.configMgr.yj.GetCharacter(girlID);
            if(_girlConfig != null)
            {
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_girlConfig.icon);
                icon.SetNativeSize();

                // Quality picks the matching frame and piece-marker sprite from the luck-draw
                // screen. An unknown quality hides the frame and leaves the piece sprite as it
                // was.
                if (_girlConfig.quality == YJDataCharacterDef.QUALITY_S)
                {
                    frameImg.gameObject.SetActive(true);
                    frameImg.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.frameS;

                    pieceIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.pieceIconS;
                }
                else if (_girlConfig.quality == YJDataCharacterDef.QUALITY_A)
                {
                    frameImg.gameObject.SetActive(true);
                    frameImg.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.frameA;

                    pieceIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.pieceIconA;
                }
                else if (_girlConfig.quality == YJDataCharacterDef.QUALITY_B)
                {
                    frameImg.gameObject.SetActive(true);
                    frameImg.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.frameB;

                    pieceIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.pieceIconB;
                }
                else if (_girlConfig.quality == YJDataCharacterDef.QUALITY_C)
                {
                    frameImg.gameObject.SetActive(true);
                    frameImg.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.frameC;

                    pieceIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.pieceIconC;
                }
                else
                {
                    frameImg.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            icon.gameObject.SetActive(false);
        }

        // After the girl display, pieces take priority, then gold, else neither counter shows.
        // Example: breakid set with breakcount 3 shows the piece-count sprite with x3, hides the
        // icon and frame, and takes the name from the piece's own item config.
        if(pieceID !=0 && pieceCount > 0)
        {
            otherText.text = "x" + pieceCount;
            otherText.gameObject.SetActive(true);

            otherIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.pieceIconSprite;
            otherIcon.SetNativeSize();
            otherIcon.gameObject.SetActive(true);

            // This branch leaves the piece marker as set above; only the gold branch hides it.
            frameImg.gameObject.SetActive(false);
            icon.gameObject.SetActive(false);

            // The name changes only if the piece item has a config; otherwise the earlier name
            // stays.
            _config = MyGirl.configMgr.yj.GetEquip(pieceID);
            if (_config != null)
            {
                nameText.text = _config.name;
            }
        }
        else if(money > 0)
        {
            // Gold shows only when no piece conversion applies; this branch also hides the piece
            // marker and sets the name to the gold-coins text.
            otherText.text = "x" + money;
            otherText.gameObject.SetActive(true);

            otherIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.moneyIconSprite;
            otherIcon.SetNativeSize();
            otherIcon.gameObject.SetActive(true);

            frameImg.gameObject.SetActive(false);
            icon.gameObject.SetActive(false);
            pieceIcon.gameObject.SetActive(false);
            pieceText.gameObject.SetActive(false);
            nameText.text = "金币";
        }
        else
        {
            otherText.gameObject.SetActive(false);
            otherIcon.gameObject.SetActive(false);
        }
    }

    #endregion
}
