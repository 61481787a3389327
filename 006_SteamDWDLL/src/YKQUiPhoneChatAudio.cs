/*
 * Wraps one AudioSource added to a given GameObject. It stores a start delay alongside the clip
 * and re-reads the music volume on every Play, so volume changes apply from the next clip.
 */
using UnityEngine;

class YKQUiPhoneChatAudio
{
    public AudioSource audioSource;
    private ulong delay;

    public void Init(GameObject _obj, bool _isLoop)
    {
        if(_obj != null)
        {
            audioSource = _obj.AddComponent<AudioSource>();
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.loop = _isLoop;
        }
    }

    public void Clear()
    {
        if(audioSource != null)
        {
            audioSource.Stop();
            audioSource.clip = null;
        }
    }

    public void SetClip(AudioClip _clip, ulong _delay)
    {
        delay = _delay;
        if(audioSource != null)
        {
            audioSource.clip = _clip;
        }
    }

    public void Play()
    {
        if(audioSource != null)
        {
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            // AudioSource.Play(ulong) takes the delay in samples at 44.1 kHz, so a delay of 44100
            // starts the clip one second later.
            audioSource.Play(delay);
        }
    }

    public void Stop()
    {
        if (audioSource != null)
        {
            audioSource.Stop();
        }
    }

    public void Pause()
    {
        if (audioSource != null)
        {
            audioSource.Pause();
        }
    }

    public bool IsSameAudio(string _name)
    {
        if (audioSource != null && audioSource.clip != null && audioSource.clip.name == _name)
        {
            return true;
        }
        return false;
    }

    public bool IsPlaying()
    {
        // There is no null check here, unlike the other members, so Init must have been given a
        // non-null object.
        return audioSource.isPlaying;
    }
}
