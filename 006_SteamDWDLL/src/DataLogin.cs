/*
 * Holds login-side state: a channel number fixed by Init, an in-memory login session ID, a flag
 * for going back to the login scene, and the chosen login method. The login method is kept in a
 * field and also written to PlayerPrefs under LOGIN_TYPE as the enum member's name. The
 * IsLoginType queries read PlayerPrefs, not the field, so they report a method saved in an earlier
 * run even after Init has reset the field. Clear wipes the session and stores NULL; the
 * back-to-login flag is left alone by Clear.
 */
using UnityEngine;

public class DataLogin
{
    /// <summary>
    /// 登录session
    /// </summary>
    private string loginSessionID = string.Empty;

    /// <summary>
    /// Private and assigned only in Init, so after Init the channel checks answer for 2 (Hong Kong,
    /// Macao and Taiwan); before Init it is 0, which matches neither channel group.
    /// </summary>
    private int platformType = 0;

    private enum LoginType
    {
        NULL = 0,
        QUICK = 1,
        WEI_XIN,
        PHONE
    }
    /// <summary>
    /// Mirrors the last method chosen in this run; the queries compare against the persisted string
    /// instead of this field.
    /// </summary>
    private LoginType loginType = LoginType.NULL;

    private const string LOGIN_TYPE = "LOGIN_TYPE";

    bool isBackToSceneLogin = false;

    /// <summary>
    /// Fixes the channel to the Hong Kong, Macao and Taiwan one the SDK manager serves and resets the
    /// in-memory login method without touching the stored one.
    /// </summary>
    public void Init()
    {
        platformType = DataLoginDef.PLATFORM_TYPE_JQ_GANG_AO_TAI;
        loginType = LoginType.NULL;
        isBackToSceneLogin = false;
    }
    /// <summary>
    /// Unlike Init, this writes NULL into PlayerPrefs, so every IsLoginType query returns false
    /// until a login method is chosen again.
    /// </summary>
    public void Clear()
    {
        loginSessionID = string.Empty;
        ClearLoginType();
    }

    /// <summary>
    /// 返回当前程序版本号
    /// </summary>
    /// <returns></returns>
    public long GetVersion()
    {
        return 100;
    }

    /// <summary>
    /// 返回包名
    /// </summary>
    /// <returns></returns>
    public string GetPackageName()
    {
        return "android.gg.yj.v1.0";
    }

    /// <summary>
    /// 返回对应渠道号
    /// </summary>
    /// <returns></returns>
    public int GetChannel()
    {
        return platformType;
    }

    /// <summary>
    /// 是否是晶球盒子大陆渠道
    /// </summary>
    /// <returns></returns>
    public bool IsJQDaLuChannel()
    {
        if (platformType == DataLoginDef.PLATFORM_TYPE_NORMAL ||
            platformType == DataLoginDef.PLATFORM_TYPE_JQ_DALU ||
            platformType == DataLoginDef.PLATFORM_TYPE_JQ_DALU2 ||
            platformType == DataLoginDef.PLATFORM_TYPE_JQ_MISHU_DALU3)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否是晶球盒子港澳台渠道
    /// </summary>
    /// <returns></returns>
    public bool IsJQGangAoTaiChannel()
    {
        if (platformType == DataLoginDef.PLATFORM_TYPE_JQ_GANG_AO_TAI ||
            platformType == DataLoginDef.PLATFORM_TYPE_JQ_GANG_AO_TAI2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获取设备ID
    /// </summary>
    /// <returns></returns>
    public string GetDeviceID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public void SaveLoginSessionID(string _session)
    {
        // Kept in memory only, so it is lost on restart and is reset by Clear or
        // ClearLoginSessionID.
        loginSessionID = _session;
    }
    public string GetLoginSessionID()
    {
        return loginSessionID;
    }

    public void ClearLoginSessionID()
    {
        loginSessionID = string.Empty;
    }

    public void ClearLoginType()
    {
        loginType = LoginType.NULL;
        // Storing the enum name means that renaming a LoginType member stops values saved by
        // earlier runs from matching the queries.
        PlayerPrefs.SetString(LOGIN_TYPE, loginType.ToString());
    }

    public void WeiXinLogin()
    {
        loginType = LoginType.WEI_XIN;
        PlayerPrefs.SetString(LOGIN_TYPE, loginType.ToString());
    }

    public void PhoneLogin()
    {
        loginType = LoginType.PHONE;
        PlayerPrefs.SetString(LOGIN_TYPE, loginType.ToString());
    }

    public void QuickLogin()
    {
        loginType = LoginType.QUICK;
        PlayerPrefs.SetString(LOGIN_TYPE, loginType.ToString());
    }


    public bool IsLoginTypeWeiXin()
    {
        // Example: after WeiXinLogin the stored string is "WEI_XIN", which matches here; a missing
        // key or any other name, including "NULL", gives false.
        if (PlayerPrefs.HasKey(LOGIN_TYPE))
        {
            if (PlayerPrefs.GetString(LOGIN_TYPE) == LoginType.WEI_XIN.ToString())
            {
                return true;
            }
        }

        return false;
    }

    public bool IsLoginTypePhone()
    {
        if (PlayerPrefs.HasKey(LOGIN_TYPE))
        {
            if (PlayerPrefs.GetString(LOGIN_TYPE) == LoginType.PHONE.ToString())
            {
                return true;
            }
        }

        return false;
    }

    public bool IsLoginTypeQuick()
    {
        if (PlayerPrefs.HasKey(LOGIN_TYPE))
        {
            if (PlayerPrefs.GetString(LOGIN_TYPE) == LoginType.QUICK.ToString())
            {
                return true;
            }
        }

        return false;
    }

    public void SetIsBackToSceneLogin(bool _isBack)
    {
        isBackToSceneLogin = _isBack;
    }
    public bool IsBackToSceneLogin()
    {
        return isBackToSceneLogin;
    }
}
