/*
 * Runs the start screen shown before a story. Init sets a looping background video (or a still
 * image) and arms the start button. Pressing start sends SelectStroy. SelectComplete then drops
 * the current connection and connects to the story server, ConnectSuccess opens a YKQ or YJ
 * session, and SessionOpen logs in with the stored sign. StartLoading drives the loading manager,
 * showing either a tip text or a progress bar, and LoadingComplete reports the finish to the
 * matching story command.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the background video clip assigned on the prefab.
/// </summary>
public class SceneStartAndLoadingResources : MonoBehaviour
{
    public UnityEngine.Video.VideoClip bgVideo;

    public void Init()
    {

    }
}

public class SceneStartAndLoading : MonoBehaviour
{
    public SceneStartAndLoadingResources resources;
    public Image bgImg;
    public Button startBtn;
    public Button startAgainBtn;
    public Text loadingTipText;
    public Image loadingBar;
    public Image barImg;
    MyVideoPlayer videoBg;
    int selectStroyID;
    /// <summary>
    /// Gate for the start button: cleared when SelectStroy is sent and set again by SelectComplete
    /// or SelectFail, so repeated taps send one request.
    /// </summary>
    bool isCanSelect;

    public void Init(int _selectStroyID)
    {
        resources.Init();
        bgImg.gameObject.SetActive(false);
        selectStroyID = _selectStroyID;
        loadingBar.gameObject.SetActive(false);
        loadingTipText.text = string.Empty;
        loadingTipText.gameObject.SetActive(false);
        startBtn.onClick.AddListener(StartBtnClick);
        startAgainBtn.onClick.AddListener(StartAgainBtnClick);
        startAgainBtn.gameObject.SetActive(false);
        if (MyGirl.resourcesMgr.lab.myVideoPlayerObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null 
            && resources.bgVideo != null)
        {
            // Parented to this scene, not the canvas root, and moved to sibling index 0 below so
            // it draws behind the other UI children.
            GameObject obj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.myVideoPlayerObj, this.transform);
            if (MyGirl.sceneMgr.Is43Scene())
            {
                // On 4:3 screens the prefab's x and y scale are kept; elsewhere the scale is set
                // to the canvas rect size and then its height is forced to 16:9.
                obj.transform.localScale = new Vector3(obj.transform.localScale.x, obj.transform.localScale.y, 1.0f);
            }
            else
            {
                RectTransform camvasScaler = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
                obj.transform.localScale = new Vector3(camvasScaler.rect.width, camvasScaler.rect.height, 1.0f);
                MyGirl.sceneMgr.Check169Scale(obj);
            }
            obj.transform.localPosition = Vector3.zero;
            obj.transform.SetSiblingIndex(0);
            videoBg = obj.GetComponent<MyVideoPlayer>();
            videoBg.Init(UnityEngine.Video.VideoSource.VideoClip);
            videoBg.SetVideoClip(resources.bgVideo, true, -1, -1);
            videoBg.Play();
        }
        else
        {
            bgImg.gameObject.SetActive(true);
        }
        isCanSelect = true;
    }

    /// <summary>
    /// Called by SceneMgr.CloseScene before this object is destroyed.
    /// </summary>
    public void Destroy()
    {

    }

    public void Run(float _time)
    {

    }

    void StartBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (isCanSelect)
        {
            isCanSelect = false;
            MyGirl.commandMgr.login.SelectStroy(selectStroyID);
        }
    }

    void StartAgainBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        startAgainBtn.gameObject.SetActive(false);
        StartLoading();
    }

    public void SelectComplete()
    {
        isCanSelect = true;
        // The current connection is closed and marked down before Connect, which installs
        // ConnectSuccess as the net manager's callback and connects to the story server.
        MyGirl.netMgr.Close();
        MyGirl.dataMgr.net.SetIsConnect(false);
        Connect();
    }

    public void SelectFail()
    {
        isCanSelect = true;
    }

    void Connect()
    {
        MyGirl.netMgr.connectComplete = ConnectSuccess;
        MyGirl.netMgr.ConnectStroy();
    }

    void ConnectSuccess()
    {
        MyGirl.dataMgr.net.SetIsConnect(true);
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            MyGirl.commandMgr.ykq.SessionOpen();
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            MyGirl.commandMgr.yj.SessionOpen();
        }
    }

    public void SessionOpen()
    {
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            MyGirl.commandMgr.ykq.Login(MyGirl.dataMgr.stroy.GetSign());
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            MyGirl.commandMgr.yj.Login(MyGirl.dataMgr.stroy.GetSign());
        }
    }

    public void LoginComplete()
    {
        startBtn.gameObject.SetActive(false);
    }

    public void StartLoading()
    {
        // When IsLoadingFirst is false the long prologue text is used; otherwise the short one is
        // used.
        if (!MyGirl.dataMgr.loading.IsLoadingFirst())
        {
            loadingTipText.text = "序章：" + "相识的第一天就感觉像是磁铁的正负极，互相被吸引，一闭上眼，曾经的在一起的一幕幕画面都在我的脑海...";
        }
        else
        {
            loadingTipText.text = "进入恋爱世界吧";
        }
        // Only a value of exactly 1 shows the tip text instead of the bar; any other value shows
        // the bar reset to empty.
        if (MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1)
        {
            loadingTipText.gameObject.SetActive(true);
            loadingBar.gameObject.SetActive(false);
        }
        else
        {
            loadingTipText.gameObject.SetActive(false);
            loadingBar.gameObject.SetActive(true);
            barImg.fillAmount = 0;
        }
        // Callbacks are installed before StartLoading so progress and completion reports reach
        // this scene.
        MyGirl.loadingMgr.loadingComplete = LoadingComplete;
        MyGirl.loadingMgr.loadingFail = LoadingFail;
        MyGirl.loadingMgr.loadingProgress = LoadingProgress;
        MyGirl.loadingMgr.StartLoading();
    }

    void TipLoadingSizeOk()
    {
        if (!MyGirl.dataMgr.loading.IsLoadingFirst())
        {
            loadingBar.gameObject.SetActive(true);
            barImg.fillAmount = 0;
        }
        else
        {
            loadingBar.gameObject.SetActive(false);
        }
        // Both tip callbacks are cleared so the tip holds no reference to this scene's handlers
        // after a choice.
        MyGirl.sceneMgr.tip.okBtnClickFun = null;
        MyGirl.sceneMgr.tip.cancelBtnClickFun = null;
        MyGirl.loadingMgr.loadingComplete = LoadingComplete;
        MyGirl.loadingMgr.loadingFail = LoadingFail;
        MyGirl.loadingMgr.loadingProgress = LoadingProgress;
        MyGirl.loadingMgr.StartLoading();
    }

    void TipLoadingSizeCancel()
    {
        MyGirl.sceneMgr.tip.okBtnClickFun = null;
        MyGirl.sceneMgr.tip.cancelBtnClickFun = null;
        // After cancelling, the start-again button lets the user call StartLoading again.
        startAgainBtn.gameObject.SetActive(true);
        loadingBar.gameObject.SetActive(false);
    }

    void LoadingComplete()
    {
        MyGirl.dataMgr.loading.SaveIsLoadingFirst();
        // Callbacks are removed before the story command is sent, so no later report from the
        // loading manager reaches this scene.
        MyGirl.loadingMgr.loadingComplete = null;
        MyGirl.loadingMgr.loadingFail = null;
        MyGirl.loadingMgr.loadingProgress = null;
        barImg.fillAmount = 1.0f;
        MyGirl.configMgr.Analytical();
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            MyGirl.commandMgr.ykq.LoadingFinish();
        }
        else if (MyGirl.dataMgr.stroy.IsYJ())
        {
            MyGirl.commandMgr.yj.LoadingFinish();
        }
    }

    void LoadingFail()
    {

    }

    void LoadingProgress(float _current, float _total)
    {
        // A zero total is skipped to avoid dividing by zero; for example, 30 of 120 fills the bar
        // to 0.25.
        if (_total != 0)
        {
            barImg.fillAmount = _current / _total;
        }
    }

    public void StartStroy()
    {
        // Opening the story scene closes this one through SceneMgr.CloseScene.
        MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.STROY, 0);
    }
}
