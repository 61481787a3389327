/*
 * Plays audio through three AudioSources that Init adds to this GameObject: a looping background
 * track, the button click clip from MyGirl.resourcesMgr.lab, and a channel for one-off clips. Init
 * must run before UpdateVol, which uses those sources without null checks. UpdateVol applies the
 * volumes stored in MyGirl.dataMgr.sound, falls back to 1 for any that are not stored, and can be
 * called again to reapply them.
 */
using UnityEngine;

public class SoundMgr : MonoBehaviour
{
    private AudioSource bgMusic;                //背景音乐
    private AudioSource btnSound;               //按钮音效
    private AudioSource normalSound;            //普通音效

    public void Init()
    {
        // Each Init call adds three more AudioSource components, so it should run once per object.
        bgMusic = gameObject.AddComponent<AudioSource>();
        bgMusic.loop = true;

        btnSound = gameObject.AddComponent<AudioSource>();
        btnSound.loop = false;

        normalSound = gameObject.AddComponent<AudioSource>();
        normalSound.loop = false;

        if(MyGirl.resourcesMgr.lab.btnSound != null)
        {
            btnSound.clip = MyGirl.resourcesMgr.lab.btnSound;
        }

        UpdateVol();
    }

    public void SetBgMusic(AudioClip _clip)
    {
        if(bgMusic != null && _clip != null)
        {
            bgMusic.clip = _clip;
        }
    }

    public void PlayBgMusic()
    {
        // The isPlaying check keeps a repeated call from restarting the track; SetBgMusic only
        // swaps the clip and does not start playback.
        if(bgMusic != null && bgMusic.clip != null && !bgMusic.isPlaying)
        {
            bgMusic.Play();
        }
    }

    public void StopBgMusic()
    {
        if (bgMusic != null)
        {
            bgMusic.Stop();
        }
    }

    public void PauseBgMusic()
    {
        if(bgMusic != null)
        {
            bgMusic.Pause();
        }
    }

    public void PlaySound(AudioClip _clip)
    {
        if(_clip != null && normalSound != null)
        {
            // Only one general clip plays at a time: a new clip cuts off the previous one.
            normalSound.Stop();
            normalSound.clip = _clip;
            normalSound.Play();
        }
    }

    public void StopSound()
    {
        if(normalSound != null)
        {
            normalSound.Stop();
        }
    }

    public void PlayBtnSound()
    {
        if(btnSound != null && btnSound.clip != null)
        {
            btnSound.Play();
        }
    }

    public void UpdateVol()
    {
        if(MyGirl.dataMgr.sound.IsHaveMusicVol())
        {
            bgMusic.volume = MyGirl.dataMgr.sound.GetMusicVol();
        }
        else
        {
            bgMusic.volume = 1.0f;
        }

        if(MyGirl.dataMgr.sound.IsHaveSoundVol())
        {
            btnSound.volume = MyGirl.dataMgr.sound.GetSoundVol();
            normalSound.volume = MyGirl.dataMgr.sound.GetSoundVol();
        }
        else
        {
            btnSound.volume = 1.0f;
            normalSound.volume = 1.0f;
        }
    }
}
