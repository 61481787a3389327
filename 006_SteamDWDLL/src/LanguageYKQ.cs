/*
 * Mirrors LanguageYJ page for page but reads the YKQ language table. Each method looks up
 * DataLanguageDef.SCENE_STROY with its page constant and the given entry index, then hands the
 * template and values to MyGirl.language.GetString. The current stroy ID is not consulted, so
 * these return YKQ text even while the YJ story is selected; only LanguageMgr's scene helpers
 * switch on it. Missing entries come back as an empty string, never null. The placeholder
 * behaviour noted below follows the LanguageMgr.GetString shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class LanguageYKQ
{
    #region 基础
    /// <summary>
    /// No setup is needed, because the class holds no fields.
    /// </summary>
    public void Init()
    {

    }
    #endregion

    #region Bag

    /// <summary>
    /// Example: if bag entry 0 reads "&lt;?&gt; added" and the list is ["Sword"], the result is
    /// "Sword added"; with no list, "&lt;?&gt; added" is returned unchanged.
    /// </summary>
    public string Bag(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_BAG, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Equip

    /// <summary>
    /// Uses PAGE_EQUIP; the list is optional, and placeholders remain as &lt;?&gt; when it is
    /// omitted.
    /// </summary>
    public string Equip(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_EQUIP, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Error

    /// <summary>
    /// Story-scene error texts from PAGE_ERROR; LanguageMgr.General reads a separate general scene.
    /// </summary>
    public string Error(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_ERROR, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Gallery

    /// <summary>
    /// Uses PAGE_GALLERY; a missing index yields an empty string, never null, so the result can be
    /// displayed directly.
    /// </summary>
    public string Gallery(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_GALLERY, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region GameSet

    /// <summary>
    /// Uses PAGE_GAME_SET; surplus values in the list are dropped once no &lt;?&gt; is left.
    /// </summary>
    public string GameSet(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_GAME_SET, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Index

    /// <summary>
    /// Named after PAGE_INDEX; _index is the entry inside that page, not the page itself.
    /// </summary>
    public string Index(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_INDEX, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Loading

    /// <summary>
    /// Story-scene PAGE_LOADING, which is distinct from LanguageMgr.Loading and its SCENE_LOADING
    /// page 0.
    /// </summary>
    public string Loading(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_LOADING, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Memorandum

    /// <summary>
    /// Uses PAGE_MEMORANDUM; with fewer values than placeholders, the remaining &lt;?&gt; stay in
    /// the result.
    /// </summary>
    public string Memorandum(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_MEMORANDUM, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region PhoneWeiXinRecord

    /// <summary>
    /// Uses PAGE_PHONE_WEIXIN_RECORD; the null check stops a missing entry from causing an
    /// exception on info.language.
    /// </summary>
    public string PhoneWeiXinRecord(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_PHONE_WEIXIN_RECORD, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Settlement

    /// <summary>
    /// Uses PAGE_SETTLEMENT; the config manager is queried on every call, and nothing is cached
    /// here.
    /// </summary>
    public string Settlement(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_SETTLEMENT, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Calendar

    /// <summary>
    /// Uses PAGE_CALENDAR; an empty list gives the same result as no list.
    /// </summary>
    public string Calendar(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_CALENDAR, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region StroyLine

    /// <summary>
    /// Uses PAGE_STROY_LINE within the story scene shared by all methods here.
    /// </summary>
    public string StroyLine(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_STROY_LINE, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region BuyPower

    /// <summary>
    /// Uses PAGE_BUY_POWER; values fill the placeholders from left to right in list order.
    /// </summary>
    public string BuyPower(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_BUY_POWER, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Event

    /// <summary>
    /// Uses PAGE_EVENT; the text is looked up and formatted afresh each time.
    /// </summary>
    public string Event(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_EVENT, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Activity

    /// <summary>
    /// Uses PAGE_ACTIVITY; a null value in the list is written as an empty string.
    /// </summary>
    public string Activity(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_ACTIVITY, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Shop

    /// <summary>
    /// Uses PAGE_SHOP; the YKQ table is read even when the current stroy ID is 2.
    /// </summary>
    public string Shop(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_SHOP, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion

    #region Wardrobe

    /// <summary>
    /// Uses PAGE_WARDROBE; both a missing entry and an empty template produce the empty string.
    /// </summary>
    public string Wardrobe(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_STROY, DataLanguageDef.PAGE_WARDROBE, _index);
        if (info != null)
        {
            return MyGirl.language.GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion
}
