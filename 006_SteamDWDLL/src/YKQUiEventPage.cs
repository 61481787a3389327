/*
 * Runs the event page panel. Init sets up the three child panels, records the page's resting local
 * position and then hides the page; Show rebuilds the event list and Hide clears it. FadeIn and
 * FadeOut slide the page sideways by its own width with DOTween, and isCanFade stays false while a
 * slide runs. CheckSelectBtnState shows either the finish panel or the description and list pair.
 */
using UnityEngine;
using DG.Tweening;

public class YKQUiEventPage : MonoBehaviour
{
    public YKQUiEventPageDesc desc;
    public YKQUiEventPageList list;
    public YKQUiEventPageFinishDesc finishDesc;

    /// <summary>
    /// Resting local position taken in Init, before the first Hide. Both slides are measured from
    /// it, so Init must run before any fade.
    /// </summary>
    private Vector3 pagePos;
    private bool isCanFade;

    #region Main

    public void Init()
    {
        this.desc.Init();
        this.list.Init();
        this.finishDesc.Init();

        this.pagePos = this.transform.localPosition;

        this.isCanFade = true;
        this.Hide();
    }

    #endregion

    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        this.list.ShowList();
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.list.HideList();
        this.gameObject.SetActive(false);
    }

    public void FadeOut(float _time)
    {
        this.isCanFade = false;
        Vector3 newPos = new Vector3(this.pagePos.x,this.pagePos.y,this.pagePos.z);
        RectTransform rectTransform = this.GetComponent<RectTransform>();
        newPos.x += rectTransform.rect.width;
        // Slides right by the page's width and then hides the page. With rest x 0 and width 800,
        // it ends at x 800.
        this.transform.DOLocalMoveX(newPos.x, _time).OnComplete(this.FadeOutComplete).Play();
    }

    private void FadeOutComplete()
    {
        this.isCanFade = true;
        this.Hide();
    }

    public void FadeIn(float _time)
    {
        this.Show();

        this.isCanFade = false;
        Vector3 newPos = new Vector3(this.pagePos.x, this.pagePos.y, this.pagePos.z);
        RectTransform rectTransform = this.GetComponent<RectTransform>();
        newPos.x += rectTransform.rect.width;
        // Jumps one width to the right first, so the page slides back in from that side to its
        // resting x.
        this.transform.localPosition = newPos;
        this.transform.DOLocalMoveX(this.pagePos.x, _time).OnComplete(this.FadeInComplete).Play();
    }

    private void FadeInComplete()
    {
        this.isCanFade = true;
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    }

    public bool IsCanFade()
    {
        return this.isCanFade;
    }

    public void CheckSelectBtnState(int _state)
    {
        if(_state == YKQDataEvenDef.STATE_FINISH)
        {
            this.desc.Hide();
            this.list.Hide();
            this.finishDesc.Show();
        }
        else
        {
            this.desc.Show();
            this.list.Show();
            this.finishDesc.Hide();
        }
    }

    public void UpdateUi()
    {
        this.desc.UpdateUi();
        this.list.UpdateUi();
        this.finishDesc.UpdateUi();
    }
}
