/*
 * Shows the details of one activity: the prize items, a goal line chosen by the activity type with
 * current/target progress, an optional image loaded from a URL and cached, and either a go-to-page
 * or a claim-prize button depending on the state. UpdateUi always clears and then fills from the
 * given data. Image loading uses the shared URL loader's single pair of callbacks, which are
 * removed after every result, and failed loads are retried while the page is visible. Clicks act
 * on the ID, target page and state copied by the last UpdateUi.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiActivityInfoPage : MonoBehaviour
{
	public Text prizeTitleText;

	public Text infoText;

	public RawImage girlImg;

	public Button goPageBtn;

	public Button prizeBtn;

	public List<YJUiEquipItem> equipItemList;

	public List<Text> equipTextList;

	/// <summary>
	/// Copied from the last UpdateUi and reset to 0 by Clear; PrizeBtnClick uses it.
	/// </summary>
	private int activityID;

	/// <summary>
	/// Decides which page GoPageBtnClick opens.
	/// </summary>
	private int activityTargetPage;

	/// <summary>
	/// Decides which button shows and whether a prize claim is sent.
	/// </summary>
	private int activityState;

	/// <summary>
	/// Failed image loads since the last Clear; retries stop once it reaches 3.
	/// </summary>
	private int urlLoadingFailCount;

	public YJUiActivityInfoPage()
	{
	}

	/// <summary>
	/// Hides every part but keeps the prize heading text set in Init.
	/// </summary>
	public void Clear()
	{
		this.activityID = 0;
		this.activityTargetPage = 0;
		this.activityState = 0;
		this.urlLoadingFailCount = 0;
		this.prizeTitleText.gameObject.SetActive(false);
		this.infoText.text = string.Empty;
		this.girlImg.gameObject.SetActive(false);
		this.goPageBtn.gameObject.SetActive(false);
		this.prizeBtn.gameObject.SetActive(false);
		if (this.equipItemList != null)
		{
			for (int i = 0; i < this.equipItemList.Count; i++)
			{
				this.equipItemList[i].gameObject.SetActive(false);
			}
		}
		if (this.equipTextList != null)
		{
			for (int j = 0; j < this.equipTextList.Count; j++)
			{
				this.equipTextList[j].text = string.Empty;
			}
		}
	}

	public void Close()
	{
		this.Clear();
		base.gameObject.SetActive(false);
	}

	/// <summary>
	/// The cache is checked first. On a miss, the page registers its callbacks and starts a load,
	/// and the image appears later when the completion callback caches the texture and calls this
	/// again. A null or empty URL hides the image.
	/// </summary>
	private void CheckImgUrl(string _imgUrl)
	{
		if (string.IsNullOrEmpty(_imgUrl))
		{
			this.girlImg.gameObject.SetActive(false);
		}
		else
		{
			Texture imgTexture = MyGirl.sceneMgr.yj.data.activity.GetImgTexture(_imgUrl);
			if (imgTexture != null)
			{
				this.girlImg.texture = imgTexture;
				this.girlImg.gameObject.SetActive(true);
			}
			else
			{
				// The loader holds one callback of each kind, so these assignments replace any
				// earlier listener.
				MyGirl.loadingMgr.loadingUrl.loadingComplete = new LoadingUrl.LoadingFunction(this.UrlLoadingComplete);
				MyGirl.loadingMgr.loadingUrl.loadingFail = new LoadingUrl.LoadingFunction(this.UrlLoadingFail);
				MyGirl.loadingMgr.loadingUrl.StartLoadingTexture(_imgUrl);
			}
		}
	}

	/// <summary>
	/// Each known target opens its page and closes the index page; PAGE_INDEX only closes the
	/// activity window, and any other value does nothing.
	/// </summary>
	private void GoPageBtnClick()
	{
		if (this.activityTargetPage == YJDataActivityDef.PAGE_BAG)
		{
			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.BAG);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
		}
		else if (this.activityTargetPage == YJDataActivityDef.PAGE_GALLERY)
		{
			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.GALLERY);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
		}
		else if (this.activityTargetPage == YJDataActivityDef.PAGE_SHOP_EQUIP)
		{
			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_EQUIP);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
		}
		else if (this.activityTargetPage == YJDataActivityDef.PAGE_SHOP_RECHARGE)
		{
			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_RMB);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
		}
		else if (this.activityTargetPage == YJDataActivityDef.PAGE_STROY_LINE)
		{
			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY_LINE);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
		}
		else if (this.activityTargetPage == YJDataActivityDef.PAGE_INDEX)
		{
			MyGirl.sceneMgr.yj.ui.index.activity.Close();
		}
		else if (this.activityTargetPage == 9)
		{
			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.CHAPTER);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
		}
	}

	/// <summary>
	/// Listeners are added here, so Init should run only once or each click would fire repeatedly.
	/// The page ends hidden through Close.
	/// </summary>
	public void Init()
	{
		this.prizeTitleText.text = "即可获得：";
		this.prizeTitleText.gameObject.SetActive(false);
		this.infoText.text = string.Empty;
		this.girlImg.gameObject.SetActive(false);
		this.goPageBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.GoPageBtnClick));
		this.goPageBtn.gameObject.SetActive(false);
		this.prizeBtn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.PrizeBtnClick));
		this.prizeBtn.gameObject.SetActive(false);
		if (this.equipItemList != null)
		{
			for (int i = 0; i < this.equipItemList.Count; i++)
			{
				this.equipItemList[i].Init();
				this.equipItemList[i].gameObject.SetActive(false);
			}
		}
		this.Close();
	}

	/// <summary>
	/// Open leaves the page empty, so UpdateUi must follow, as YJUiActivity does.
	/// </summary>
	public void Open()
	{
		this.Clear();
		base.gameObject.SetActive(true);
	}

	/// <summary>
	/// The state is checked here as well as by the button's visibility, so a claim is sent only for
	/// finished activities.
	/// </summary>
	private void PrizeBtnClick()
	{
		if (this.activityState == YJDataActivityDef.STATE_FINISH)
		{
			MyGirl.commandMgr.yj.ActivityPrize(this.activityID);
		}
	}

	/// <summary>
	/// Clears first, so a null _data leaves an empty page.
	/// </summary>
	public void UpdateUi(YJDataActivityItem _data)
	{
		this.Clear();
		if (_data != null)
		{
			this.activityID = _data.ID;
			this.activityTargetPage = _data.targetPage;
			this.activityState = _data.state;
			this.CheckImgUrl(_data.imgUrl);
			// The prize text is ';'-separated "equipID,count" entries. For example, "101,2;205,1"
			// fills slot 0 with equipment 101 and "name x2", and slot 1 with 205 and "x1". Entries
			// beyond the slot counts or with unknown equipment are skipped, but the heading still
			// shows.
			if (!string.IsNullOrEmpty(_data.prize) && this.equipItemList != null && this.equipTextList != null)
			{
				this.prizeTitleText.gameObject.SetActive(true);
				List<string> strs = MyGirl.utilString.CutString(_data.prize, ';');
				if (strs != null && strs.Count > 0)
				{
					for (int i = 0; i < strs.Count; i++)
					{
						List<int> nums = MyGirl.utilString.CutStringToInt(strs[i], ',');
						if (nums != null && nums.Count >= 2)
						{
							ConfigDefYJ.YJEquip equip = MyGirl.configMgr.yj.GetEquip(nums[0]);
							if (equip != null)
							{
								if (i < this.equipItemList.Count)
								{
									this.equipItemList[i].SetData(equip);
									this.equipItemList[i].gameObject.SetActive(true);
								}
								if (i < this.equipTextList.Count)
								{
									this.equipTextList[i].text = string.Concat(new string[] { equip.name, " x", nums[1].ToString() });
								}
							}
						}
					}
				}
			}
			else
			{
				this.prizeTitleText.gameObject.SetActive(false);
			}
			// A state other than these three leaves both buttons hidden from Clear.
			if (_data.state == YJDataActivityDef.STATE_RUNING)
			{
				this.goPageBtn.gameObject.SetActive(true);
				this.prizeBtn.gameObject.SetActive(false);
			}
			else if (_data.state == YJDataActivityDef.STATE_FINISH)
			{
				this.goPageBtn.gameObject.SetActive(false);
				this.prizeBtn.gameObject.SetActive(true);
			}
			else if (_data.state == YJDataActivityDef.STATE_PRIZE)
			{
				this.goPageBtn.gameObject.SetActive(false);
				this.prizeBtn.gameObject.SetActive(false);
			}
			// Most types show targetVal and currentVal as raw text in the form "(current/target)";
			// list-based types parse them first.
			if (_data.type == YJDataActivityDef.TYPE_DIAMOND)
			{
				this.infoText.text = string.Concat(new string[] { "充值", _data.targetVal, "鉆石 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_BUY_EQUIP_COUNT)
			{
				// Type 2 pairs target and current lists entry by entry as "equipID,count"; a missing
				// current entry shows as 0.
				List<string> targetList = MyGirl.utilString.CutString(_data.targetVal, ';');
				List<string> currentList = MyGirl.utilString.CutString(_data.currentVal, ';');
				if (targetList == null)
				{
					this.infoText.text = string.Empty;
				}
				else
				{
					for (int j = 0; j < targetList.Count; j++)
					{
						List<int> targetInfoList = MyGirl.utilString.CutStringToInt(targetList[j], ',');
						// Current entries are paired by index, and a missing or short current
						// entry shows progress 0.
						List<int> currentInfoList = (currentList != null && j < currentList.Count) ? MyGirl.utilString.CutStringToInt(currentList[j], ',') : null;
						if (targetInfoList != null && targetInfoList.Count >= 2)
						{
							ConfigDefYJ.YJEquip equipConfig = MyGirl.configMgr.yj.GetEquip(targetInfoList[0]);
							if (equipConfig != null)
							{
								// Text is appended, which relies on Clear having emptied it; a
								// newline separates entries.
								this.infoText.text += string.Concat(new string[] { "購買", targetInfoList[1].ToString(), "个", equipConfig.name, " (", (currentInfoList != null && currentInfoList.Count >= 2 ? currentInfoList[1] : 0).ToString(), "/", targetInfoList[1].ToString(), ")" });
								if (j < targetList.Count - 1)
								{
									this.infoText.text += "\n";
								}
							}
						}
					}
				}
			}
			else if (_data.type == YJDataActivityDef.TYPE_BUY_EQUIP)
			{
				this.infoText.text = string.Concat(new string[] { "購買任意道具", _data.targetVal, "个 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_USE_DIAMOND)
			{
				this.infoText.text = string.Concat(new string[] { "消耗", _data.targetVal, "鉆石 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_USE_MONEY)
			{
				this.infoText.text = string.Concat(new string[] { "消耗", _data.targetVal, "金幣 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_USE_POWER)
			{
				this.infoText.text = string.Concat(new string[] { "消耗", _data.targetVal, "體力 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_BUY_POWER)
			{
				this.infoText.text = string.Concat(new string[] { "購買", _data.targetVal, "次體力 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_LOGIN)
			{
				this.infoText.text = string.Concat(new string[] { "累计登录", _data.targetVal, "天 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_ROLE_INFO)
			{
				// Both lists need at least eight comma-separated values, or the text is left
				// empty; each line shown ends with a newline.
				List<int> targetValues = MyGirl.utilString.CutStringToInt(_data.targetVal, ',');
				List<int> currentValues = MyGirl.utilString.CutStringToInt(_data.currentVal, ',');
				if (targetValues == null || currentValues == null || targetValues.Count < 8 || currentValues.Count < 8)
				{
					this.infoText.text = string.Empty;
				}
				else
				{
					if (targetValues[0] > 0)
					{
						this.infoText.text += string.Concat(new string[] { "金幣到达", targetValues[0].ToString(), " (", currentValues[0].ToString(), "/", targetValues[0].ToString(), ")\n" });
					}
					if (targetValues[1] > 0)
					{
						this.infoText.text += string.Concat(new string[] { "好感度到达", targetValues[7].ToString(), " (", currentValues[7].ToString(), "/", targetValues[7].ToString(), ")\n" });
					}
				}
			}
			else if (_data.type == YJDataActivityDef.TYPE_ADD_ROLE_INFO)
			{
				// Same layout and eight-value minimum as TYPE_ROLE_INFO, but the wording is for an
				// amount gained.
				List<int> targetValues = MyGirl.utilString.CutStringToInt(_data.targetVal, ',');
				List<int> currentValues = MyGirl.utilString.CutStringToInt(_data.currentVal, ',');
				if (targetValues == null || currentValues == null || targetValues.Count < 8 || currentValues.Count < 8)
				{
					this.infoText.text = string.Empty;
				}
				else
				{
					if (targetValues[0] > 0)
					{
						this.infoText.text += string.Concat(new string[] { "金幣增加", targetValues[0].ToString(), " (", currentValues[0].ToString(), "/", targetValues[0].ToString(), ")\n" });
					}
					if (targetValues[1] > 0)
					{
						this.infoText.text += string.Concat(new string[] { "好感度增加", targetValues[7].ToString(), " (", currentValues[7].ToString(), "/", targetValues[7].ToString(), ")\n" });
					}
				}
			}
			else if (_data.type == YJDataActivityDef.TYPE_CLICK_LINK)
			{
				this.infoText.text = string.Concat(new string[] { "点击直播链接", _data.targetVal, "次 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_LOGIN_TIME)
			{
				// targetVal is "startHour,lengthHours"; for example "20,2" gives "20点到22点在线".
				List<int> hourList = MyGirl.utilString.CutStringToInt(_data.targetVal, ',');
				if (hourList == null || hourList.Count < 2)
				{
					this.infoText.text = string.Empty;
				}
				else
				{
					this.infoText.text = string.Concat(hourList[0].ToString(), "点到", (hourList[0] + hourList[1]).ToString(), "点在线");
				}
			}
			else if (_data.type == YJDataActivityDef.TYPE_UNLOCK_VIDEO)
			{
				this.infoText.text = string.Concat(new string[] { "累计解鎖", _data.targetVal, "个视频 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_UNLOCK_VIDEO_ZX)
			{
				this.infoText.text = string.Concat(new string[] { "解鎖", _data.targetVal, "个主线视频 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_UNLOCK_VIDEO_ZJM)
			{
				this.infoText.text = string.Concat(new string[] { "解鎖", _data.targetVal, "个主界面视频 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_UNLOCK_VIDEO_ZC)
			{
				this.infoText.text = string.Concat(new string[] { "解鎖", _data.targetVal, "个珍藏视频 (", _data.currentVal, "/", _data.targetVal, ")" });
			}
			else if (_data.type == YJDataActivityDef.TYPE_CHAPTER_NODE)
			{
				// targetVal must be a numeric chapter config id, since int.Parse throws on other
				// text; an empty value or unknown id leaves the chapter number blank.
				string chapterText = string.Empty;
				if (!string.IsNullOrEmpty(_data.targetVal))
				{
					ConfigDefYJ.YJChapter chapter = MyGirl.configMgr.yj.GetChapter(int.Parse(_data.targetVal));
					if (chapter != null)
					{
						chapterText = string.Concat(chapter.chapter.ToString(), "-", chapter.order.ToString());
					}
				}
				this.infoText.text = string.Concat("通过第 ", chapterText, " 關卡");
			}
		}
	}

	/// <summary>
	/// Caches the texture under its URL even if the page has closed, so the next open finds it; the
	/// image is redrawn only while the page is active.
	/// </summary>
	private void UrlLoadingComplete(Texture _texture, string _url)
	{
		if (_texture != null && !string.IsNullOrEmpty(_url))
		{
			MyGirl.loadingMgr.loadingUrl.loadingComplete = null;
			MyGirl.loadingMgr.loadingUrl.loadingFail = null;
			MyGirl.sceneMgr.yj.data.activity.SaveImgTexture(_url, _texture);
			if (base.gameObject.activeSelf)
			{
				this.CheckImgUrl(_url);
			}
		}
	}

	/// <summary>
	/// Starting from 0 after Clear, the first and second failures each retry, and the third stops,
	/// so there are at most three loads per URL.
	/// </summary>
	private void UrlLoadingFail(Texture _texture, string _url)
	{
		this.urlLoadingFailCount++;
		MyGirl.loadingMgr.loadingUrl.loadingComplete = null;
		MyGirl.loadingMgr.loadingUrl.loadingFail = null;
		if (base.gameObject.activeSelf && this.urlLoadingFailCount < 3)
		{
			this.CheckImgUrl(_url);
		}
	}
}
