/*
 * Owns the live scene objects under the UI canvas root and switches between them. OpenScene
 * destroys whatever scene is open and instantiates the prefab for the requested type, keeping the
 * new component in one of the fields. Init adds the tip and wait mask to this object, and they
 * survive scene changes because CloseScene only clears them. Run forwards the frame time to the
 * tip, the wait mask and the two story scenes. The remaining methods compare screen or object
 * proportions against 4:3 and 16:9.
 */
using UnityEngine;

public class SceneDef
{
    public enum SceneType
    {
        NULL = 0,
        LOGIN = 1,
        START_AND_LOADING = 2,
        STROY_LIST = 3,
        STROY = 4,
    }
}

public class SceneMgr : MonoBehaviour
{
    public SceneTip tip;
    public SceneWaitMask waitMask;
    public SceneLogin login;
    public SceneStroyList stroyList;
    public SceneStartAndLoading startAndLoading;
    public YKQ ykq;
    public YJ yj;

    public void Init()
    {
        // Init must run before Run or OpenScene use tip and waitMask; each call adds new
        // components.
        tip = gameObject.AddComponent<SceneTip>();
        tip.Init();
        waitMask = gameObject.AddComponent<SceneWaitMask>();
        waitMask.Init();
    }

    public void InitScene()
    {
        // On a 4:3 screen the canvas scaler matches width fully (0), so the whole width fits the
        // screen.
        if(Is43Scene())
        {
            if(MyGirl.resourcesMgr.lab.canvasScaler != null)
            {
                MyGirl.resourcesMgr.lab.canvasScaler.matchWidthOrHeight = 0.0f;
            }
        }
    }

    /// <summary>
    /// Only tip, waitMask, ykq and yj are ticked here; the login, story list and loading scenes get
    /// no per-frame call from this method.
    /// </summary>
    public void Run(float _time)
    {
        if (tip != null)
        {
            tip.Run(_time);
        }
        if(waitMask != null)
        {
            waitMask.Run(_time);
        }
        if (ykq != null)
        {
            ykq.Run(_time);
        }
        if (yj != null)
        {
            yj.Run(_time);
        }
    }

    public void OpenScene(SceneDef.SceneType _type, int _stroyID = 0)
    {
        if (_type == SceneDef.SceneType.LOGIN)
        {
            // Each branch checks its prefab and the canvas root before closing the old scene, so a
            // missing prefab leaves the current scene in place.
            if (MyGirl.resourcesMgr.lab.sceneLoginObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                CloseScene();
                GameObject obj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.sceneLoginObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                login = obj.GetComponent<SceneLogin>();
                login.Init();
                // The login scene is the only one asked to connect right after Init.
                login.Connect();
            }
        }
        else if (_type == SceneDef.SceneType.STROY_LIST)
        {
            if (MyGirl.resourcesMgr.lab.sceneStroyListObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                CloseScene();
                GameObject obj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.sceneStroyListObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                stroyList = obj.GetComponent<SceneStroyList>();
                stroyList.Init();
            }
        }
        else if (_type == SceneDef.SceneType.START_AND_LOADING)
        {
            if (MyGirl.resourcesMgr.lab.sceneStartAndLoadingObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                CloseScene();
                GameObject obj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.sceneStartAndLoadingObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                startAndLoading = obj.GetComponent<SceneStartAndLoading>();
                // The story ID argument is used only by this branch; other scene types ignore it.
                startAndLoading.Init(_stroyID);
            }
        }
        else if (_type == SceneDef.SceneType.STROY)
        {
            // YKQ is checked first, so if the story data reports both types, YKQ is opened. If
            // neither matches, or the prefab is missing, the scene does not change.
            if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.resourcesMgr.lab.sceneStroyYKQObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                CloseScene();
                GameObject obj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.sceneStroyYKQObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                ykq = obj.GetComponent<YKQ>();
                ykq.Init();
            }
            else if (MyGirl.dataMgr.stroy.IsYJ() && MyGirl.resourcesMgr.lab.sceneStroyYJObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                CloseScene();
                GameObject obj = GameObject.Instantiate(MyGirl.resourcesMgr.lab.sceneStroyYJObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                obj.transform.localScale = Vector3.one;
                obj.transform.localPosition = Vector3.zero;
                yj = obj.GetComponent<YJ>();
                yj.Init();
            }
        }
    }

    /// <summary>
    /// Each scene gets its own Destroy call before DestroyImmediate removes its GameObject at once.
    /// The field is then nulled so Run and later closes skip it.
    /// </summary>
    void CloseScene()
    {
        if (tip != null)
        {
            tip.Clear();
        }
        if(waitMask != null)
        {
            waitMask.Clear();
        }
        if (login != null)
        {
            login.Destroy();
            GameObject.DestroyImmediate(login.gameObject);
            login = null;
        }
        if (stroyList != null)
        {
            stroyList.Destroy();
            GameObject.DestroyImmediate(stroyList.gameObject);
            stroyList = null;
        }
        if (startAndLoading != null)
        {
            startAndLoading.Destroy();
            GameObject.DestroyImmediate(startAndLoading.gameObject);
            startAndLoading = null;
        }
        if (ykq != null)
        {
            ykq.Destroy();
            GameObject.DestroyImmediate(ykq.gameObject);
            ykq = null;
        }
        if (yj != null)
        {
            yj.Destroy();
            GameObject.DestroyImmediate(yj.gameObject);
            yj = null;
        }
    }

    public bool Is43Scene()
    {
        // Ratios are compared after scaling by 100 and truncating, so only the first two decimals
        // count. For example, 1024x768 gives 1.333, which becomes 133 and equals 4:3, while
        // 1920x1080 gives 177 and fails. Modulo 100 leaves ratios under 100 unchanged.
        float currentRatio = (float)Screen.width / (float)Screen.height;
        float ratio1 = 4.0f / 3.0f;
        if ((int)((currentRatio % 100.0f) * 100) == (int)((ratio1 % 100.0f) * 100))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void Check169Scale(GameObject _go)
    {
        float currentRatio = _go.transform.localScale.x / _go.transform.localScale.y;
        float ratio = 16.0f / 9.0f;
        // x/y is compared with 16:9 truncated to 177. On a mismatch, y becomes x*9/16 while x and
        // z stay, so scale (2048, 1536, 1) becomes (2048, 1152, 1).
        if ((int)((currentRatio % 100.0f) * 100) != (int)((ratio % 100.0f) * 100))
        {
            float height = (_go.transform.localScale.x / 16.0f) * 9.0f;
            _go.transform.localScale = new Vector3(_go.transform.localScale.x, height, _go.transform.localScale.z);
        }
    }

    public void Check169Scale(UnityEngine.UI.RawImage _img)
    {
        float currentRatio = _img.rectTransform.rect.width / _img.rectTransform.rect.height;
        float ratio = 16.0f / 9.0f;
        if ((int)((currentRatio % 100.0f) * 100) != (int)((ratio % 100.0f) * 100))
        {
            // Resizes through sizeDelta to the current rect width and width*9/16.
            float height = (_img.rectTransform.rect.width / 16.0f) * 9.0f;
            _img.rectTransform.sizeDelta = new Vector2(_img.rectTransform.rect.width, height);
        }
    }

    public void Check169Scale(Vector3 _scale, UnityEngine.UI.RawImage _img)
    {
        // Takes both the ratio and the new width from _scale rather than from the image's own
        // rect.
        float currentRatio = _scale.x / _scale.y;
        float ratio = 16.0f / 9.0f;
        if ((int)((currentRatio % 100.0f) * 100) != (int)((ratio % 100.0f) * 100))
        {
            float width = _scale.x;
            float height = (_scale.x / 16.0f) * 9.0f;
            _img.rectTransform.sizeDelta = new Vector2(width, height);
        }
    }

    public void Check169ScaleToIphoneX(Vector3 _scale, UnityEngine.UI.RawImage _img)
    {
        float currentRatio = _scale.x / _scale.y;
        float ratio = 16.0f / 9.0f;
        if ((int)((currentRatio % 100.0f) * 100) != (int)((ratio % 100.0f) * 100))
        {
            float width = _scale.x;
            // Unlike the other checks, the height is width/2.166, so width 2166 gives 1000; the
            // trigger test is still against 16:9.
            float height = (_scale.x / 2.166f);
            _img.rectTransform.sizeDelta = new Vector2(width, height);
        }
    }
}
