using UnityEngine;
using System.Collections.Generic;
using LoginDWDLL;

public class DataGameList
{
    bool isShowTestObj;
    List<GameInfo> gameInfoList = new List<GameInfo>();

    /// <summary>
    /// Init this instance.
    /// </summary>
    public void Init()
    {
        // 测试开关
        isShowTestObj = false;
    }

    /// <summary>
    /// Clear this instance.
    /// </summary>
    public void Clear()
    {
        gameInfoList.Clear();
    }

    /// <summary>
    /// Copies content, gameid and type into new objects, so later edits to the input elements do
    /// not reach the stored list. Null input keeps the old list.
    /// </summary>
    public void SaveGameInfoList(GameInfo[] _gameInfoArray)
    {
        if (_gameInfoArray != null)
        {
            gameInfoList.Clear();

            for (int i = 0, imax = _gameInfoArray.Length; i < imax; i++)
            {
                GameInfo _data = new GameInfo();
                _data.content = _gameInfoArray[i].content;
                _data.gameid = _gameInfoArray[i].gameid;
                _data.type = _gameInfoArray[i].type;
                gameInfoList.Add(_data);
            }
        }
    }

    /// <summary>
    /// Returns the stored list itself, not a copy.
    /// </summary>
    public List<GameInfo> GetGameInfoList()
    {
        return gameInfoList;
    }

    /// <summary>
    /// Determines whether this instance is show test object.
    /// </summary>
    /// <returns><c>true</c> if this instance is show test object; otherwise, <c>false</c>.</returns>
    public bool IsShowTestObj()
    {
        return isShowTestObj;
    }
}
