using UnityEngine;

/// <summary>
/// Connection details and session for the story server plus the active story ID; everything here is
/// memory only and Clear empties it.
/// </summary>
public class DataStroy
{
    /// <summary>
    /// 游戏服的IP
    /// </summary>
    private string stroyIP;
    /// <summary>
    /// 游戏服的Port
    /// </summary>
    private int stroyPort;
    /// <summary>
    /// 游戏服的Sign
    /// </summary>
    private string sign;

    /// <summary>
    /// 游戏服的session
    /// </summary>
    private string stroySessionID = string.Empty;

    /// <summary>
    /// 0 means no story chosen; 1 and 2 select the two text sets through IsYKQ and IsYJ.
    /// </summary>
    private int stroyID = 0;


    public void Init()
    {
        
    }
    public void Clear()
    {
        stroyIP = string.Empty;
        stroyPort = 0;
        sign = string.Empty;
        stroySessionID = string.Empty;
        stroyID = 0;
    }

    /// <summary>
    /// 设置游戏服的IP
    /// </summary>
    /// <param name="_ip"></param>
    public void SaveIP(string _ip)
    {
        stroyIP = _ip;
    }
    /// <summary>
    /// 获取游戏服的IP
    /// </summary>
    /// <returns></returns>
    public string GetIP()
    {
        return stroyIP;
    }

    /// <summary>
    /// 设置游戏服的端口
    /// </summary>
    /// <param name="_port"></param>
    public void SavePort(int _port)
    {
        stroyPort = _port;
    }
    /// <summary>
    /// 获取游戏服的端口
    /// </summary>
    /// <returns></returns>
    public int GetPort()
    {
        return stroyPort;
    }

    /// <summary>
    /// 设置游戏服的Sign
    /// </summary>
    /// <param name="_sign"></param>
    public void SaveSign(string _sign)
    {
        sign = _sign;
    }
    /// <summary>
    /// 获取游戏服的Sign
    /// </summary>
    /// <returns></returns>
    public string GetSign()
    {
        return sign;
    }

    /// <summary>
    /// 设置游戏服的sessionID
    /// </summary>
    /// <param name="_session"></param>
    public void SaveStroySessionID(string _session)
    {
        stroySessionID = _session;
    }
    /// <summary>
    /// 获取游戏服的sessionID
    /// </summary>
    /// <returns></returns>
    public string GetStroySessionID()
    {
        return stroySessionID;
    }


    public void SaveStroyID(int _stroyID)
    {
        stroyID = _stroyID;
    }

    public int GetStroyID()
    {
        return stroyID;
    }

    public bool IsYKQ()
    {
        // Only the equality decides; with 0 or any ID other than 1 and 2 both checks fail, and
        // every LanguageMgr lookup then returns an empty string.
        if (stroyID > 0 && stroyID == 1)
        {
            return true;
        }

        return false;
    }

    public bool IsYJ()
    {
        if (stroyID > 0 && stroyID == 2)
        {
            return true;
        }

        return false;
    }
}
