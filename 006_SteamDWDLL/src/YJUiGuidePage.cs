/*
 * Shows one guide step as an overlay. SetData reads a guide config and, in order, sets whether a
 * background tap advances the guide, then builds the tip box, the character image, the target
 * highlights and the voice clip. Target results and effects are tracked in objList, and Clear
 * destroys them, hides the tip, click hint and character, and stops the sound. Open and Close both
 * start with Clear. Init must run first because it adds the AudioSource that Clear and CreateSound
 * use.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using DG.Tweening;

public class YJUiGuidePage : MonoBehaviour {

    public Button bgBtn;
    public Image tipBgImg;
    public Text tipText;
    public Text clickTip;
    public Image roleImg;
    public List<Sprite> roleSpriteList;
    public List<GameObject> effectList;

    private List<GameObject> objList = new List<GameObject>();
    private AudioSource sound;
    /// <summary>
    /// Set from the config in SetData; while false, taps on the background button are ignored.
    /// </summary>
    private bool isBgClick = false;

    /**
     * 初始化
     */
    public void Init() {
        sound = this.gameObject.AddComponent<AudioSource>();
        sound.loop = false;

        bgBtn.onClick.AddListener(BgBtnClick);
        Close();
    }

    /**
     * 背景按钮点击
     */
    private void BgBtnClick() {
        if (isBgClick) {
            MyGirl.sceneMgr.yj.ui.guide.NextGuide();
        }
    }

    /**
     * 清理
     */
    public void Clear() {
        //提示
        tipBgImg.gameObject.SetActive(false);
        tipText.text = string.Empty;
        //点击提示
        clickTip.gameObject.SetActive(false);
        //角色
        roleImg.gameObject.SetActive(false);
        //声音
        sound.clip = null;
        sound.Stop();
        //目标
        for (int i = 0; i < objList.Count; i++) {
            // DestroyImmediate removes the objects at once, so a step opened right after Clear
            // does not show the previous step's highlights.
            GameObject.DestroyImmediate(objList[i]);
        }
        objList.Clear();

        isBgClick = false;
    }

    /**
     * 显示
     */
    public void Open() {
        Clear();
        this.gameObject.SetActive(true);
    }

    /**
     * 关闭
     */
    public void Close() {
        Clear();
        this.gameObject.SetActive(false);
    }

    /**
     * 设置数据
     */
    public void SetData(ConfigDefYJ.YJGuide _config) {
        if (_config != null) {
            // isBgClick is set before CreateTip because the tip reads it to decide whether to show
            // the click hint.
            if (_config.isbgclick == 1) {
                isBgClick = true;
            } else {
                isBgClick = false;
            }

            CreateTip(_config.tip);
            CreateRole(_config.role);
            CreateTarget(_config.target, _config.scene);
            CreateSound(_config.sound);
        }
    }

    //创建提示
    private void CreateTip(string _tip) {
        if (!string.IsNullOrEmpty(_tip) && tipBgImg != null) {
            List<string> tipList = MyGirl.utilString.CutString(MyGirl.utilString.DelEmptyEnter(_tip), ',');
            // The tip string is width,height,x,y,text. For "600,200,0,-300,Hi" the box is 600 by
            // 200 at (0,-300), and the text area is 560 by 160, inset 20 on each side. With fewer
            // than five fields the tip stays hidden.
            if (tipList != null && tipList.Count >= 5) {
                int width = int.Parse(tipList[0]);
                int height = int.Parse(tipList[1]);
                int x = int.Parse(tipList[2]);
                int y = int.Parse(tipList[3]);
                string str = tipList[4];

                tipBgImg.rectTransform.sizeDelta = new Vector2(width, height);
                tipBgImg.rectTransform.localPosition = new Vector3(x, y, 0);
                tipText.rectTransform.sizeDelta = new Vector2(width - 40, height - 40);
                tipText.text = str;

                if (isBgClick) {
                    clickTip.gameObject.SetActive(true);
                }

                tipBgImg.gameObject.SetActive(true);
            }
        }
    }

    //创建角色
    private void CreateRole(string _role) {
        if (!string.IsNullOrEmpty(_role) && roleImg != null) {
            List<string> roleList = MyGirl.utilString.CutString(MyGirl.utilString.DelEmptyEnter(_role), ',');
            // The role string is name,scale,x,y. The sprite is chosen by matching its asset name,
            // and a name with no match leaves the character hidden.
            if (roleList != null && roleList.Count >= 4) {
                string name = roleList[0];
                float scaleX = float.Parse(roleList[1], CultureInfo.InvariantCulture);
                float scaleY = float.Parse(roleList[1], CultureInfo.InvariantCulture);
                int x = int.Parse(roleList[2]);
                int y = int.Parse(roleList[3]);

                for (int i = 0; i < roleSpriteList.Count; i++) {
                    if (roleSpriteList[i].name == name) {
                        roleImg.sprite = roleSpriteList[i];
                        roleImg.SetNativeSize();
                        roleImg.transform.localScale = new Vector3(scaleX, scaleY, 1);
                        roleImg.transform.localPosition = new Vector3(x, y, 0);
                        roleImg.gameObject.SetActive(true);
                        break;
                    }
                }
            }
        }
    }

    //创建目标
    private void CreateTarget(string _target, int _scene) {
        if (!string.IsNullOrEmpty(_target) && MyGirl.sceneMgr.yj.ui.guide.fun != null) {
            // Targets are separated by semicolons and each is written as key(params). For
            // "OkBtn(a,b)" the '(' is at index 5, giving key "OkBtn" and params of length
            // 10-1-5-1=3, that is "a,b", because the last character is dropped as the closing
            // bracket.
            List<string> targetList = MyGirl.utilString.CutString(MyGirl.utilString.DelEmptyEnter(_target), ';');
            if (targetList != null && targetList.Count > 0) {
                for (int i = 0; i < targetList.Count; i++) {
                    int index = targetList[i].IndexOf('(');
                    string funKey = targetList[i].Substring(0, index);
                    string funPar = targetList[i].Substring(index + 1, targetList[i].Length - 1 - index - 1);
                    // The step's scene value goes to RunFun with the key and parameters, and the
                    // returned objects join objList so Clear removes them.
                    objList.AddRange(MyGirl.sceneMgr.yj.ui.guide.fun.RunFun(_scene, funKey, funPar));
                }
            }
        }
    }

    //创建声音
    private void CreateSound(string _sound) {
        if (!string.IsNullOrEmpty(_sound)) {
            // The sound name is used both to find the asset bundle and as the asset name inside
            // it. A missing bundle changes nothing, so any clip already playing keeps playing.
            AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(_sound);
            if (ab != null) {
                sound.Stop();
                sound.clip = ab.LoadAsset<AudioClip>(_sound);
                if (sound.clip != null) {
                    sound.Play();
                }
            }
        }
    }

    /**
     * 创建特效
     */
    public void CreateEffect(string _effectName, Vector3 _pos, Transform _parent, float _rotationY = 0) {
        GameObject effect = null;

        // Effects are looked up by prefab name, and an unknown name creates nothing. Each clone is
        // added to objList, so the next Clear destroys it whatever its parent.
        if (effectList != null) {
            for (int i = 0; i < effectList.Count; i++) {
                if (effectList[i].name == _effectName) {
                    effect = effectList[i];
                    break;
                }
            }
        }

        if (effect != null) {
            GameObject obj = GameObject.Instantiate(effect, _parent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = _pos;
            obj.transform.localEulerAngles = new Vector3(0, _rotationY, 0);

            objList.Add(obj);
        }
    }
}
