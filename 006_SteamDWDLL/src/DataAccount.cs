/*
 * Keeps the player's login details across sessions in PlayerPrefs, under the fixed key names
 * declared below. The JQ user id and token live only in fields of this instance. Account, phone
 * and WeiXin data each have a save method and matching getters. GetQuick creates and stores a
 * generated string under ACCOUNT_QUICK on first use.
 */
using UnityEngine;
using System;

public class DataAccount
{
    /// <summary>
    /// Getters look values up by this exact text, so changing any key string makes values saved
    /// under the old name unreachable.
    /// </summary>
    const string ACCOUNT_USER = "ACCOUNT_USER";
    const string ACCOUNT_PASSWORD = "ACCOUNT_PASSWORD";
    const string ACCOUNT_QUICK = "ACCOUNT_QUICK";
    
    const string PHONE_NUMBER = "PHONE_NUMBER";
    const string PHONE_PASSWORD = "PHONE_PASSWORD";

    const string WEIXIN_OPEN_ID = "openid";
    const string WEIXIN_ACCESS_TOKEN = "access_token";
    const string WEIXIN_ACCESS_TOKEN_EXPIRES_IN = "access_token_expires_in";
    const string WEIXIN_REFRESH_TOKEN = "refresh_token";
    const string WEIXIN_REFRESH_TOKEN_EXPIRES_IN = "refresh_token_expires_in";
    const string WEIXIN_NICK_NAME = "nickName";
    const string WEIXIN_UNIONID = "unionid";
    
    /// <summary>
    /// Held in memory only, unlike every other value in this class, so these start empty for each
    /// new instance and are not touched by Clear.
    /// </summary>
    string JQ_UserID = string.Empty;
    string JQ_Token = string.Empty;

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
        ClearLoginAccount();
    }

    /// <summary>
    /// Clears the login account.
    /// </summary>
    public void ClearLoginAccount()
    {
        // ACCOUNT_USER and ACCOUNT_PASSWORD are not among the deleted keys, so GetUser and
        // GetPassword still return the saved account after a clear.
        PlayerPrefs.DeleteKey(ACCOUNT_QUICK);
        PlayerPrefs.DeleteKey(PHONE_NUMBER);
        PlayerPrefs.DeleteKey(PHONE_PASSWORD);
        PlayerPrefs.DeleteKey(WEIXIN_OPEN_ID);
        PlayerPrefs.DeleteKey(WEIXIN_ACCESS_TOKEN);
        PlayerPrefs.DeleteKey(WEIXIN_ACCESS_TOKEN_EXPIRES_IN);
        PlayerPrefs.DeleteKey(WEIXIN_REFRESH_TOKEN);
        PlayerPrefs.DeleteKey(WEIXIN_REFRESH_TOKEN_EXPIRES_IN);
        PlayerPrefs.DeleteKey(WEIXIN_NICK_NAME);
        PlayerPrefs.DeleteKey(WEIXIN_UNIONID);
    }

    /// <summary>
    /// Saves the account.
    /// </summary>
    /// <param name="_user">User.</param>
    /// <param name="_password">Password.</param>
    public void SaveAccount(string _user, string _password)
    {
        PlayerPrefs.SetString(ACCOUNT_USER, _user);
        PlayerPrefs.SetString(ACCOUNT_PASSWORD, _password);
    }

    /// <summary>
    /// Gets the user.
    /// </summary>
    /// <returns>The user.</returns>
    public string GetUser()
    {
        // HasKey separates a value that was never saved or was deleted, which gives null, from any
        // saved value.
        if (PlayerPrefs.HasKey(ACCOUNT_USER))
            return PlayerPrefs.GetString(ACCOUNT_USER);
        return null;
    }

    /// <summary>
    /// Gets the password.
    /// </summary>
    /// <returns>The password.</returns>
    public string GetPassword()
    {
        if (PlayerPrefs.HasKey(ACCOUNT_PASSWORD))
            return PlayerPrefs.GetString(ACCOUNT_PASSWORD);
        return null;
    }

    /// <summary>
    /// Gets the quick.
    /// </summary>
    /// <returns>The quick.</returns>
    public string GetQuick()
    {
        // The first call generates and stores the string, and later calls return the stored one.
        // After ClearLoginAccount deletes the key, the next call generates a new one.
        if (PlayerPrefs.HasKey(ACCOUNT_QUICK))
            return PlayerPrefs.GetString(ACCOUNT_QUICK);

        // Built from the current time as 24-hour HHmmss plus a random integer from 10000000 to
        // 99999998 (the int upper bound of Range is exclusive), so the suffix always has 6 plus 8
        // digits. At 14:05:09 with 12345678 the result is MyGirl14050912345678.
        string str = "MyGirl" + DateTime.Now.ToString("HHmmss") + UnityEngine.Random.Range(10000000, 99999999).ToString();

        PlayerPrefs.SetString(ACCOUNT_QUICK, str);
        return PlayerPrefs.GetString(ACCOUNT_QUICK);
    }

    public void SaveWeiXin(WeiXinToken _token, int _refreshTokenDay)
    {
        if (_token != null)
        {
            PlayerPrefs.SetString(WEIXIN_OPEN_ID, _token.openid);
            PlayerPrefs.SetString(WEIXIN_ACCESS_TOKEN, _token.access_token);
            // Stores an absolute expiry rather than the lifetime: current system seconds plus the
            // token lifetime. At 1000 seconds with a lifetime of 7200, the saved value is 8200.
            PlayerPrefs.SetInt(WEIXIN_ACCESS_TOKEN_EXPIRES_IN, (int)MyGirl.utilTime.GetSystemSecond() + _token.access_token_expires_in);
            PlayerPrefs.SetString(WEIXIN_REFRESH_TOKEN, _token.refresh_token);
            // The refresh expiry does not use the token's own refresh lifetime. It adds
            // _refreshTokenDay times GetOneDaySecond to now, so with 0 days it equals the current
            // time.
            PlayerPrefs.SetInt(WEIXIN_REFRESH_TOKEN_EXPIRES_IN, (int)MyGirl.utilTime.GetSystemSecond() + MyGirl.utilTime.GetOneDaySecond() * _refreshTokenDay);
            
            // Writes the preferences to disk immediately instead of waiting for the application to
            // quit.
            PlayerPrefs.Save();
        }
    }

    public WeiXinToken GetWeiXinToken()
    {
        WeiXinToken _data = new WeiXinToken();
        _data.openid = PlayerPrefs.GetString(WEIXIN_OPEN_ID);
        _data.access_token = PlayerPrefs.GetString(WEIXIN_ACCESS_TOKEN);
        // These come back as the absolute expiry times written by SaveWeiXin, not as lifetimes, so
        // compare them with the current system seconds. Keys never saved yield PlayerPrefs
        // defaults of empty text and 0.
        _data.access_token_expires_in = PlayerPrefs.GetInt(WEIXIN_ACCESS_TOKEN_EXPIRES_IN);
        _data.refresh_token = PlayerPrefs.GetString(WEIXIN_REFRESH_TOKEN);
        _data.refresh_token_expires_in = PlayerPrefs.GetInt(WEIXIN_REFRESH_TOKEN_EXPIRES_IN);
        return _data;
    }

    public void SaveWeiXinUserInfo(WeiXinUserInfo _info)
    {
        if (_info != null)
        {
            PlayerPrefs.SetString(WEIXIN_NICK_NAME, _info.nickname);
            PlayerPrefs.SetString(WEIXIN_UNIONID, _info.unionid);
            PlayerPrefs.Save();
        }
    }

    public WeiXinUserInfo GetWeiXinUserInfo()
    {
        WeiXinUserInfo _data = new WeiXinUserInfo();
        _data.nickname = PlayerPrefs.GetString(WEIXIN_NICK_NAME);
        _data.unionid = PlayerPrefs.GetString(WEIXIN_UNIONID);
        return _data;
    }

    public void SavePhone(string _phoneNumber, string _password)
    {
        PlayerPrefs.SetString(PHONE_NUMBER, _phoneNumber);
        PlayerPrefs.SetString(PHONE_PASSWORD, _password);
    }

    public string GetPhoneNumber()
    {
        if (PlayerPrefs.HasKey(PHONE_NUMBER))
            return PlayerPrefs.GetString(PHONE_NUMBER);
        return null;
    }

    public string GetPhonePassword()
    {
        if (PlayerPrefs.HasKey(PHONE_PASSWORD))
            return PlayerPrefs.GetString(PHONE_PASSWORD);
        return null;
    }

    public void SaveJQUserID(string _userID)
    {
        JQ_UserID = _userID;
    }
    public string GetJQUserID()
    {
        return JQ_UserID;
    }

    public void SaveJQToken(string _token)
    {
        JQ_Token = _token;
    }
    public string GetJQToken()
    {
        return JQ_Token;
    }
}
