/*
 * Shows one story step at a time. SetData takes a story record and fills in the background,
 * dialogue panel, text, name plate, face images, choice buttons, character image, video and three
 * audio channels, with each helper reading the stored stroyData. Run must be called every frame
 * with the current time; it advances any running fade and types the content text one character per
 * interval. Clicks, video callbacks and the choice list lead on to NextStroy on the shared story
 * UI, and Clear undoes the per-step state. Init must run once before anything else, because Clear
 * restores the scroll layout that Init records.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiStroyDialogue : MonoBehaviour
{
	public UnityEngine.UI.Image bg;

	public UnityEngine.GameObject faceBg;

	public UnityEngine.UI.Image nameImg;

	public UnityEngine.UI.Text nameText;

	public UnityEngine.UI.Text contentText;

	public UnityEngine.UI.Outline contentOutline;

	public UnityEngine.UI.Image famaleImg;

	public UnityEngine.UI.Image maleImg;

	public UnityEngine.UI.ScrollRect btnList;

	public UnityEngine.UI.Button btn;

	public UnityEngine.UI.Button videoFastBtn;

	public UnityEngine.UI.Button stroyFastBtn;

	/// <summary>
	/// Choice buttons instantiated by BtnList; Clear destroys them and empties the list.
	/// </summary>
	private System.Collections.Generic.List<YKQUiStroyDialogueBtn> dialogueBtnList = new System.Collections.Generic.List<YKQUiStroyDialogueBtn>();

	/// <summary>
	/// Face images instantiated under faceBg by Face; Clear destroys them and empties the list.
	/// </summary>
	private System.Collections.Generic.List<UnityEngine.UI.RawImage> faceImgList = new System.Collections.Generic.List<UnityEngine.UI.RawImage>();

	private const float GAMEOBJECT_Z = -2f;

	/// <summary>
	/// Size and position of the choice scroll content as laid out in the scene, captured by Init so
	/// that Clear can restore them after BtnList enlarges the content.
	/// </summary>
	private float scrollContentWidth;

	private float scrollContentHeight;

	private UnityEngine.Vector3 scrollPos;

	private ConfigDefYKQ.YKQStory stroyData;

	/// <summary>
	/// True only when the step has neither a video nor choices, so that a background click may
	/// advance to nextid.
	/// </summary>
	private bool isCanClickBg;

	/// <summary>
	/// Set to true by StartDialogue and overwritten from pausehide by BtnList; Clear does not reset
	/// it.
	/// </summary>
	private bool isHideVideo;

	private YKQUiStroyDialogueAudio bgAudio;

	private YKQUiStroyDialogueAudio voiceAudio;

	private YKQUiStroyDialogueAudio normalAudio;

	/// <summary>
	/// A startFadeTime of 0 means no fade is running. fadeInValue is 1/(fadeTime*1000), so Run's
	/// elapsed*1000*fadeInValue equals elapsed/fadeTime.
	/// </summary>
	private float fadeTime;

	private float startFadeTime;

	private float fadeInValue;

	/// <summary>
	/// Content text colour from the scene, captured in Init and used for text that has no rich-text
	/// colour.
	/// </summary>
	private UnityEngine.Color contentTextColor;

	/// <summary>
	/// Typewriter state: the full string, whether typing is active, when the last character
	/// appeared, the per-character interval from config, and the index of the next character to
	/// add.
	/// </summary>
	private string stroyContentString;

	private bool isPrintContent;

	private float startPrintContentTime;

	private float printContentTime;

	private int printContentIndex;

	public void Init()
	{
		// The order matters here: the scroll layout and contentTextColor are read before Clear
		// writes the layout back. Each audio wrapper adds its own AudioSource to this GameObject,
		// and only the background one loops.
		printContentTime = MyGirl.configMgr.ykq.GetYKQBase().stroyContentPrintTime;
		scrollContentWidth = btnList.content.rect.width;
		scrollContentHeight = btnList.content.rect.height;
		scrollPos = btnList.content.transform.localPosition;
		btn.onClick.AddListener(BtnClick);
		videoFastBtn.onClick.AddListener(VideoFastBtnClick);
		videoFastBtn.gameObject.SetActive(value: MyGirl.dataMgr.gameList.IsShowTestObj());
		stroyFastBtn.onClick.AddListener(StroyFastBtnClick);
		stroyFastBtn.gameObject.SetActive(value: MyGirl.dataMgr.gameList.IsShowTestObj());
		bgAudio = new YKQUiStroyDialogueAudio();
		bgAudio.Init(_obj: gameObject, _isLoop: true);
		voiceAudio = new YKQUiStroyDialogueAudio();
		voiceAudio.Init(_obj: gameObject, _isLoop: false);
		normalAudio = new YKQUiStroyDialogueAudio();
		normalAudio.Init(_obj: gameObject, _isLoop: false);
		contentTextColor = contentText.color;
		Clear();
	}

	/// <summary>
	/// Fade example: with fadeTime 2 s and 0.5 s elapsed, alpha is 0.5*1000*(1/2000) = 0.25. Once
	/// elapsed passes fadeTime, the fade stops at full alpha.
	/// </summary>
	public void Run(float _time)
	{
		if (startFadeTime > 0f)
		{
			if (_time - startFadeTime <= fadeTime)
			{
				float _fade = (_time - startFadeTime) * 1000f * fadeInValue;
				FadeIning(_fade);
			}
			else
			{
				startFadeTime = 0f;
				FadeIning(1f);
			}
		}
		// Adds at most one character per call, and only after printContentTime has passed since
		// the previous one. With a 0.05 s interval, a 20-character line takes about 1 s.
		if (!isPrintContent || !(_time - startPrintContentTime >= printContentTime) || printContentIndex >= stroyContentString.Length)
		{
			return;
		}
		Text text = contentText;
		text.text += stroyContentString.Substring(printContentIndex, 1);
		printContentIndex++;
		// After the last character the guide is checked here, unless the step has a video, in
		// which case the video callbacks take over.
		if (printContentIndex == stroyContentString.Length)
		{
			ContentTextPrintFinish();
			if (string.IsNullOrEmpty(stroyData.video))
			{
				MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
			}
		}
		else
		{
			// Resets the timer so the next character waits a full interval.
			startPrintContentTime = _time;
		}
	}

	public void UpdateUi()
	{
	}

	public void Show()
	{
		gameObject.SetActive(value: true);
	}

	public void Hide()
	{
		gameObject.SetActive(value: false);
	}

	public void StartDialogue()
	{
		isHideVideo = true;
	}

	/// <summary>
	/// Unlike Clear, this also stops background music and voice, which otherwise carry over between
	/// steps.
	/// </summary>
	public void EndDialogue()
	{
		Clear();
		bgAudio.Clear();
		voiceAudio.Clear();
	}

	/// <summary>
	/// Resets everything a step set: hides the panels, restores the scroll layout recorded in Init,
	/// and destroys spawned buttons and faces at once with DestroyImmediate. Of the audio, it stops
	/// only the normal-effects channel.
	/// </summary>
	public void Clear()
	{
		isCanClickBg = false;
		stroyData = null;
		videoFastBtn.gameObject.SetActive(value: false);
		bg.gameObject.SetActive(value: false);
		nameImg.gameObject.SetActive(value: false);
		nameText.text = string.Empty;
		famaleImg.gameObject.SetActive(value: false);
		maleImg.gameObject.SetActive(value: false);
		contentText.text = string.Empty;
		contentOutline.enabled = false;
		btnList.gameObject.SetActive(value: false);
		btnList.content.transform.localPosition = scrollPos;
		btnList.content.sizeDelta = new Vector2(scrollContentWidth, scrollContentHeight);
		for (int i = 0; i < dialogueBtnList.Count; i++)
		{
			UnityEngine.Object.DestroyImmediate(dialogueBtnList[i].gameObject);
		}
		dialogueBtnList.Clear();
		for (int j = 0; j < faceImgList.Count; j++)
		{
			UnityEngine.Object.DestroyImmediate(faceImgList[j].gameObject);
		}
		faceImgList.Clear();
		normalAudio.Clear();
		startFadeTime = 0f;
		fadeInValue = 0f;
		stroyContentString = string.Empty;
		isPrintContent = false;
		startPrintContentTime = 0f;
		printContentIndex = 0;
	}

	public bool IsHideVideo()
	{
		return isHideVideo;
	}

	/// <summary>
	/// With a clickable background, a click during typing finishes the text and checks the guide; a
	/// later click snaps alpha to full and moves to nextid. With a video or choices, a click can
	/// only finish typing.
	/// </summary>
	public void BtnClick()
	{
		if (isCanClickBg)
		{
			if (isPrintContent)
			{
				ContentTextPrintFinish();
				MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
			}
			else
			{
				FadeInImmediately();
				MyGirl.sceneMgr.ykq.ui.stroy.NextStroy(stroyData.nextid);
			}
			return;
		}
		if (isPrintContent)
		{
			ContentTextPrintFinish();
			MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
			return;
		}
	}

	private void VideoFastBtnClick()
	{
		MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Fast();
	}

	/// <summary>
	/// Passes -1 to NextStroy instead of this step's nextid. The button is shown only when
	/// IsShowTestObj is true.
	/// </summary>
	private void StroyFastBtnClick()
	{
		MyGirl.sceneMgr.ykq.ui.stroy.NextStroy(-1);
	}

	/// <summary>
	/// A step with a video or choices blocks background clicks. Name, Face and Male set alpha to 0,
	/// and FadeInImmediately then raises every active element to full alpha, so the step appears at
	/// once.
	/// </summary>
	public void SetData(ConfigDefYKQ.YKQStory _stroyData)
	{
		Debug.Log("stroy : " + _stroyData.id);
		stroyData = _stroyData;
		if (!string.IsNullOrEmpty(stroyData.video) || (stroyData.textselect != null && stroyData.textselect.Count > 0))
		{
			isCanClickBg = false;
		}
		else
		{
			isCanClickBg = true;
		}
		MyGirl.sceneMgr.ykq.data.roleCopy.StartData();
		StroyBg();
		DialogueBg();
		ContentText();
		Name();
		Face();
		BtnList();
		Male();
		Video();
		Audio();
		FadeInImmediately();
		// ContentText has already set isPrintContent. If typing runs or a video plays, the guide
		// check is left to Run, BtnClick or the video callbacks.
		if (!isPrintContent && string.IsNullOrEmpty(stroyData.video))
		{
			MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
		}
	}

	/// <summary>
	/// Starts a timed fade that Run reads. A textduration of 0 falls back to 1 s. Example: a
	/// textduration of 0.5 gives a fadeInValue of 0.002.
	/// </summary>
	private void FadeIn()
	{
		startFadeTime = Time.time;
		fadeTime = 1f;
		if (stroyData.textduration != 0f)
		{
			fadeTime = stroyData.textduration;
		}
		fadeInValue = 1f / (fadeTime * 1000f);
	}

	/// <summary>
	/// Stops any fade and sets alpha to 1 on active elements only, keeping each colour's RGB. This
	/// covers both the Image children of faceBg and the faceImgList images.
	/// </summary>
	public void FadeInImmediately()
	{
		startFadeTime = 0f;
		fadeInValue = 0f;
		if (faceBg.activeSelf)
		{
			Image[] faceImages = faceBg.GetComponentsInChildren<Image>();
			if (faceImages != null && faceImages.Length > 0)
			{
				for (int i = 0; i < faceImages.Length; i++)
				{
					Color color = faceImages[i].color;
					color.a = 1f;
					faceImages[i].color = color;
				}
			}
			for (int j = 0; j < faceImgList.Count; j++)
			{
				Color faceColor = faceImgList[j].color;
				faceColor.a = 1f;
				faceImgList[j].color = faceColor;
			}
		}
		if (nameImg.gameObject.activeSelf)
		{
			Color color = nameImg.color;
			color.a = 1f;
			nameImg.color = color;
		}
		if (nameText.gameObject.activeSelf)
		{
			Color color = nameText.color;
			color.a = 1f;
			nameText.color = color;
		}
		if (contentText.gameObject.activeSelf)
		{
			Color color = contentText.color;
			color.a = 1f;
			contentText.color = color;
		}
		if (famaleImg.gameObject.activeSelf)
		{
			Color color = famaleImg.color;
			color.a = 1f;
			famaleImg.color = color;
		}
		if (maleImg.gameObject.activeSelf)
		{
			Color color = maleImg.color;
			color.a = 1f;
			maleImg.color = color;
		}
	}

	/// <summary>
	/// Sets one alpha, capped at 1, on the Image components under faceBg and on the active name,
	/// content and character elements.
	/// </summary>
	private void FadeIning(float _fade)
	{
		if (faceBg.activeSelf)
		{
			Image[] faceImages = faceBg.GetComponentsInChildren<Image>();
			if (faceImages != null && faceImages.Length > 0)
			{
				for (int i = 0; i < faceImages.Length; i++)
				{
					Color color = faceImages[i].color;
					color.a = _fade;
					if (color.a > 1f)
					{
						color.a = 1f;
					}
					faceImages[i].color = color;
				}
			}
		}
		if (nameImg.gameObject.activeSelf)
		{
			Color color = nameImg.color;
			color.a = _fade;
			if (color.a > 1f)
			{
				color.a = 1f;
			}
			nameImg.color = color;
		}
		if (nameText.gameObject.activeSelf)
		{
			Color color = nameText.color;
			color.a = _fade;
			if (color.a > 1f)
			{
				color.a = 1f;
			}
			nameText.color = color;
		}
		if (contentText.gameObject.activeSelf)
		{
			Color color = contentText.color;
			color.a = _fade;
			if (color.a > 1f)
			{
				color.a = 1f;
			}
			contentText.color = color;
		}
		if (famaleImg.gameObject.activeSelf)
		{
			Color color = famaleImg.color;
			color.a = _fade;
			if (color.a > 1f)
			{
				color.a = 1f;
			}
			famaleImg.color = color;
		}
		if (maleImg.gameObject.activeSelf)
		{
			Color color = maleImg.color;
			color.a = _fade;
			if (color.a > 1f)
			{
				color.a = 1f;
			}
			maleImg.color = color;
		}
	}

	/// <summary>
	/// Background music is reloaded only when the current clip's name differs from bgm, so the same
	/// track keeps playing across steps; voice and effect clips load fresh each time. Delays go to
	/// AudioSource.Play(ulong), which reads them as samples. If a bundle is missing, that channel
	/// is skipped.
	/// </summary>
	private void Audio()
	{
		if (!string.IsNullOrEmpty(stroyData.bgm))
		{
			Debug.Log("Audio 1 : " + stroyData.bgm);
			if (!bgAudio.IsSameAudio(stroyData.bgm))
			{
				AssetBundle resources = MyGirl.resourcesMgr.load.GetResources(stroyData.bgm);
				if (resources != null)
				{
					bgAudio.Stop();
					bgAudio.SetClip(resources.LoadAsset<AudioClip>(stroyData.bgm), (ulong)stroyData.bgmdelay);
					bgAudio.Play();
				}
			}
		}
		if (!string.IsNullOrEmpty(stroyData.voice))
		{
			Debug.Log("Audio 2 : " + stroyData.voice);
			AssetBundle voiceBundle = MyGirl.resourcesMgr.load.GetResources(stroyData.voice);
			if (voiceBundle != null)
			{
				voiceAudio.SetClip(voiceBundle.LoadAsset<AudioClip>(stroyData.voice), (ulong)stroyData.voicedelay);
				voiceAudio.Play();
			}
		}
		if (!string.IsNullOrEmpty(stroyData.audio))
		{
			Debug.Log("Audio 3 : " + stroyData.audio);
			AssetBundle audioBundle = MyGirl.resourcesMgr.load.GetResources(stroyData.audio);
			if (audioBundle != null)
			{
				normalAudio.SetClip(audioBundle.LoadAsset<AudioClip>(stroyData.audio), (ulong)stroyData.audiodelay);
				normalAudio.Play();
			}
		}
	}

	private void Video()
	{
		// With no video, the shared player is stopped and hidden and its callbacks are cleared, so
		// none from an earlier step can fire. The same happens when the path cannot be resolved.
		if (string.IsNullOrEmpty(stroyData.video))
		{
			MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.prepareFun = null;
			MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.pauseFun = null;
			MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.endFun = null;
			MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Stop();
			MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Hide();
			videoFastBtn.gameObject.SetActive(value: false);
			return;
		}
		Debug.Log("Video : " + stroyData.video);
		Debug.Log("Video start : " + stroyData.startframe);
		Debug.Log("Video end : " + stroyData.endframe);
		string video = MyGirl.resourcesMgr.load.GetVideo(stroyData.video);
		if (!string.IsNullOrEmpty(video))
		{
			MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Show();
			// An endframe above 0 stops playback at that frame through VideoPause; otherwise
			// VideoEnd runs when playback ends.
			if (stroyData.endframe > 0)
			{
				MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetIsUpdateCheckEnd(_isCheck: false);
				MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.pauseFun = VideoPause;
				MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.endFun = null;
			}
			else
			{
				MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetIsUpdateCheckEnd(_isCheck: true);
				MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.pauseFun = null;
				MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.endFun = VideoEnd;
			}
			videoFastBtn.gameObject.SetActive(value: MyGirl.dataMgr.gameList.IsShowTestObj());
			// Background music pauses while the video plays and resumes in VideoPause or VideoEnd;
			// voice and effects stop.
			bgAudio.Pause();
			voiceAudio.Stop();
			normalAudio.Stop();
			// For the same URL, the player seeks and plays at once. For a new URL, it loads and
			// VideoPrepare starts playback when ready. A positive startTime takes priority over
			// startframe.
			if (MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.IsSameUrl(video))
			{
				MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.prepareFun = null;
				if (stroyData.startTime > 0.0)
				{
					MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetTime(stroyData.startTime, stroyData.endframe);
				}
				else
				{
					MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetFrame(stroyData.startframe, stroyData.endframe);
				}
				MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Play();
			}
			else
			{
				MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.prepareFun = VideoPrepare;
				if (stroyData.startTime > 0.0)
				{
					MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetUrlTime(video, _isLoop: false, stroyData.startTime, stroyData.endframe);
				}
				else
				{
					MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.SetUrlFrame(video, _isLoop: false, stroyData.startframe, stroyData.endframe);
				}
			}
		}
		else
		{
			MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.prepareFun = null;
			MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.pauseFun = null;
			MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.endFun = null;
			MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Stop();
			MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Hide();
			videoFastBtn.gameObject.SetActive(value: false);
		}
	}

	private void VideoPrepare(long _frame)
	{
		Debug.Log("VideoPrepare !!!");
		MyGirl.sceneMgr.ykq.ui.stroy.myVideoPlayer.Play();
	}

	/// <summary>
	/// Reached when the video stops at endframe. It shows the choices that BtnList kept hidden, or
	/// continues to nextid when there are none.
	/// </summary>
	private void VideoPause(long _frame)
	{
		videoFastBtn.gameObject.SetActive(value: false);
		bgAudio.Play();
		if (stroyData.textselect != null && stroyData.textselect.Count > 0)
		{
			btnList.gameObject.SetActive(value: true);
			MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
		}
		else
		{
			MyGirl.sceneMgr.ykq.ui.stroy.NextStroy(stroyData.nextid);
		}
	}

	private void VideoEnd(long _frame)
	{
		videoFastBtn.gameObject.SetActive(value: false);
		bgAudio.Play();
		MyGirl.sceneMgr.ykq.ui.stroy.NextStroy(stroyData.nextid);
	}

	/// <summary>
	/// A textpos of 2 shows maleImg and 1 shows famaleImg, each at the first two values of
	/// textposoffset with alpha 0. Any other positive value leaves both images as they were.
	/// </summary>
	private void Male()
	{
		if (stroyData.textpos > 0 && !string.IsNullOrEmpty(stroyData.textposoffset))
		{
			Debug.Log("Male");
			List<float> list = MyGirl.utilString.CutStringToFloat(stroyData.textposoffset, ',');
			if (stroyData.textpos == 2)
			{
				maleImg.gameObject.SetActive(value: true);
				famaleImg.gameObject.SetActive(value: false);
				Color color = maleImg.color;
				color.a = 0f;
				maleImg.color = color;
				maleImg.transform.localPosition = new Vector3(list[0], list[1], GAMEOBJECT_Z);
			}
			else if (stroyData.textpos == 1)
			{
				maleImg.gameObject.SetActive(value: false);
				famaleImg.gameObject.SetActive(value: true);
				Color color = famaleImg.color;
				color.a = 0f;
				famaleImg.color = color;
				famaleImg.transform.localPosition = new Vector3(list[0], list[1], GAMEOBJECT_Z);
			}
		}
		else
		{
			famaleImg.gameObject.SetActive(value: false);
			maleImg.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Stacks the visible choices downward from y 0 by each button's height. Example: three 80-unit
	/// buttons sit at 0, -80 and -160; their total of 240 exceeds a 200-unit content, so the
	/// content grows to 240. Smaller totals keep the original height.
	/// </summary>
	private void BtnList()
	{
		if (stroyData.textselect != null && stroyData.textselect.Count > 0)
		{
			Debug.Log("BtnList");
			if (MyGirl.sceneMgr.ykq.resources.stroyDialogueBtn != null)
			{
				float posY = 0f;
				float totalHeight = 0f;
				for (int i = 0; i < stroyData.textselect.Count; i++)
				{
					bool isShow = false;
					// A choice without func always shows. One with func shows only if it analyses
					// as IF or IF_EXPRESSION and evaluates true; any other type hides it.
					if (string.IsNullOrEmpty(stroyData.textselect[i].func))
					{
						isShow = true;
					}
					else
					{
						ZL_StringCodeDef.AnalysisResult analysisResult = MyGirl.stringCode.Analysis(stroyData.textselect[i].func);
						if (analysisResult.type == ZL_StringCodeDef.AnalysisType.IF || analysisResult.type == ZL_StringCodeDef.AnalysisType.IF_EXPRESSION)
						{
							if (analysisResult.isTrue)
							{
								isShow = true;
							}
						}
					}
					if (!isShow)
					{
						continue;
					}
					GameObject btnObj = UnityEngine.Object.Instantiate(MyGirl.sceneMgr.ykq.resources.stroyDialogueBtn, btnList.content.transform);
					btnObj.transform.localScale = Vector3.one;
					btnObj.transform.localPosition = new Vector3(0f, posY, btnList.content.transform.localPosition.z);
					YKQUiStroyDialogueBtn btn = btnObj.GetComponent<YKQUiStroyDialogueBtn>();
					btn.Init();
					btn.SetData(stroyData.textselect[i], stroyData.nextid);
					dialogueBtnList.Add(btn);
					posY -= btn.btnImg.rectTransform.rect.height;
					totalHeight += btn.btnImg.rectTransform.rect.height;
				}
				if (totalHeight > scrollContentHeight)
				{
					btnList.content.sizeDelta = new Vector2(scrollContentWidth, totalHeight);
				}
			}
			// When a video stops at endframe, the list stays hidden until VideoPause, and
			// pausehide sets what IsHideVideo returns.
			if (!string.IsNullOrEmpty(stroyData.video) && stroyData.endframe > 0)
			{
				isHideVideo = stroyData.pausehide;
				btnList.gameObject.SetActive(value: false);
			}
			else
			{
				btnList.gameObject.SetActive(value: true);
				MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
			}
		}
		else
		{
			btnList.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// Each face whose bundle loads is instantiated under faceBg at native size and placed at its
	/// offset. A mask tints it gray before alpha is set to 0. Faces whose bundle is missing are
	/// skipped.
	/// </summary>
	private void Face()
	{
		if (stroyData.face != null && stroyData.face.Count > 0 && faceBg != null && MyGirl.sceneMgr.ykq.resources.rawImgObj != null)
		{
			Debug.Log("Face");
			for (int i = 0; i < stroyData.face.Count; i++)
			{
				AssetBundle resources = MyGirl.resourcesMgr.load.GetResources(stroyData.face[i].name);
				if (resources != null)
				{
					GameObject faceObj = UnityEngine.Object.Instantiate(MyGirl.sceneMgr.ykq.resources.rawImgObj, faceBg.transform);
					faceObj.transform.localScale = Vector3.one;
					RawImage faceImg = faceObj.GetComponent<RawImage>();
					faceImg.texture = resources.LoadAsset<Texture>(stroyData.face[i].name);
					List<float> list = MyGirl.utilString.CutStringToFloat(stroyData.face[i].offset, ',');
					faceImg.SetNativeSize();
					faceImg.transform.localPosition = new Vector3(list[0], list[1], GAMEOBJECT_Z);
					if (stroyData.face[i].mask)
					{
						faceImg.color = Color.gray;
					}
					Color color = faceImg.color;
					color.a = 0f;
					faceImg.color = color;
					faceImgList.Add(faceImg);
				}
			}
		}
		else
		{
		}
	}

	/// <summary>
	/// Needs both name and namepos. Rich-text colour tags are stripped from the name, and namecolor
	/// is applied with alpha 0 until FadeInImmediately raises it.
	/// </summary>
	private void Name()
	{
		if (!string.IsNullOrEmpty(stroyData.name) && !string.IsNullOrEmpty(stroyData.namepos))
		{
			Debug.Log("Name ： " + stroyData.namepos);
			nameImg.gameObject.SetActive(value: true);
			Color color = nameImg.color;
			color.a = 0f;
			nameImg.color = color;
			nameText.text = MyGirl.utilString.DelRichTextColor(stroyData.name);
			color = MyGirl.utilString.StringToColor(stroyData.namecolor);
			color.a = 0f;
			nameText.color = color;
			List<float> list = MyGirl.utilString.CutStringToFloat(stroyData.namepos, ',');
			nameImg.transform.localPosition = new Vector3(list[0], list[1], GAMEOBJECT_Z);
		}
		else
		{
			nameImg.gameObject.SetActive(value: false);
			nameText.text = string.Empty;
		}
	}

	/// <summary>
	/// Sets the shared story background texture. When bg names a bundle that cannot be found, the
	/// previous background stays.
	/// </summary>
	private void StroyBg()
	{
		if (!string.IsNullOrEmpty(stroyData.bg))
		{
			Debug.Log("StroyBg : " + stroyData.bg);
			AssetBundle resources = MyGirl.resourcesMgr.load.GetResources(stroyData.bg);
			if (resources != null)
			{
				MyGirl.sceneMgr.ykq.ui.stroy.bgImg.texture = resources.LoadAsset<Texture>(stroyData.bg);
				MyGirl.sceneMgr.ykq.ui.stroy.bgImg.SetNativeSize();
				MyGirl.sceneMgr.ykq.ui.stroy.bgImg.gameObject.SetActive(value: true);
			}
		}
		else
		{
			MyGirl.sceneMgr.ykq.ui.stroy.bgImg.gameObject.SetActive(value: false);
			MyGirl.sceneMgr.ykq.ui.stroy.bgImg.texture = null;
		}
	}

	private void DialogueBg()
	{
		// textmask also switches ContentText into typewriter mode.
		if (stroyData.textmask)
		{
			Debug.Log("DialogueBg");
			bg.gameObject.SetActive(value: true);
		}
		else
		{
			bg.gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// If the text carries a rich-text colour, the tags are removed and that colour is used;
	/// otherwise the scene colour from Init is used, both at alpha 0. With textmask, Run types the
	/// text from index 0; without it, the whole string shows at once.
	/// </summary>
	private void ContentText()
	{
		if (!string.IsNullOrEmpty(stroyData.text) && !string.IsNullOrEmpty(stroyData.textoffset))
		{
			Debug.Log("ContentText");
			if (MyGirl.utilString.IsRichTextColor(stroyData.text))
			{
				stroyContentString = MyGirl.utilString.DelRichTextColor(stroyData.text);
				Color color = MyGirl.utilString.GetRichTextColor(stroyData.text);
				color.a = 0f;
				contentText.color = color;
			}
			else
			{
				stroyContentString = stroyData.text;
				Color color2 = new Color(contentTextColor.r, contentTextColor.g, contentTextColor.b, 0f);
				contentText.color = color2;
			}
			if (!stroyData.textmask)
			{
				isPrintContent = false;
				contentText.text = stroyContentString;
			}
			else
			{
				contentText.text = string.Empty;
				printContentIndex = 0;
				if (!string.IsNullOrEmpty(stroyContentString) && stroyContentString.Length > 0)
				{
					isPrintContent = true;
					startPrintContentTime = Time.time;
				}
				else
				{
					isPrintContent = false;
					startPrintContentTime = 0f;
				}
			}
			List<float> list = MyGirl.utilString.CutStringToFloat(stroyData.textoffset, ',');
			contentText.transform.localPosition = new Vector3(list[0], list[1], GAMEOBJECT_Z);
			if (stroyData.textoutline)
			{
				contentOutline.enabled = true;
				if (!string.IsNullOrEmpty(stroyData.textoutlinecolor))
				{
					contentOutline.effectColor = MyGirl.utilString.StringToColor(stroyData.textoutlinecolor);
				}
			}
			else
			{
				contentOutline.enabled = false;
			}
			// A textalignment of 0, 1 or 2 gives centre, left or right; any other value keeps the
			// current alignment.
			if (stroyData.textalignment == 1)
			{
				contentText.alignment = TextAnchor.MiddleLeft;
			}
			else if (stroyData.textalignment == 2)
			{
				contentText.alignment = TextAnchor.MiddleRight;
			}
			else if (stroyData.textalignment == 0)
			{
				contentText.alignment = TextAnchor.MiddleCenter;
			}
		}
		else
		{
			contentText.text = string.Empty;
			contentOutline.enabled = false;
		}
	}

	/// <summary>
	/// Shows the full string and resets the typing state, so Run adds nothing more.
	/// </summary>
	private void ContentTextPrintFinish()
	{
		isPrintContent = false;
		startPrintContentTime = 0f;
		printContentIndex = 0;
		contentText.text = stroyContentString;
	}

	/// <summary>
	/// Returns the live list, which the next Clear empties.
	/// </summary>
	public List<YKQUiStroyDialogueBtn> GetDialogueBtnList()
	{
		return dialogueBtnList;
	}

	/// <summary>
	/// Reports whether the current step names a video.
	/// </summary>
	public bool IsHavenVideo()
	{
		if (!string.IsNullOrEmpty(stroyData.video))
		{
			return true;
		}
		return false;
	}
}
