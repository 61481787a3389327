/*
 * Coordinates the six chapter sub-panels as one screen. Init initializes every panel and then
 * hides the screen. Open closes all panels before showing only the index panel, and Close closes
 * them all and deactivates the object. Per-frame time goes only to the animation panel.
 */
using UnityEngine;

public class YJUiChapter : MonoBehaviour
{
    public YJUiChapterIndex index;
    public YJUiChapterNodeInfo nodeInfo;
    public YJUiChapterSelect selectPage;
    public YJUiChapterSelectCharacter selectCharacter;
    public YJUiChapterAnimation animation;
    public YJUiChapterFinish finish;

    public void Init()
    {
        index.Init();
        nodeInfo.Init();
        selectPage.Init();
        selectCharacter.Init();
        animation.Init();
        finish.Init();
        Close();
    }

    public void Run(float _time)
    {
        if(animation != null)
        {
            animation.Run(_time);
        }
    }

    public void Clear()
    {
        index.Close();
        nodeInfo.Close();
        selectPage.Close();
        selectCharacter.Close();
        animation.Close();
        finish.Close();
    }

    public void UpdateUi()
    {
        // Role info is refreshed before the index panel's own update.
        UpdateRoleInfo();
        index.UpdateUi();
    }

    public void UpdateRoleInfo ()
    {
        index.UpdateRoleInfo();
    }

    public void Open()
    {
        Clear();
        index.Open();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }
}
