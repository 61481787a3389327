/*
 * Groups the Image pieces of one connecting line under an event id and restyles all of them once
 * it is unlocked. Init stores the id, Add collects the pieces, and ChangeSprite later swaps every
 * piece's sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 界面-情报石-段落栏-线
/// </summary>
class Line
{
    /// <summary>
    /// 事件id
    /// </summary>
    private int eventID;
    /// <summary>
    /// 线图片列表
    /// </summary>
    private List<Image> lineList = new List<Image>();

    public Line() { }

    public void Init(int _eventID)
    {
        eventID = _eventID;
    }
    public void Add(Image _lineImg)
    {
        lineList.Add(_lineImg);
    }
    public int GetEventID()
    {
        return eventID;
    }
    public void ChangeSprite(Sprite _unlockLineSprite1, Sprite _unlockLineSprite2)
    {
        for(int i = 0; i < lineList.Count; ++i)
        {
            // A piece wider than tall counts as horizontal: it keeps its width and takes sprite
            // 1's height. Square or taller pieces take sprite 2 and keep their height.
            if(lineList[i].rectTransform.rect.width > lineList[i].rectTransform.rect.height)
            {
                lineList[i].sprite = _unlockLineSprite1;
                lineList[i].rectTransform.sizeDelta = new Vector2(lineList[i].rectTransform.rect.width, _unlockLineSprite1.rect.height);
            }
            else
            {
                lineList[i].sprite = _unlockLineSprite2;
                lineList[i].rectTransform.sizeDelta = new Vector2(_unlockLineSprite2.rect.width, lineList[i].rectTransform.rect.height);
            }
            // Moves each restyled piece to the end of its parent's children so it draws over
            // earlier siblings.
            lineList[i].rectTransform.SetAsLastSibling();
        }
    }
}
