/*
 * Tracks, as plain in-memory values, whether the client is connected and the last session close
 * type, next to the login server endpoint fields.
 */
using UnityEngine;

public class DataNet
{
    public string loginIP = "203.0.113.9";
    public int loginPort = 22000;

    bool isConnect = false;

    sbyte sessionCloseType = 0;

    /// <summary>
    /// Init and Clear each reset a different field: Init zeroes the close type but keeps the
    /// connection flag, and Clear drops the flag but keeps the close type.
    /// </summary>
    public void Init()
    {
        sessionCloseType = 0;
    }
    public void Clear()
    {
        isConnect = false;
        
    }

    /// <summary>
    /// 设置是否连接上服务器
    /// </summary>
    /// <param name="_isConnect"></param>
    public void SetIsConnect(bool _isConnect)
    {
        isConnect = _isConnect;
    }
    /// <summary>
    /// 是否连接上服务器
    /// </summary>
    /// <returns></returns>
    public bool IsConnect()
    {
        return isConnect;
    }

    /// <summary>
    /// 保存Session关闭类型
    /// </summary>
    /// <param name="_type"></param>
    public void SaveSessionCloseType(sbyte _type)
    {
        sessionCloseType = _type;
    }

    /// <summary>
    /// 获取Session关闭类型
    /// </summary>
    /// <returns></returns>
    public sbyte GetSessionCloseType()
    {
        return sessionCloseType;
    }
}
