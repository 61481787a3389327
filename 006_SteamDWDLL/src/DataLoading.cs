using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Server addresses, the close-bar switch and the info list live in memory only. Just the
/// first-loading flag is kept in PlayerPrefs.
/// </summary>
public class DataLoading
{
    const string IS_LOADING_FIRST = "IS_LOADING_FIRST";

    string resourcesAddress;                                        // 资源下载服务器地址
    string resourcesUrlAddress;                                     // 资源下载服务器
    string loadingAddress;                                          // 资源加载地址
    int isCloseLoadingBar;                                          // 是否关闭外部更新进度条
    List<DataLoadingInfo> infoList = new List<DataLoadingInfo>();   // 资源信息

    /// <summary>
    /// Init this instance.
    /// </summary>
    public void Init()
    { }

    /// <summary>
    /// Clear this instance.
    /// </summary>
    public void Clear()
    { 
        resourcesAddress = string.Empty;
        infoList.Clear();
    }

    /// <summary>
    /// Saves the resources address.
    /// </summary>
    /// <param name="_address">Address.</param>
    public void SaveResourcesAddress(string _address)
    { 
        resourcesAddress = _address;
    }
    /// <summary>
    /// Gets the resources address.
    /// </summary>
    /// <returns>The resources address.</returns>
    public string GetResourcesAddress()
    {
        return resourcesAddress;
    }

    /// <summary>
    /// Saves the resources URL address.
    /// </summary>
    /// <param name="_address">Address.</param>
    public void SaveResourcesUrlAddress(string _address)
    { 
        resourcesUrlAddress = _address;
    }
    /// <summary>
    /// Gets the resources URL address.
    /// </summary>
    /// <returns>The resources URL address.</returns>
    public string GetResourcesUrlAddress()
    {
        return resourcesUrlAddress;
    }

    /// <summary>
    /// Saves the loading address.
    /// </summary>
    /// <param name="_address">Address.</param>
    public void SaveLoadingAddress(string _address)
    {
        loadingAddress = _address;
    }
    /// <summary>
    /// Gets the loading address.
    /// </summary>
    /// <returns>The loading address.</returns>
    public string GetLoadingAddress()
    {
        return loadingAddress;
    }

    /// <summary>
    /// Saves the is close loading bar.
    /// </summary>
    /// <param name="_isClose">Is close.</param>
    public void SaveIsCloseLoadingBar(int _isClose)
    {
        isCloseLoadingBar = _isClose;
    }
    /// <summary>
    /// Ares the is close loading bar.
    /// </summary>
    /// <returns>The is close loading bar.</returns>
    public int IsCloseLoadingBar()
    {
        return isCloseLoadingBar;
    }

    /// <summary>
    /// Saves the loading info.
    /// </summary>
    /// <param name="_type">Type.</param>
    /// <param name="_address">Address.</param>
    /// <param name="_version">Version.</param>
    public void SaveLoadingInfo(int _type, string _address, int _version)
    {
        DataLoadingInfo _info = new DataLoadingInfo();
        _info.type = _type;
        _info.address = _address;
        _info.version = _version;
        infoList.Add(_info);
    }

    /// <summary>
    /// Returns the stored list itself.
    /// </summary>
    public List<DataLoadingInfo> GetLoadingInfoList()
    { 
        return infoList;
    }

    /// <summary>
    /// Ares the is loading first.
    /// </summary>
    /// <returns><c>true</c>, if is loading first was ared, <c>false</c> otherwise.</returns>
    public bool IsLoadingFirst()
    {
        if (PlayerPrefs.HasKey(IS_LOADING_FIRST))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Saves the is loading first.
    /// </summary>
    public void SaveIsLoadingFirst()
    {
        PlayerPrefs.SetString(IS_LOADING_FIRST, "1");
    }
}

public class DataLoadingInfo
{
    public int type;
    public string address;
    public int version;
}
