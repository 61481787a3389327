/*
 * Owns one instance of each data class, creates and initialises each one in Init, and forwards
 * Clear to all of them; Run does nothing per frame.
 */
using UnityEngine;

public class DataMgr : MonoBehaviour
{
    public DataNet net;
    public DataLogin login;
    public DataStroy stroy;
    public DataGameList gameList;
    public DataLoading loading;
    public DataAccount account;
    public DataSound sound;
    public DataCharge charge;
    public DataLanguage language;

    /// <summary>
    /// Clear and ClearLoginData use these fields without null checks, so Init must run first;
    /// DataSound.Init also writes default volumes into PlayerPrefs at this point.
    /// </summary>
    public void Init()
    {
        net = new DataNet();
        net.Init();
        login = new DataLogin();
        login.Init();
        stroy = new DataStroy();
        stroy.Init();
        gameList = new DataGameList();
        gameList.Init();
        loading = new DataLoading();
        loading.Init();
        account = new DataAccount();
        account.Init();
        sound = new DataSound();
        sound.Init();
        charge = new DataCharge();
        charge.Init();
        language = new DataLanguage();
        language.Init();
    }
    public void Clear()
    {
        net.Clear();
        login.Clear();
        stroy.Clear();
        gameList.Clear();
        loading.Clear();
        account.Clear();
        sound.Clear();
        charge.Clear();
        language.Clear();
    }

    public void Run(float _time)
    {

    }

    /// <summary>
    /// Narrower than Clear: calls account.ClearLoginAccount and stores a NULL login type, and
    /// leaves the login session ID and all other data in place.
    /// </summary>
    public void ClearLoginData()
    {
        account.ClearLoginAccount();
        login.ClearLoginType();
    }
}
