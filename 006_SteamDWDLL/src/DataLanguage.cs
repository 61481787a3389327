/// <summary>
/// 语言数据：文本由 LanguageMgr 持有，这里没有要保存或清除的数据。
/// </summary>
public class DataLanguage
{
    public void Init()
    {

    }

    public void Clear()
    {

    }
}
