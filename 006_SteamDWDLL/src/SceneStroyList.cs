using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Lists the games of the saved game list, one button each; choosing one opens its start and loading
/// scene, as a login with a single game does.
/// </summary>
public class SceneStroyList : MonoBehaviour
{
    public Transform listRoot;      //列表根节点
    public Button stroyBtnObj;      //故事按钮预设

    private List<Button> stroyBtnList = new List<Button>();

    public SceneStroyList()
    {

    }

    public void Init()
    {
        List<LoginDWDLL.GameInfo> gameList = MyGirl.dataMgr.gameList.GetGameInfoList();
        if (gameList == null)
        {
            return;
        }
        foreach (LoginDWDLL.GameInfo info in gameList)
        {
            Button btn = GameObject.Instantiate(stroyBtnObj, listRoot);
            btn.gameObject.SetActive(true);
            Text text = btn.GetComponentInChildren<Text>();
            if (text != null)
            {
                text.text = info.content;
            }
            int gameID = info.gameid;
            btn.onClick.AddListener(() => SelectStroy(gameID));
            stroyBtnList.Add(btn);
        }
    }

    void SelectStroy(int _gameID)
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.START_AND_LOADING, _gameID);
    }

    public void Destroy()
    {
        stroyBtnList.Clear();
    }

    public void Run(float _time)
    {

    }
}
