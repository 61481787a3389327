/*
 * Turns entries from the language config into display text. The scene helpers here and the
 * per-page helpers in ykq and yj fetch a template, and GetString then replaces each <?> in turn
 * with the next supplied value. The scene helpers pick the config table from the current stroy ID:
 * 1 selects the YKQ table and 2 the YJ table. Init must run before ykq or yj are used, since they
 * are null until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class LanguageMgr
{
    public LanguageYKQ ykq;
    public LanguageYJ yj;

    const string replaceFlag = "<?>";

    public void Init()
    {
        ykq = new LanguageYKQ();
        ykq.Init();
        yj = new LanguageYJ();
        yj.Init();
    }


    #region 公共函数
    /// <summary>
    /// Example: "Lv &lt;?&gt; of &lt;?&gt;" with ["3", "10"] becomes "Lv 3 of &lt;?&gt;" after the
    /// first pass, then "Lv 3 of 10", and n reaches the list size. Extra values are ignored once no
    /// &lt;?&gt; remains, and with too few values the leftover &lt;?&gt; stay in the text. A null
    /// or empty list returns the template unchanged; a null or empty template returns an empty
    /// string.
    /// </summary>
    public string GetString(string _language, List<string> _stringList)
    {
        if (!string.IsNullOrEmpty(_language))
        {
            if (_stringList != null && _stringList.Count > 0)
            {
                int n = 0;
                while (true)
                {
                    // Each pass searches from the start of the already-updated string, so a value
                    // that itself contains <?> is replaced by the next value.
                    int index = _language.IndexOf(replaceFlag);
                    if (index == -1) { break; }
                    string head = _language.Substring(0, index);
                    string end = _language.Substring(index + replaceFlag.Length, _language.Length - (index + replaceFlag.Length));

                    // A null list entry is formatted as an empty string.
                    _language = string.Format("{0}{1}{2}", head, _stringList[n], end);

                    n++;

                    if (n == _stringList.Count) { break; }
                }
            }
            return _language;
        }
        return string.Empty;
    }

    #endregion

    #region 通用
    /// <summary>
    /// Stroy IDs other than 1 or 2, such as the 0 left by DataStroy.Clear, leave info null and
    /// yield an empty string, as does an entry missing from the chosen table.
    /// </summary>
    public string Language(int _scene, int _page, int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo info = null;
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            info = MyGirl.configMgr.language.GetYKQLanguage(_scene, _page, _index);
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            info = MyGirl.configMgr.language.GetYJLanguage(_scene, _page, _index);
        }


        if (info != null)
        {
            return GetString(info.language, _stringList);
        }
        return string.Empty;
    }

    /// <summary>
    /// Looks up page 0 of the general scene; with the default null list, the template comes back
    /// with any &lt;?&gt; still in place.
    /// </summary>
    public string General(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = null;
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_GENERAL, 0, _index);
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            info = MyGirl.configMgr.language.GetYJLanguage(DataLanguageDef.SCENE_GENERAL, 0, _index);
        }

        if (info != null)
        {
            return GetString(info.language, _stringList);
        }
        return string.Empty;
    }

    public string SDK(int _index, List<string> _stringList = null)
    {
        ConfigDefLanguage.LanguageInfo info = null;
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_SDK, 0, _index);
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            info = MyGirl.configMgr.language.GetYJLanguage(DataLanguageDef.SCENE_SDK, 0, _index);
        }
        if (info != null)
        {
            return GetString(info.language, _stringList);
        }
        return string.Empty;
    }

    /// <summary>
    /// Login and Loading have no default for the list, so callers must pass an argument, though
    /// GetString still handles null.
    /// </summary>
    public string Login(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo info = null;
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_LOGIN, 0, _index);
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            info = MyGirl.configMgr.language.GetYJLanguage(DataLanguageDef.SCENE_LOGIN, 0, _index);
        }

        if (info != null)
        {
            return GetString(info.language, _stringList);
        }
        return string.Empty;
    }

    public string Loading(int _index, List<string> _stringList)
    {
        ConfigDefLanguage.LanguageInfo info = null;
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            info = MyGirl.configMgr.language.GetYKQLanguage(DataLanguageDef.SCENE_LOADING, 0, _index);
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            info = MyGirl.configMgr.language.GetYJLanguage(DataLanguageDef.SCENE_LOADING, 0, _index);
        }
        if (info != null)
        {
            return GetString(info.language, _stringList);
        }
        return string.Empty;
    }
    #endregion
}
