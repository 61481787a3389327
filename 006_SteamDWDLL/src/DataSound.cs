/*
 * Keeps music and sound volumes in PlayerPrefs under MUSIC_VOL and SOUND_VOL, so they persist
 * across runs and across Clear, which does nothing.
 */
using UnityEngine;

public class DataSound
{
    const string MUSIC_VOL = "MUSIC_VOL";

    const string SOUND_VOL = "SOUND_VOL";

    public void Init()
    {
        // Writes a full volume of 1.0 only for a key that is missing, so values saved in earlier
        // runs are kept.
        if(!IsHaveMusicVol())
        {
            SetMusicVol(1.0f);
        }
        if(!IsHaveSoundVol())
        {
            SetSoundVol(1.0f);
        }
    }

    public void Clear()
    {
        
    }

    public void SetMusicVol(float _vol)
    {
        PlayerPrefs.SetFloat(MUSIC_VOL,_vol);
    }

    public void SetSoundVol(float _vol)
    {
        PlayerPrefs.SetFloat(SOUND_VOL, _vol);
    }

    public bool IsHaveMusicVol()
    {
        return PlayerPrefs.HasKey(MUSIC_VOL);
    }

    public float GetMusicVol()
    {
        // The 0 fallback applies only when the key is absent, which Init avoids by seeding it.
        if (PlayerPrefs.HasKey(MUSIC_VOL))
        {
            return PlayerPrefs.GetFloat(MUSIC_VOL);
        }

        return 0.0f;
    }

    public bool IsHaveSoundVol()
    {
        return PlayerPrefs.HasKey(SOUND_VOL);
    }

    public float GetSoundVol()
    {
        if (PlayerPrefs.HasKey(SOUND_VOL))
        {
            return PlayerPrefs.GetFloat(SOUND_VOL);
        }

        return 0.0f;
    }
    
}
