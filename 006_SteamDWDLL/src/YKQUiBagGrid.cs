/*
 * Shows one slot of the equipment bag and slides it sideways when the bag rearranges. Init records
 * the slot index, resets the movement and delete flags, and looks up the equipment at that index.
 * If an item exists, it clones the shared equip item prefab under this slot and routes the item's
 * clicks here; if not, the slot hides itself. A click selects this slot through the bag panel and
 * opens a use page chosen by the item's config. The owner starts motion with MoveLeft or
 * MoveRight, calls Run repeatedly, and polls IsMoving and IsDel.
 */
using UnityEngine;
using UnityEngine.UI;

//----------------------------------------------------------------------------
// 背包格子
//----------------------------------------------------------------------------
public class YKQUiBagGrid : MonoBehaviour
{
    public Image selectImg;

    /// <summary>
    /// Position of this slot in the bag; InitEquip uses it as the key for the equipment lookup.
    /// </summary>
    public int bagIndex;

    private YKQUiEquipItem equipItem;

    /// <summary>
    /// Set only by Run, when a move flagged for deletion reaches its target; the owner reads it
    /// through IsDel.
    /// </summary>
    private bool isDel;

    /// <summary>
    /// Fixed step applied on each Run call, whatever the _time argument is.
    /// </summary>
    private const float MOVE_SPEED = 30.0f;
    private bool isMove;
    private bool isMoveDel;
    private float moveTargetX;
    private MoveType moveType;


    public void Init(int _bagIndex)
    {
        selectImg.gameObject.SetActive(false);
        bagIndex = _bagIndex;
        isDel = false;
        isMove = false;
        isMoveDel = false;
        moveTargetX = 0.0f;
        moveType = MoveType.NULL;
        InitEquip();
    }

    private void InitEquip()
    {
        // If the prefab reference is null, the slot stays visible but gets no item, and equipItem
        // stays null.
        YKQDataEquipItem data = MyGirl.sceneMgr.ykq.data.equip.GetEquipByIndex(bagIndex);
        if (data != null)
        {
            if (MyGirl.sceneMgr.ykq.resources.equipItem != null)
            {
                GameObject clone =  GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.equipItem, transform) as GameObject;
                clone.transform.localScale = Vector3.one;
                clone.transform.localPosition = Vector3.zero;
                equipItem = clone.GetComponent<YKQUiEquipItem>();
                equipItem.Init();
                equipItem.itemClickFun = EquipItemClick;
                equipItem.SetData(data);
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    public void EquipItemClick(YKQUiEquipItem _item)
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.bag.GridSelect(this);
        ConfigDefYKQ.YKQEquip etd = MyGirl.configMgr.ykq.GetEquip(_item.GetEquipItemData().ID);
        if (etd != null)
        {
            // A useType of 0 opens the ordinary use page and 1 opens the other page; any other
            // value, or a missing config, only changes the selection.
            if (etd.useType == 0)
            {
                MyGirl.sceneMgr.ykq.ui.bag.CreateEquipUsePage(_item.GetEquipItemData());
            }
            else if (etd.useType == 1)
            {
                MyGirl.sceneMgr.ykq.ui.bag.CreateEquipWeiXinUsePage(_item.GetEquipItemData());
            }
        }
    }


    public void Run(float _time)
    {
        if (isMove)
        {
            Vector3 moveInfo = this.transform.localPosition;

            if (moveType == MoveType.LEFT)
            {
                // Run steps past the target and snaps back on the next call. For example, x 100
                // moving left by 70 targets 30 and goes 70, 40, 10; the fourth call sees 10 <= 30,
                // stops, and sets x to 30.
                if (moveInfo.x <= moveTargetX)
                {
                    isMove = false;
                    if (isMoveDel)
                    {
                        // A move flagged for deletion skips the snap and leaves the slot where the
                        // last step put it.
                        isDel = true;
                    }
                    else
                    {
                        moveInfo.x = moveTargetX;
                        this.transform.localPosition = moveInfo;
                    }
                }
                else
                {
                    moveInfo.x -= MOVE_SPEED;
                    this.transform.localPosition = moveInfo;
                }
            }
            else if (moveType == MoveType.RIGHT)
            {
                if (moveInfo.x >= moveTargetX)
                {
                    isMove = false;
                    if (isMoveDel)
                    {
                        isDel = true;
                    }
                    else
                    {
                        moveInfo.x = moveTargetX;
                        this.transform.localPosition = moveInfo;
                    }
                }
                else
                {
                    moveInfo.x += MOVE_SPEED;
                    this.transform.localPosition = moveInfo;
                }
            }
        }
    }

    public void Select()
    {
        this.selectImg.gameObject.SetActive(true);
    }

    public void UnSelect()
    {
        this.selectImg.gameObject.SetActive(false);
    }

    public void MoveLeft(float _moveX)
    {
        moveTargetX = this.transform.localPosition.x - _moveX;
        moveType = MoveType.LEFT;
        isMove = true;
    }

    public void MoveRight(float _moveX)
    {
        moveTargetX = this.transform.localPosition.x + _moveX;
        moveType = MoveType.RIGHT;
        isMove = true;
    }

    public void SetIsMoveDel(bool _isMoveDel)
    {
        isMoveDel = _isMoveDel;
    }

    /// <summary>
    /// Slot size comes from the selection image's rect, not from this object's own transform.
    /// </summary>
    public float GetWidth()
    {
        return selectImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return selectImg.rectTransform.rect.height;
    }

    public bool IsDel()
    {
        return isDel;
    }

    public bool IsMoving()
    {
        return isMove;
    }

    public YKQUiEquipItem GetEquipItem()
    {
        return equipItem;
    }

    private enum MoveType
    {
        NULL,
        LEFT,
        RIGHT,
    }
}
