/*
 * Bootstraps the game from one persistent object: Awake creates the managers and publishes each in
 * a static field that other code reads as MyGirl.x, Start opens the login scene, and Update drives
 * most managers once per frame with one shared time value. The helpers that are plain objects are
 * built first, then the rest are added as components to this same GameObject. Each one is
 * initialised right after it is created, in the order written.
 */
using UnityEngine;

public  class MyGirl : MonoBehaviour
{
    //外部参数
    public static ZL_StringCode stringCode;
    public static ZL_UtilString utilString;
    public static ZL_UtilNet utilNet;
    public static ZL_UtilTime utilTime;
    public static SDKMgr sdkMgr;
    public static DataMgr dataMgr;
    public static CommandMgr commandMgr;
    public static ConfigMgr configMgr;
    public static LoadingMgr loadingMgr;
    public static NetMgr netMgr;
    public static ResourcesMgr resourcesMgr;
    public static MouseMgr mouse;
    public static KeyboardMgr Keyboard;
    public static SoundMgr sound;
    public static SceneMgr sceneMgr;
    public static LanguageMgr language;
    public static LogTools logTools;

    void Awake() 
    {
        // Keeps this object, and so every manager component on it, alive across scene loads.
        GameObject.DontDestroyOnLoad(this.gameObject);

        stringCode = new ZL_StringCode();
        stringCode.Init();

        utilString = new ZL_UtilString();
        utilString.Init();
        
        utilNet = new ZL_UtilNet();
        utilNet.Init();

        utilTime = new ZL_UtilTime();
        utilTime.Init();

        language = new LanguageMgr();
        language.Init();

        dataMgr = this.gameObject.AddComponent<DataMgr>();
        dataMgr.Init(); 

        commandMgr = this.gameObject.AddComponent<CommandMgr>();
        commandMgr.Init();

        configMgr = this.gameObject.AddComponent<ConfigMgr>();
        configMgr.Init();

        loadingMgr = this.gameObject.AddComponent<LoadingMgr>();
        loadingMgr.Init();

        netMgr = this.gameObject.AddComponent<NetMgr>();
        netMgr.Init();

        resourcesMgr = this.gameObject.AddComponent<ResourcesMgr>();
        resourcesMgr.Init();

        sdkMgr = this.gameObject.AddComponent<SDKMgr>();
        sdkMgr.Init();

        mouse = this.gameObject.AddComponent<MouseMgr>();
        mouse.Init();

        Keyboard = this.gameObject.AddComponent<KeyboardMgr>();
        Keyboard.Init();

        sound = this.gameObject.AddComponent<SoundMgr>();
        sound.Init();

        sceneMgr = this.gameObject.AddComponent<SceneMgr>();
        sceneMgr.Init();

        logTools = this.gameObject.AddComponent<LogTools>();
        logTools.Init();
    }

    //场景完全加载后执行
    void Start() 
    {
        // Start runs after Awake, so the managers already exist when the scene manager sets up and
        // opens the login scene.
        sceneMgr.InitScene();     
        sceneMgr.OpenScene(SceneDef.SceneType.LOGIN, 0);
    }

    void Update()
    {
        // One Time.time reading per frame is shared so every manager sees the same time; SDKMgr,
        // SoundMgr and LogTools get no Run call here.
        float cTime = Time.time;

        //每帧时间
        if (dataMgr != null)
            dataMgr.Run(cTime);

        if (commandMgr != null)
            commandMgr.Run(cTime);

        if (configMgr != null)
            configMgr.Run(cTime);

        if (loadingMgr != null)
            loadingMgr.Run(cTime);

        if (netMgr != null)
            netMgr.Run(cTime);

        if (resourcesMgr != null)
            resourcesMgr.Run(cTime);

        if (mouse != null)
            mouse.Run(cTime);

        if (Keyboard != null)
            Keyboard.Run(cTime);

        if (sceneMgr != null)
            sceneMgr.Run(cTime);
    }
}
