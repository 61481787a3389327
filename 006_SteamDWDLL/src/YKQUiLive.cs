/*
 * Manages the live-stream tip panel and sets the index live entry from the live data. Only one tip
 * exists at a time. Opening it turns off the menu's love glow and the girl info's power glow, and
 * closing it asks both to return.
 */
using UnityEngine;

public class YKQUiLive : MonoBehaviour
{
    private YKQUiLiveTip tip;

    public void Init()
    {

    }
    public void Run(float _time)
    {

    }

    public void Clear()
    {
        CloseTip();
    }

    public void UpdateUi()
    {

    }

    public void OpenTip()
    {
        if (tip == null)
        {
            // The glows go off even if the prefab or canvas is missing and no tip gets made.
            MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
            MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

            if (MyGirl.sceneMgr.ykq.resources.liveTip != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                GameObject Obj = Instantiate(MyGirl.sceneMgr.ykq.resources.liveTip, MyGirl.resourcesMgr.lab.canvasRoot.transform) as GameObject;
                Obj.transform.localScale = Vector3.one;
                Obj.transform.localPosition = Vector3.zero;

                tip = Obj.GetComponent<YKQUiLiveTip>();
                tip.Init();
            }
        }
    }

    public void CloseTip()
    {
        if (tip != null)
        {
            DestroyImmediate(tip.gameObject);
            tip = null;
        }

        // These calls run even when no tip was open, so Clear also refreshes both glows.
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect();
    }

    /// <summary>
    /// While live, the entry shows and the tip slides in. In preview, the entry shows with the tip
    /// parked out of view. Otherwise the entry is hidden.
    /// </summary>
    public void CheckData()
    {
        if (MyGirl.sceneMgr.ykq.data.live.IsLiving())
        {
            MyGirl.sceneMgr.ykq.ui.index.live.Show();
            MyGirl.sceneMgr.ykq.ui.index.live.ShowTip();
        }
        else if (MyGirl.sceneMgr.ykq.data.live.IsPreview())
        {
            MyGirl.sceneMgr.ykq.ui.index.live.Show();
            MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
        }
        else
        {
            MyGirl.sceneMgr.ykq.ui.index.live.Hide();
        }
    }
}
