/*
 * Plays a staged chapter-result animation that advances only when something calls Run(time) each
 * frame. After StartAni, up to three character cards go one at a time: each shrinks from scale 2
 * to its resting scale, spawns an effect and a sound chosen by its quality, steps through its
 * label icons, then shows its score text while the score bar grows to that card's cumulative
 * progress. aniSkip holds the stage: 0–2 are the cards, 3 slides the heroine in, and 4 hands off
 * to the finish panel. Stages 3 and 4 start only on a pageBtn click. SetData must run before
 * StartAni. Open and Close both reset everything through Clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TalsaTo;
using DG.Tweening;
using static MyGirl;

public class YJUiChapterAnimation : MonoBehaviour
{
	public GameObject cardEffectS;
	public GameObject cardEffectA;
	public GameObject cardEffectB;
	public GameObject cardEffectC;
	public GameObject cardEffectQualityS;
	public GameObject cardEffectQualityA;
	public Image scoreBar;
	public Button pageBtn;
	public Image heroineImg;
	public GameObject heroineScoreObj;
	public List <YJUiCard> cardList;
	public List <Text> scoreTextList;
	public List <Image> labelList;
	public List <YJUiChapterAnimationArrow> arrowList;
	public List <Sprite> heroineScoreSpriteList;

	/// <summary>
	/// Glyph images built by SetData for the heroine's needed score; Clear destroys them and
	/// empties the list.
	/// </summary>
	private List <Image> heroineScoreImgList = new List <Image>();
	/// <summary>
	/// Bar fill fractions clamped to at most 1: one cumulative entry per character result, then one
	/// entry for the heroine's finish value.
	/// </summary>
	private List <float> scoreBarProgressList = new List <float>();
	/// <summary>
	/// Full bar size, read in Init before Close runs Clear and shrinks the bar to zero width.
	/// </summary>
	private float scoreBarWidth;
	private float scoreBarHeight;
	/// <summary>
	/// Heroine rest position, restored by Clear after the stage-3 slide has moved the image.
	/// </summary>
	private Vector3 heroineImgPos;

	private PlayerInstanceResult finishData;
	private ItemInfo[] equipData;

	/// <summary>
	/// Phase flags: isWaitingToStartAni holds a 0.5 s gap before a card stage, and while isStartAni
	/// is set, isAniCardScale, isAniCardLabel and isAniScore run one after another for the current
	/// card.
	/// </summary>
	private bool isWaitingToStartAni;
	private float startWaitingToStartAniTime;
	private bool isStartAni;
	private int aniSkip;
	private bool isCanClick;
	private float aniStartTime;
	private bool isAniCardScale;
	private bool isAniCardLabel;
	private bool isAniScore;

	/// <summary>
	/// Must be called once before use, because each call adds another click listener. Card, arrow
	/// and bar setup happen before the closing Close.
	/// </summary>
	public void Init()
	{
		pageBtn.onClick.AddListener (PageBtnClick);
		heroineImgPos = heroineImg.transform.localPosition;

		if (cardList != null) {
			for (int i = 0; i < cardList.Count; i++) {
				cardList [i].Init ();
				cardList [i].gameObject.SetActive (false);
			}
		}
		if (arrowList != null) {
			for (int i = 0; i < arrowList.Count; i++) {
				arrowList [i].Init ();
			}
		}
		// Read here because Close below runs Clear, which sets the bar's width to 0.
		scoreBarWidth = scoreBar.rectTransform.rect.width;
		scoreBarHeight = scoreBar.rectTransform.rect.height;
		Close ();
	}

	private void PageBtnClick()
	{
		// Clicks do nothing while a card stage is running; isCanClick turns on only after the
		// third card's score step and after the heroine slide.
		if (isCanClick) {
			AniSkip();
		}
	}

	/// <summary>
	/// StartAni stamps Time.time, so _time must come from the same clock.
	/// </summary>
	public void Run(float _time)
	{
		if (isStartAni) {
			// The scale step checks every card, not just the current one: each card that is not
			// yet at its target scale gets ReduceScale(0.5f), and the step ends only once all
			// cards report IsSameScale.
			if (isAniCardScale && aniSkip >= 0 && aniSkip <= 2 && cardList != null) {
				bool isOver = true;
				for (int i = 0; i < cardList.Count; i++) {
					if (!cardList [i].IsSameScale ()) {
						isOver = false;
						cardList [i].ReduceScale (0.5f);
					}
				}
				// aniStartTime is set here so the first label tick comes 0.5 s later.
				if (isOver) {
					CardEffect ();
					CardFinishSound ();

					isAniCardScale = false;
					isAniCardLabel = true;
					aniStartTime = _time;
				}
			} else if (isAniCardLabel) {
				bool isOver = true;
				float time = _time - aniStartTime;
				// Every 0.5 s the current card's label animation advances. isOver stays true
				// between ticks, so the first false from AniLabelIcon starts the score step and
				// the score text at once.
				if (time >= 0.5f) {
					aniStartTime = _time;
					isOver = AniLabelIcon ();
				}
				if (!isOver) {
					isAniCardLabel = false;
					isAniScore = true;
					aniStartTime = _time;
					AniScoreText ();
				}
			} else if (isAniScore) {
				float time = _time - aniStartTime;
				// The score shows for 1 s before the stage advances. Example: after card 0,
				// aniSkip becomes 1 and the next card waits 0.5 s. After card 2, aniSkip becomes
				// 3, no wait is scheduled, and clicking is enabled instead.
				if (time >= 1.0f) {
					isAniScore = false;
					aniStartTime = 0f;

					aniSkip++;
					isStartAni = false;
					if (aniSkip >= 0 && aniSkip <= 2) {
						isWaitingToStartAni = true;
						startWaitingToStartAniTime = _time;
					} else {
						isCanClick = true;
					}
				}
			}
		} else if (isWaitingToStartAni) {
			// The gap ends 0.5 s after it was stamped; for example, StartAni at t=10 shows card 0
			// on the first Run with t ≥ 10.5.
			float time = _time - startWaitingToStartAniTime;
			if (time >= 0.5f) {
				isWaitingToStartAni = false;
				startWaitingToStartAniTime = 0f;

				isStartAni = true;
				if (aniSkip >= 0 && aniSkip <= 2) {
					AniSkip();
				}
			}
		}
	}

	/// <summary>
	/// Starts whichever stage aniSkip names. A card stage does nothing when its slot is missing or
	/// null. Otherwise it blows the card up to scale 2 so Run's scale step can shrink it back, and
	/// it locks clicks.
	/// </summary>
	private void AniSkip()
	{
		if (aniSkip == 0) {
			if (cardList != null && cardList.Count >= 1 && cardList[0] != null) {
				cardList [0].transform.localScale = new Vector3 (2, 2, 2);
				cardList[0].gameObject.SetActive(true);
				isStartAni = true;
				isCanClick = false;
				isAniCardScale = true;
			}
		} else if (aniSkip == 1) {
			if (cardList != null && cardList.Count >= 2 && cardList[1] != null) {
				cardList [1].transform.localScale = new Vector3 (2, 2, 2);
				cardList[1].gameObject.SetActive(true);
				isStartAni = true;
				isCanClick = false;
				isAniCardScale = true;
			}
		} else if (aniSkip == 2) {
			if (cardList != null && cardList.Count >= 3 && cardList[2] != null) {
				cardList [2].transform.localScale = new Vector3 (2, 2, 2);
				cardList[2].gameObject.SetActive(true);
				isStartAni = true;
				isCanClick = false;
				isAniCardScale = true;
			}
		} else if (aniSkip == 3) {
			// Stage 3 hides the cards and score texts and tweens the heroine to local x 0 over 0.3
			// s. The tween's completion callback moves on to stage 4.
			isStartAni = false;
			isCanClick = false;

			if (cardList != null) {
				for (int i = 0; i < cardList.Count; i++) {
					cardList [i].gameObject.SetActive (false);
				}
			}
			if (scoreTextList != null) {
				for (int i = 0; i < scoreTextList.Count; i++) {
					scoreTextList[i].gameObject.SetActive(false);
				}
			}
			heroineImg.gameObject.SetActive (true);

			heroineImg.transform.DOLocalMoveX (0, 0.3f).OnComplete(AniHeroineImgComplete).Play();
		} else if (aniSkip == 4 && finishData != null) {
			sceneMgr.yj.ui.effect.ClearChapterAni();
			sceneMgr.yj.ui.chapter.finish.Open ();
			sceneMgr.yj.ui.chapter.finish.SetData (finishData.id, finishData.star, finishData.finishvalue, finishData.playerCharacterResult, equipData, finishData.mainvalue);
			sceneMgr.yj.ui.guide.CheckGuide ();
			Close ();
		}
	}

	/// <summary>
	/// Plays the finish sound for the current card's ID; it does nothing outside stages 0–2.
	/// </summary>
	private void CardFinishSound()
	{
		if (aniSkip == 0) {
			sceneMgr.yj.sound.PlayCharacterChapterFinishSound (cardList [0].GetID ());
		} else if (aniSkip == 1) {
			sceneMgr.yj.sound.PlayCharacterChapterFinishSound (cardList [1].GetID ());
		} else if (aniSkip == 2) {
			sceneMgr.yj.sound.PlayCharacterChapterFinishSound (cardList [2].GetID ());
		}
	}

	/// <summary>
	/// Picks effect prefabs from the current card's quality. S gets both prefabs at scale 1.15, A
	/// gets both at 1.1, and B and any other quality get only a frame effect. Nothing spawns unless
	/// the card has a parent. Outside stages 0–2 parent stays null.
	/// </summary>
	private void CardEffect()
	{
		int quality = 0;
		float width = 0;
		float height = 0;
		Vector3 pos = new Vector3 ();
		Vector3 scale = new Vector3 (1.1f, 1.1f, 1.1f);
		Transform parent = null;

		GameObject effect = null;
		GameObject effectQuality = null;


		if (aniSkip == 0) {
			quality = cardList [0].GetQuality ();
			width = cardList [0].GetWidth () * cardList [0].transform.localScale.x;
			height = cardList [0].GetHeight () * cardList [0].transform.localScale.y;
			pos = cardList [0].transform.localPosition;
			parent = cardList [0].transform.parent;
		} else if (aniSkip == 1) {
			quality = cardList [1].GetQuality ();
			width = cardList [1].GetWidth () * cardList [0].transform.localScale.x;
			height = cardList [1].GetHeight () * cardList [0].transform.localScale.y;
			pos = cardList [1].transform.localPosition;
			parent = cardList [1].transform.parent;
		} else if (aniSkip == 2) {
			quality = cardList [2].GetQuality ();
			width = cardList [2].GetWidth () * cardList [0].transform.localScale.x;
			height = cardList [2].GetHeight () * cardList [0].transform.localScale.y;
			pos = cardList [2].transform.localPosition;
			parent = cardList [2].transform.parent;
		}

		if (quality == YJDataCharacterDef.QUALITY_S && parent != null) {
			effect = cardEffectS;
			effectQuality = cardEffectQualityS;
			scale = new Vector3 (1.15f, 1.15f, 1.15f);
		} else if (quality == YJDataCharacterDef.QUALITY_A && parent != null) {
			effect = cardEffectA;
			effectQuality = cardEffectQualityA;
		} else if (quality == YJDataCharacterDef.QUALITY_B && parent != null) {
			effect = cardEffectB;
			effectQuality = null;
		} else if (parent != null) {
			effect = cardEffectC;
			effectQuality = null;
		}

		if (effect != null) {
			// The effect and all of its child transforms are pushed to local z -100.
			GameObject go = Instantiate (effect, parent);
			go.transform.localScale = scale;
			pos.z = -100;
			go.transform.localPosition = pos;
			Transform [] tr = go.GetComponentsInChildren<Transform> ();
			if (tr != null) {
				for (int i = 0; i < tr.Length; i++) {
					Vector3 posTemp = tr [i].localPosition;
					posTemp.z = -100;
					tr [i].localPosition = posTemp;
				}
			}
			sceneMgr.yj.ui.effect.AddChapterAni (go, 3000, false);
		}

		if (effectQuality != null) {
			GameObject go = Instantiate (effectQuality, parent);
			go.transform.localScale = scale;
			// The quality badge goes near the card's top-left corner, measured from the card
			// position (pos x and y are not changed above). Example: width 200, height 300 and
			// card at (0,0) put the badge at (-91, 135, -10).
			pos.x -= width / 2f - 9;
			pos.y += height / 2f - 15;
			pos.z = -10;
			go.transform.localPosition = pos;

			sceneMgr.yj.ui.effect.AddChapterAni (go, 3, false);
		}
	}

	/// <summary>
	/// Forwards to the current card's label step and returns false outside stages 0–2, which ends
	/// the label step at once.
	/// </summary>
	private bool AniLabelIcon()
	{
		if (aniSkip == 0) {
			return cardList [0].AniLabelIcon ();
		} else if (aniSkip == 1) {
			return cardList [1].AniLabelIcon ();
		} else if (aniSkip == 2) {
			return cardList [2].AniLabelIcon ();
		}
		return false;
	}

	/// <summary>
	/// The bar tweens over 0.5 s to scoreBarWidth × the stage's progress; for example, width 400
	/// and progress 0.3 give a width of 120. Nothing happens if there are too few score texts for
	/// the stage.
	/// </summary>
	private void AniScoreText()
	{
		if (scoreTextList != null) {
			if (aniSkip == 0 && scoreTextList.Count >= 1) {
				ShowCardScore (scoreTextList [0], cardList [0].GetQuality ());
				scoreBar.rectTransform.DOSizeDelta (new Vector2 (scoreBarWidth * scoreBarProgressList [0], scoreBarHeight), 0.5f).Play ();
			} else if (aniSkip == 1 && scoreTextList.Count >= 2) {
				ShowCardScore (scoreTextList [1], cardList [1].GetQuality ());
				scoreBar.rectTransform.DOSizeDelta (new Vector2 (scoreBarWidth * scoreBarProgressList [1], scoreBarHeight), 0.5f).Play ();
			} else if (aniSkip == 2 && scoreTextList.Count >= 3) {
				ShowCardScore (scoreTextList [2], cardList [2].GetQuality ());
				scoreBar.rectTransform.DOSizeDelta (new Vector2 (scoreBarWidth * scoreBarProgressList [2], scoreBarHeight), 0.5f).Play ();
			}
		}
	}

	/// <summary>
	/// Every quality shows the text; only the color depends on quality.
	/// </summary>
	private void ShowCardScore(Text _text, int _quality)
	{
		if (_quality == YJDataCharacterDef.QUALITY_S) {
			_text.color = utilString.StringToColor ("fff9b6");
			_text.gameObject.SetActive (true);
		} else if (_quality == YJDataCharacterDef.QUALITY_A) {
			_text.color = utilString.StringToColor ("dddaff");
			_text.gameObject.SetActive (true);
		} else if (_quality == YJDataCharacterDef.QUALITY_B) {
			_text.color = utilString.StringToColor ("ffc7e5");
			_text.gameObject.SetActive (true);
		} else {
			_text.color = utilString.StringToColor ("ffffff");
			_text.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// Runs when the heroine slide ends. It moves aniSkip from 3 to 4 so the next click opens the
	/// finish panel.
	/// </summary>
	private void AniHeroineImgComplete()
	{
		isStartAni = false;
		isCanClick = true;
		aniSkip++;
		heroineScoreObj.SetActive (true);

		// Index 3 is the heroine's entry only when exactly three character results were given,
		// which makes the list four long.
		if (scoreBarProgressList != null && scoreBarProgressList.Count >= 4) {
			scoreBar.rectTransform.DOSizeDelta (new Vector2 (scoreBarWidth * scoreBarProgressList [3], scoreBarHeight), 0.5f).Play ();
		}
	}

	private void EndAnimation()
	{
		
	}

	/// <summary>
	/// Destroys glyphs with DestroyImmediate and resets every phase flag, aniSkip and the stored
	/// data, so a later SetData and StartAni start from stage 0.
	/// </summary>
	public void Clear()
	{
		sceneMgr.yj.ui.effect.ClearChapterAni ();
		scoreBar.rectTransform.sizeDelta = new Vector2 (0, scoreBarHeight);
		heroineImg.gameObject.SetActive (false);
		heroineImg.transform.localPosition = heroineImgPos;
		heroineScoreObj.SetActive (false);
		for (int i = 0; i < heroineScoreImgList.Count; i++) {
			DestroyImmediate(heroineScoreImgList[i].gameObject);
		}
		heroineScoreImgList.Clear ();

		if (cardList != null) {
			for (int i = 0; i < cardList.Count; i++) {
				cardList [i].gameObject.SetActive (false);
			}
		}
		if (scoreTextList != null) {
			for (int i = 0; i < scoreTextList.Count; i++) {
				scoreTextList[i].gameObject.SetActive(false);
			}
		}
		if (labelList != null) {
			for (int i = 0; i < labelList.Count; i++) {
				labelList[i].gameObject.SetActive(false);
			}
		}
		if (arrowList != null) {
			for (int i = 0; i < arrowList.Count; i++) {
				arrowList [i].Close ();
			}
		}
		finishData = null;
		equipData = null;
		scoreBarProgressList.Clear ();
		isWaitingToStartAni = false;
		startWaitingToStartAniTime = 0f;
		isStartAni = false;
		aniSkip = 0;
		isCanClick = false;
		aniStartTime = 0f;
		isAniCardScale = false;
		isAniCardLabel = false;
		isAniScore = false;
	}

	public void Open()
	{
		Clear ();
		gameObject.SetActive (true);
	}

	public void Close()
	{
		Clear ();
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Only arms the 0.5 s wait; nothing moves until Run is called.
	/// </summary>
	public void StartAni()
	{
		isWaitingToStartAni = true;
		startWaitingToStartAniTime = Time.time;
	}

	/// <summary>
	/// Fills labels, threshold arrows, cards, score texts, the progress list and the heroine score
	/// glyphs from the result. A null result changes nothing.
	/// </summary>
	public void SetData(PlayerInstanceResult _data, ItemInfo[] _equipData)
	{
		finishData = _data;
		equipData = _equipData;

		if (finishData != null) {
			int score = 0;
			ConfigDefYJ.YJChapter chapter = configMgr.yj.GetChapter (finishData.id);
			if (chapter != null) {
				if (labelList != null && chapter.labelTypeList != null) {
					// Label types with no config entry are skipped without using a slot, and extra
					// types beyond labelList are dropped.
					int labelIndex = 0;
					for (int i = 0; i < chapter.labelTypeList.Count; i++) {
						ConfigDefYJ.YJLabel configLabel = configMgr.yj.GetLabelByType (chapter.labelTypeList [i]);
						if (configLabel != null && labelIndex < labelList.Count) {
							labelList [labelIndex].gameObject.SetActive (true);
							labelList [labelIndex].sprite = sceneMgr.yj.resources.GetLabel (configLabel.icon);
							labelIndex++;
						}
					}
				}
				if (chapter.scoreList != null && chapter.scoreList.Count > 0) {
					score = chapter.scoreList [chapter.scoreList.Count - 1];		//最高一个分数
					if (arrowList != null) {
						int arrowIndex = 0;
						for (int i = 0; i < chapter.scoreList.Count; i++) {
							if (arrowIndex < arrowList.Count) {
								arrowList [arrowIndex].gameObject.SetActive (true);
								arrowList [arrowIndex].SetData (chapter.scoreList [i]);
								//位置
								float posX = scoreBar.transform.localPosition.x;
								// Each arrow sits at the bar's x plus (scoreBarWidth - 5) ×
								// threshold / last threshold. Example: thresholds 100, 200, 400
								// with width 405 give offsets 100, 200 and 400.
								posX += (scoreBarWidth - 5) * ((float)chapter.scoreList [i] / (float)score);
								Vector3 pos = arrowList [arrowIndex].transform.localPosition;
								pos.x = posX;
								arrowList [arrowIndex].transform.localPosition = pos;
								arrowIndex++;
							}
						}
					}
				}
			}
			//学生
			if (finishData.playerCharacterResult != null && cardList != null && scoreTextList != null) {
				int charIndex = 0;
				float progress = 0f;
				// Progress adds up and is clamped at 1. Example: score 400 and values 100, 150,
				// 200 give 0.25, 0.625, then 1 (1.125 clamped).
				for (int i = 0; i < finishData.playerCharacterResult.Length; i++) {
					if (charIndex < cardList.Count && cardList[charIndex] != null) {
						cardList [charIndex].SetData (finishData.playerCharacterResult [i].persionid, false, true, false, false, true, false);
						if (chapter != null) {
							cardList [charIndex].CheckSameLabelTypeAndSet (chapter.labelTypeList);
						}
					}
					if (charIndex < scoreTextList.Count && scoreTextList[charIndex] != null) {
						scoreTextList [charIndex].text = "+" + finishData.playerCharacterResult [i].value.ToString ();
					}
					progress += (float)finishData.playerCharacterResult [i].value / (float)score;
					if (progress > 1f) {
						progress = 1f;
					}
					scoreBarProgressList.Add (progress);
					charIndex++;
				}
				//女主
				progress = (float)finishData.finishvalue / (float)score;
				if (progress > 1f) {
					progress = 1f;
				}
				scoreBarProgressList.Add (progress);
			}
			//女主需要分数
			if (sceneMgr.yj.resources.img != null && heroineScoreObj != null) {
				// mainvalue is shown divided by 1000; for example, 1500 becomes the text "1.5",
				// and its "." is looked up as the sprite named "dian".
				string text = (finishData.mainvalue / 1000f).ToString ();
				float posX = 0;
				float posTotalX = 0;
				GameObject go = GameObject.Instantiate (sceneMgr.yj.resources.img.gameObject, heroineScoreObj.transform);
				go.transform.localScale = Vector3.one;
				Image img = go.GetComponent<Image> ();
				img.sprite = GetHeroineScoreSprite ("x");
				img.SetNativeSize ();
				// Glyphs are laid left to right at native size, each centered at the running x
				// plus half its width.
				img.transform.localPosition = new Vector3 (posX + img.rectTransform.rect.width / 2f, 0f, 0f);
				posX += img.rectTransform.rect.width;
				posTotalX += img.rectTransform.rect.width;
				heroineScoreImgList.Add (img);
				for (int i = 0; i < text.Length; i++) {
					string subText = text.Substring (i, 1);
					if (subText == ".") {
						subText = "dian";
					}
					go = GameObject.Instantiate (sceneMgr.yj.resources.img.gameObject, heroineScoreObj.transform);
					go.transform.localScale = Vector3.one;
					img = go.GetComponent<Image> ();
					img.sprite = GetHeroineScoreSprite (subText);
					img.SetNativeSize ();
					img.transform.localPosition = new Vector3 (posX + img.rectTransform.rect.width / 2f, 0f, 0f);
					posX += img.rectTransform.rect.width;
					posTotalX += img.rectTransform.rect.width;
					heroineScoreImgList.Add (img);
				}
				//×
				go = GameObject.Instantiate (sceneMgr.yj.resources.img.gameObject, heroineScoreObj.transform);
				go.transform.localScale = Vector3.one;
				img = go.GetComponent<Image> ();
				img.sprite = GetHeroineScoreSprite ("bei");
				img.SetNativeSize ();
				img.transform.localPosition = new Vector3 (posX + img.rectTransform.rect.width / 2f, 0f, 0f);
				posX += img.rectTransform.rect.width;
				posTotalX += img.rectTransform.rect.width;
				heroineScoreImgList.Add (img);

				// Shifting every glyph left by half the total width centers the row on 0. Example:
				// three glyphs of width 20 move from 10, 30, 50 to -20, 0, 20.
				for (int i = 0; i < heroineScoreImgList.Count; i++) {
					Vector3 pos = heroineScoreImgList [i].transform.localPosition;
					pos.x -= posTotalX / 2;
					heroineScoreImgList [i].transform.localPosition = pos;
				}
			}

			isCanClick = false;
		}
	}

	/// <summary>
	/// Linear search by sprite name. It returns null when nothing matches, and the glyph image then
	/// gets no sprite.
	/// </summary>
	private Sprite GetHeroineScoreSprite(string _name)
	{
		if (heroineScoreSpriteList != null) {
			for (int i = 0; i < heroineScoreSpriteList.Count; i++) {
				if (heroineScoreSpriteList [i].name == _name) {
					return heroineScoreSpriteList [i];
				}
			}
		}
		return null;
	}
}
