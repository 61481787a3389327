/*
 * Wraps one AudioSource added to a given object for chat voice playback. It remembers a start
 * delay from SetClip until Play and reapplies the music volume setting on every Play.
 */
using UnityEngine;

class YKQUiWeiXinChatAudio
{
    public AudioSource audioSource;
    /// <summary>
    /// Set by SetClip and passed to AudioSource.Play on the next Play.
    /// </summary>
    private ulong delay;

    //初始化
    public void Init(GameObject _obj, bool _isLoop)
    {
        // With a null object no source is created, and the null checks in the other methods then
        // skip playback.
        if (_obj != null)
        {
            audioSource = _obj.AddComponent<AudioSource>();
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.loop = _isLoop;
        }
    }

    //清空
    public void Clear()
    {
        if (audioSource != null)
        {
            audioSource.Stop();
            audioSource.clip = null;
        }
    }

    //设置音频
    public void SetClip(AudioClip _clip, ulong _delay)
    {
        delay = _delay;

        if (audioSource != null)
        {
            audioSource.clip = _clip;
        }
    }

    //开始播放
    public void Play()
    {
        if (audioSource != null)
        {
            // Volume is read again here so a change to the music setting after Init applies to the
            // next clip.
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.Play(delay);
        }
    }

    //停止播放
    public void Stop()
    {
        if (audioSource != null)
        {
            audioSource.Stop();
        }
    }

    //暂停播放
    public void Pause()
    {
        if (audioSource != null)
        {
            audioSource.Pause();
        }
    }

    //是否是相同的音频
    public bool IsSameAudio(string _name)
    {
        // Matches by clip name only; false when no source or no clip is set.
        if (audioSource != null && audioSource.clip != null && audioSource.clip.name == _name)
        {
            return true;
        }

        return false;
    }

    //是否在播放中
    public bool IsPlaying()
    {
        return audioSource.isPlaying;
    }
}
