/// <summary>
/// Fixed codes for kinds of loading work: integers 1 to 7, each labelled in its trailing comment,
/// plus two string names for local list entries. Anything comparing against these relies on the
/// exact values, so they should not be renumbered.
/// </summary>
public class DataLoadingDef
{
    public const int LOADING_TYPE_SYSTEM_CONFIG = 1;                // 加载自定义配置
    public const int LOADING_TYPE_RESOURCES = 2;                    // 加载资源
    public const int LOADING_TYPE_PREFAB = 3;                       // 加载预设
    public const int LOADING_TYPE_DIALOGUE_CONFIG = 4;              // 加载剧情文件
    public const int LOADING_TYPE_VIDEO = 5;                        // 加载视频
    public const int LOADING_TYPE_ICON_ASSET = 6;                   // Icon_Assetbundle
    public const int LOADING_TYPE_DIALOGUE_ASSET = 7;               // Dialogue_Assetbundle
    public const string LOADING_TYPE_LOCALRES = "RESLIST";          // 本地资源文件
    public const string LOADING_TYPE_LOCALMP4 = "MP4LIST";          // 本地视频
}
