/*
 * Shows the live-stream entry on the index screen, with a tip image that slides in from past its
 * mask's right edge, stays five seconds and slides back out. Both buttons open the live tip panel.
 * Two flags track the slide state, and TipMoveComplete flips them when each slide ends. Run must
 * be called repeatedly for the timed hide to happen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YKQUiIndexLive : MonoBehaviour
{
    public Text nameText;
    public Text tipText;
    public Button liveBtn;
    public Image tipMask;
    public Image tipImg;
    public Button tipBtn;

    /// <summary>
    /// isMoving is true while a slide tween runs. isShowTip is true once the tip has fully slid in,
    /// and also during the slide back out.
    /// </summary>
    private bool isMoving;
    private bool isShowTip;
    private float startTipTime;

    const float MOVE_TIME = 1f;
    const float TIP_TIME = 5f;

    public void Init()
    {
        nameText.text = MyGirl.language.General(14);
        tipText.text = MyGirl.language.ykq.Index(2);
 
        liveBtn.onClick.AddListener(LiveBtnClick);

        tipBtn.onClick.AddListener(TipBtnClick);

        Vector3 Pos = tipImg.transform.localPosition;
        // Parks the tip just outside the mask's right edge: with a 200-wide mask and a 100-wide
        // image, x moves right by 150.
        Pos.x += tipMask.rectTransform.rect.width / 2 + tipImg.rectTransform.rect.width / 2;
        tipImg.transform.localPosition = Pos;

        isMoving = false;
        isShowTip = false;
        startTipTime = 0f;

        Hide();
    }

    void LiveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.live.OpenTip();
    }
    void TipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.live.OpenTip();
    }

    void TipMoveComplete()
    {
        isMoving = false;
        if (!isShowTip)
        {
            isShowTip = true;
            startTipTime = Time.time;
        }
        else
        {
            isShowTip = false;
        }
    }

    public void Run(float _time)
    {
        if (isShowTip && !isMoving)
        {
            // startTipTime comes from Time.time, so _time must be on the same clock.
            if (_time - startTipTime >= TIP_TIME)
            {
                HideTip();
            }
        }
    }

    public void UpdateUi()
    {

    }
    public void Show()
    {
        if (!MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo())
        {
            gameObject.SetActive(true);
        }

    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShowTip()
    {
        Vector3 PosA = tipImg.transform.localPosition;
        PosA.x += tipMask.rectTransform.rect.width / 2 + tipImg.rectTransform.rect.width / 2;
        tipImg.transform.localPosition = PosA;

        isShowTip = false;
        isMoving = true;
        // When the slide finishes, TipMoveComplete sets isShowTip and starts the five-second
        // timer.
        tipImg.transform.DOLocalMoveX(0, MOVE_TIME).OnComplete(TipMoveComplete).Play();
    }

    public void HideTip(bool _isImmediate = false)
    {
        isShowTip = true;
        isMoving = true;
        float x = tipMask.rectTransform.rect.width / 2 + tipImg.rectTransform.rect.width / 2;
        if (!_isImmediate)
        {
            tipImg.transform.DOLocalMoveX(x, MOVE_TIME).OnComplete(TipMoveComplete).Play();
        }
        else
        {
            // The immediate hide jumps to the parked x and calls TipMoveComplete directly, so the
            // flags settle at once with no tween.
            Vector3 PosA = tipImg.transform.localPosition;
            PosA.x = x;
            tipImg.transform.localPosition = PosA;
            TipMoveComplete();
        }
    }
}
