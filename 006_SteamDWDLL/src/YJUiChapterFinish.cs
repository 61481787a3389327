/*
 * Shows the result panel after a chapter node is finished. Init wires the close and again buttons,
 * initialises the child icons and equipment slots, then hides the panel. SetData does the
 * following in order: it fills hearts up to the star count, opens one character icon per result
 * character with the chapter's exp, builds a centred row of score images under scoreObj, fills
 * equipment slots with counts, and plays a win or lose sound. Clear undoes all of this and
 * destroys the score images it made. Open and Close both run Clear first, so each showing starts
 * from a blank panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TalsaTo;
using static ConfigDefYJ;

public class YJUiChapterFinish : MonoBehaviour
{

    public Sprite frameS;
    public Sprite frameA;
    public Sprite frameB;
    public Sprite frameC;
    public Sprite heartNormalSprite;
    public Sprite heartGetSprite;
    public Button closeBtn;
    public Button againBtn;
    public GameObject scoreObj;
    public List<Image> heartImgList;
    public List<YJUiChapterFinishCharacterIcon> characterIconList;
    public List<YJUiEquipItem> equipItemList;
    public List<Text> equipItemTextList;
    public List<Sprite> scoreSpriteList;

    /// <summary>
    /// Images that SetData instantiates for the score row; Clear destroys them and empties the
    /// list, so they live only from one SetData until the next Clear.
    /// </summary>
    private List<Image> scoreImgList = new List<Image>();


    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        againBtn.onClick.AddListener(AgainBtnClick);

        // Tilts the whole score row 15 degrees about the Z axis, so every digit image added as a
        // child shares the tilt.
        scoreObj.transform.localEulerAngles = new Vector3(0,0,15);

        if (characterIconList != null)
        {
            for (int i = 0; i < characterIconList.Count; i++)
            {
                characterIconList[i].Init();
            }
        }

        if (equipItemList != null)
        {
            for (int i = 0; i < equipItemList.Count; i++)
            {
                equipItemList[i].Init();
            }
        }

        // Close runs Clear as well, so after Init the panel is hidden, the hearts use the normal
        // sprite and no score images exist.
        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.chapter.selectPage.Close();
        // The select page is closed before this panel; AgainBtnClick instead closes this panel
        // first and then calls Again on the select page.
        this.Close();
    }

    private void AgainBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        this.Close();
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.Again();
    }

    public void Clear()
    {
        if (heartImgList != null)
        {
            for (int i = 0; i < heartImgList.Count; i++)
            {
                heartImgList[i].sprite = heartNormalSprite;
            }
        }

        if (characterIconList != null)
        {
            for (int i = 0; i < characterIconList.Count; i++)
            {
                characterIconList[i].Close();
            }
        }

        if (equipItemList != null)
        {
            for (int i = 0; i < equipItemList.Count; i++)
            {
                equipItemList[i].gameObject.SetActive(false);
            }
        }

        if (equipItemTextList != null)
        {
            for (int i = 0; i < equipItemTextList.Count; i++)
            {
                equipItemTextList[i].text = string.Empty;
            }
        }

        // DestroyImmediate removes the score images at once rather than at the end of the frame,
        // so they are gone from scoreObj before a SetData in the same frame builds a new row.
        for (int i = 0; i < scoreImgList.Count; i++)
        {
            DestroyImmediate(scoreImgList[i].gameObject);
        }
        scoreImgList.Clear();

        // SetData starts a win or lose sound, and resetting the panel calls StopSound.
        MyGirl.sound.StopSound();
    }

    public void UpdateUi()
    {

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
    /// 设置数据
    /// </summary>
    public void SetData(int _nodeID, int _star, int _score, PlayerCharacterResult[] _character, ItemInfo[] _equipData, int _mainCharacter)
    {
        #region 设置星级

        if (heartImgList != null)
        {
            for (int i = 0; i < heartImgList.Count; i++)
            {
                // Hearts with an index below _star get the earned sprite. With 3 hearts and _star
                // 2, the first two are earned and the third is normal. A _star above the heart
                // count fills all of them, and 0 or less fills none.
                if (i < _star)
                {
                    heartImgList[i].sprite = heartGetSprite;
                }
                else
                {
                    heartImgList[i].sprite = heartNormalSprite;
                }
            }
        }

        #endregion

        #region 设置角色信息

        if (_character != null && _character.Length > 0 && characterIconList != null)
        {
            // The chapter config is read once; its exp is shown on every character icon, and 0 is
            // shown when the config is missing.
            YJChapter _chapterData = MyGirl.configMgr.yj.GetChapter(_nodeID);

            int _index = 0;

            for (int i = 0; i < _character.Length; i++)
            {
                // Characters beyond the icon count are dropped. A null icon slot does not advance
                // _index, so every later character meets the same slot and is skipped too.
                if (_index < characterIconList.Count && characterIconList[_index] != null)
                {
                    characterIconList[_index].Open();

                    if (_chapterData != null)
                    {
                        characterIconList[_index].SetData(_character[i].persionid, _chapterData.exp);
                    }
                    else
                    {
                        characterIconList[_index].SetData(_character[i].persionid, 0);
                    }
                    _index++;
                }
               
            }

        }


        #endregion

        // The score row is one label image, one image per character of the score and a final "!"
        // image. Each image is placed with its left edge at the running _x, then all are shifted
        // left by half the total width _w. Widths 100, 20, 20, 30 give centres 50, 110, 130, 155
        // and _w 170. Shifting by 85 gives -35, 25, 45, 70, so the row spans -85 to 85 around
        // scoreObj.
        if (MyGirl.sceneMgr.yj.resources.img != null && scoreObj != null)
        {
            string _scoreStr = _score.ToString();
            float _x = 0f;
            float _w = 0f;

            GameObject _goIma = GameObject.Instantiate(MyGirl.sceneMgr.yj.resources.img.gameObject, scoreObj.transform);
            _goIma.transform.localScale = Vector3.one;
            Image _scoreNum = _goIma.GetComponent<Image>();
            _scoreNum.sprite = GetScoreSprite("本次得分");
            // SetNativeSize sizes the image from its sprite, so rect.width on the next lines is
            // that sprite's width; a null sprite from GetScoreSprite leaves the width used for
            // spacing as the image's own.
            _scoreNum.SetNativeSize();
            _scoreNum.transform.localPosition = new Vector3(_x + _scoreNum.rectTransform.rect.width / 2, 0, 0);
            _x += _scoreNum.rectTransform.rect.width;
            _w += _scoreNum.rectTransform.rect.width;
            scoreImgList.Add(_scoreNum);
            for (int i = 0; i < _scoreStr.Length; i++)
            {
                // Each character of the decimal string picks the sprite of that name; a score of
                // 125 uses sprites named "1", "2" and "5".
                string _no = _scoreStr.Substring(i, 1);
                if (_no == ".")
                {
                    _no = "点";
                }
                _goIma = GameObject.Instantiate(MyGirl.sceneMgr.yj.resources.img.gameObject, scoreObj.transform);
                _goIma.transform.localScale = Vector3.one;
                _scoreNum = _goIma.GetComponent<Image>();
                _scoreNum.sprite = GetScoreSprite(_no);
                _scoreNum.SetNativeSize();
                _scoreNum.transform.localPosition = new Vector3(_x + _scoreNum.rectTransform.rect.width / 2, 0, 0);
                _x += _scoreNum.rectTransform.rect.width;
                _w += _scoreNum.rectTransform.rect.width;
                scoreImgList.Add(_scoreNum);
            }

            _goIma = GameObject.Instantiate(MyGirl.sceneMgr.yj.resources.img.gameObject, scoreObj.transform);
            _goIma.transform.localScale = Vector3.one;
            _scoreNum = _goIma.GetComponent<Image>();
            _scoreNum.sprite = GetScoreSprite("!");
            _scoreNum.SetNativeSize();
            _scoreNum.transform.localPosition = new Vector3(_x + _scoreNum.rectTransform.rect.width / 2, 0, 0);
            _x += _scoreNum.rectTransform.rect.width;
            _w += _scoreNum.rectTransform.rect.width;
            scoreImgList.Add(_scoreNum);


            for (int i = 0; i < scoreImgList.Count; i++)
            {
                Vector3 _pos = scoreImgList[i].transform.localPosition;
                _pos.x -= _w/2;
                scoreImgList[i].transform.localPosition = _pos;

            }
        }

        #region 设置装备信息

        // Both the item and text lists must be present. _index advances for every item, so item i
        // always goes to slot i, items past the slot count are dropped, and a count of 3 shows as
        // "x3".
        if (_equipData != null && _equipData.Length > 0 && equipItemList != null && equipItemTextList != null)
        {
            int _index = 0;

            for (int i = 0; i < _equipData.Length; i++)
            {
                if (_index < equipItemList.Count && equipItemList[_index] != null)
                {
                    equipItemList[_index].SetData(MyGirl.configMgr.yj.GetEquip(_equipData[i].itemid));
                    equipItemList[_index].gameObject.SetActive(true);
                }

                if (_index < equipItemTextList.Count && equipItemTextList[_index] != null)
                {
                    equipItemTextList[_index].text = "x" + _equipData[i].itemcount.ToString();
                    equipItemTextList[_index].gameObject.SetActive(true);
                }

                _index++;

            }
        }

        #endregion

        // Any earned star counts as a win for the sound choice; 0 stars plays the lose sound.
        if (_star >= 1)
        {
            MyGirl.sound.PlaySound(MyGirl.sceneMgr.yj.resources.chapterWinSound);
        }
        else
        {
            MyGirl.sound.PlaySound(MyGirl.sceneMgr.yj.resources.chapterLoseSound);
        }
    }

    /// <summary>
    /// Linear search by sprite name that returns the first match, or null when the list is missing
    /// or no sprite has that name.
    /// </summary>
    private Sprite GetScoreSprite(string _name)
    {
        if (scoreSpriteList != null)
        {
            for (int i = 0; i < scoreSpriteList.Count; i++)
            {
                if (scoreSpriteList[i].name == _name)
                {
                    return scoreSpriteList[i];
                }
            }
        }
        return null;
    }
}
