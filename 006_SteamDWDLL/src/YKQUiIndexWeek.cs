/*
 * Draws the current day next to a fixed image as a row of per-character sprites: a prefix
 * character followed by the role's zero-based day plus one. Init and UpdateUi both rebuild the row
 * from scratch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiIndexWeek : MonoBehaviour
{
    public Image tianImg;

    private List<Image> imgList = new List<Image>();

    public void Init()
    {
        string str = "第" + (MyGirl.sceneMgr.ykq.data.role.day + 1).ToString();
        CreateDayImg(str);
    }
    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    public void UpdateUi()
    {
        string str = "第" + (MyGirl.sceneMgr.ykq.data.role.day + 1).ToString();
        CreateDayImg(str);
    }

    void CreateDayImg(string _str)
    {
        // The old sprites are destroyed even when the template below is missing.
        for (int i = 0; i < imgList.Count; i++)
        {
            DestroyImmediate(imgList[i].gameObject);
        }
        imgList.Clear();

        Vector3 Pos = tianImg.transform.localPosition;
        Pos.x -= tianImg.rectTransform.rect.width / 2;

        if (MyGirl.sceneMgr.ykq.resources.imgObj != null)
        {
            // Characters are laid right to left from tianImg's left edge, each centred by stepping
            // half its width before and after. For day 11 the text ends in 12, so 2 sits nearest
            // tianImg, then 1, then the prefix.
            for (int i = _str.Length - 1; i >= 0; i--)
            {
                GameObject Obj = Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, transform) as GameObject;
                Obj.transform.localScale = Vector3.one;
                Image Img = Obj.GetComponent<Image>();
                Img.sprite = MyGirl.sceneMgr.ykq.resources.GetDayNumberSprite(_str.Substring(i, 1));
                Img.SetNativeSize();

                Pos.x -= Img.rectTransform.rect.width / 2;
                Obj.transform.localPosition = Pos;
                Pos.x -= Img.rectTransform.rect.width / 2;
                imgList.Add(Img);
            }
        }
    }
}
