/*
 * Loads language rows for the active story mode and answers lookups by scene, page and index.
 * Analytical reads one of two configs, depending on the stroy mode checks, and replaces only the
 * matching list; the other keeps whatever it held before. Both getters scan their list linearly
 * and return the first matching row.
 */
using UnityEngine;

public class ConfigLanguage
{
    /// <summary>
    /// Given a fresh instance at construction; the getters still null-check it because Analytical
    /// replaces it with whatever FromJson returns.
    /// </summary>
    ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo> ykqLanguageInfo = new ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo>();
    #region 一见有你
    ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo> yjLanguageInfo = new ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo>();
    #endregion

    public void Init()
    {
    }

    public void Clear()
    {
    }

    /// <summary>
    /// Must run after the story mode is set, because the mode decides which config is read. If
    /// neither mode check is true, nothing is loaded.
    /// </summary>
    public void Analytical()
    {
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            string contentJson = MyGirl.resourcesMgr.load.GetConfig("languageInfo");
            ykqLanguageInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo>>(contentJson);
        }
        #region 一见有你
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            string contentJson = MyGirl.resourcesMgr.load.GetConfig("yj_language");
            yjLanguageInfo = JsonUtility.FromJson<ConfigDef.ConfigList<ConfigDefLanguage.LanguageInfo>>(contentJson);
        }
        #endregion
    }
    /// <summary>
    /// For SCENE_GENERAL and SCENE_SDK, _page is ignored and only scene and index must match; any
    /// other scene needs all three. For example, (SCENE_GENERAL, 5, 2) returns the first row with
    /// that scene and index 2, whatever its page. Returns null when nothing is loaded or no row
    /// matches.
    /// </summary>
    public ConfigDefLanguage.LanguageInfo GetYKQLanguage(int _scene, int _page, int _index)
    {
        if (ykqLanguageInfo != null && ykqLanguageInfo.Data != null)
        {
            // First match wins, so a later row with the same key is never returned.
            for (int _i = 0; _i < ykqLanguageInfo.Data.Count; _i++)
            {
                if (_scene == DataLanguageDef.SCENE_GENERAL)
                {
                    if (ykqLanguageInfo.Data[_i].scene == _scene
                        && ykqLanguageInfo.Data[_i].index == _index)
                    {
                        return ykqLanguageInfo.Data[_i];
                    }
                }
                else if (_scene == DataLanguageDef.SCENE_SDK)
                {
                    if (ykqLanguageInfo.Data[_i].scene == _scene
                        && ykqLanguageInfo.Data[_i].index == _index)
                    {
                        return ykqLanguageInfo.Data[_i];
                    }
                }
                else if (ykqLanguageInfo.Data[_i].scene == _scene
                    && ykqLanguageInfo.Data[_i].page == _page
                    && ykqLanguageInfo.Data[_i].index == _index)
                {
                    return ykqLanguageInfo.Data[_i];
                }
            }
        }
        return null;
    }
    #region 一见有你
    /// <summary>
    /// Same matching as GetYKQLanguage, but over yjLanguageInfo, which Analytical fills only in YJ
    /// mode.
    /// </summary>
    public ConfigDefLanguage.LanguageInfo GetYJLanguage(int _scene, int _page, int _index)
    {
        if (yjLanguageInfo != null && yjLanguageInfo.Data != null)
        {
            for (int _i = 0; _i < yjLanguageInfo.Data.Count; _i++)
            {
                if (_scene == DataLanguageDef.SCENE_GENERAL)
                {
                    if (yjLanguageInfo.Data[_i].scene == _scene
                        && yjLanguageInfo.Data[_i].index == _index)
                    {
                        return yjLanguageInfo.Data[_i];
                    }
                }
                else if (_scene == DataLanguageDef.SCENE_SDK)
                {
                    if (yjLanguageInfo.Data[_i].scene == _scene
                        && yjLanguageInfo.Data[_i].index == _index)
                    {
                        return yjLanguageInfo.Data[_i];
                    }
                }
                else if (yjLanguageInfo.Data[_i].scene == _scene
                    && yjLanguageInfo.Data[_i].page == _page
                    && yjLanguageInfo.Data[_i].index == _index)
                {
                    return yjLanguageInfo.Data[_i];
                }
            }
        }
        return null;
    }
    #endregion
}
