/*
 * Serializable record that ties one language string to a scene, a page and an index.
 */
using System;

public class ConfigDefLanguage
{
    [Serializable]
    public class LanguageInfo
    {
        public int scene;
        public int page;
        public int index;
        public string language;
    }

}
