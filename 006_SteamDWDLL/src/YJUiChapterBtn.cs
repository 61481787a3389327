/*
 * Chapter-select button that spells its chapter number with per-character sprites and shows a lock
 * image while the chapter data reports the chapter as locked. A click forwards this button to the
 * chapter index panel, but only for an unlocked chapter. SetData stores the number, builds the
 * glyphs, moves the lock image to the last sibling so it draws above them, and refreshes the lock
 * state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static MyGirl;

public class YJUiChapterBtn : MonoBehaviour 
{
	public Button btn;
	public Image btnImg;
	public Image lockImg;

	/// <summary>
	/// Starts at 0 in Init. CreateChapterImg draws nothing for 0, and the click asks the unlock
	/// check about chapter 0.
	/// </summary>
	private int chapter;
	private List <Image> chapterImgList = new List<Image>();

	public void Init()
	{
		btn.onClick.AddListener (BtnClick);
		chapter = 0;
	}

	private void BtnClick()
	{
		sound.PlayBtnSound ();

		if(sceneMgr.yj.data.chapter.IsUnlockChapter(chapter)) {
			sceneMgr.yj.ui.chapter.index.SelectChapter (this);
		}
	}

    /// <summary>
    /// Can be called again whenever unlock state may have changed, without rebuilding the glyphs.
    /// </summary>
    public void UpdateUi()
    {
		bool isUnlock = sceneMgr.yj.data.chapter.IsUnlockChapter(chapter);

        if (!isUnlock)
        {
            lockImg.gameObject.SetActive(true);
        }
        else
        {
            lockImg.gameObject.SetActive(false);
        }
    }

	public void SetData(int _chapter)
    {
        chapter = _chapter;
		CreateChapterImg ();
		lockImg.transform.SetAsLastSibling ();
        UpdateUi();
	}

	private void CreateChapterImg()
	{
		// Numbers are spelled in Chinese counting order between a prefix key and a suffix key.
		// 1–10 use one key, 11–19 use "10" plus the units digit, and 20–99 use the tens digit,
		// "10", then the units digit; for example, 23 becomes "2", "10", "3". Keys with no sprite
		// are skipped. Above 99, only the prefix and suffix are drawn.
		if (chapter > 0 && sceneMgr.yj.resources.img != null) {
			List <string> chapterText = new List <string>();
			chapterText.Add ( "第" );
			if (chapter <= 10) {
				chapterText.Add ( chapter.ToString() );
			} else if (chapter > 10 && chapter < 20) {
				string text = chapter.ToString ();
				chapterText.Add ( "10" );
				chapterText.Add ( text.Substring (1, 1) );
			} else if (chapter >= 20 && chapter <= 99) {
				string text = chapter.ToString ();
				chapterText.Add ( text.Substring (0, 1) );
				chapterText.Add ( "10" );
				chapterText.Add ( text.Substring (1, 1) );
			}
			chapterText.Add ( "章" );
			float posX = 0;
			for (int i = 0; i < chapterText.Count; i++) {
				Sprite sprite = sceneMgr.yj.resources.GetChapterNumSprite (chapterText[i]);
				if (sprite != null) {
					GameObject go = GameObject.Instantiate (sceneMgr.yj.resources.img.gameObject, transform);
					go.transform.localScale = Vector3.one;
					Image img = go.GetComponent<Image> ();
					img.sprite = sprite;
					img.SetNativeSize ();
					posX += img.rectTransform.rect.width;
					chapterImgList.Add (img);
				}
			}
			//位置
			float startX = btnImg.rectTransform.rect.width / 2f - posX / 2f;
			float posY = -btnImg.rectTransform.rect.height / 2f;
			for (int i = 0; i < chapterImgList.Count; i++) {
				chapterImgList [i].transform.localPosition = new Vector3 (startX + chapterImgList [i].rectTransform.rect.width / 2f, posY, 0);
				startX += chapterImgList [i].rectTransform.rect.width;
			}
		}
	}

	public float GetWidth()
	{
		return btnImg.rectTransform.rect.width;
	}

	public float GetHeight()
	{
		return btnImg.rectTransform.rect.height;
	}

	public int GetChapter()
	{
		return chapter;
	}
}
