/*
 * Wraps one AudioSource added to a given GameObject. Init creates it with the music volume and a
 * loop flag, SetClip stores a clip and a delay, and Play re-reads the music volume before starting
 * with that delay.
 */
using UnityEngine;

internal class YKQUiStroyDialogueAudio
{
	public AudioSource audioSource;

	private ulong delay;

	public void Init(GameObject _obj, bool _isLoop)
	{
		delay = 0uL;
		if (_obj != null)
		{
			audioSource = _obj.AddComponent<AudioSource>();
			audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
			audioSource.loop = _isLoop;
		}
	}

	public void Clear()
	{
		if (audioSource != null)
		{
			audioSource.Stop();
			audioSource.clip = null;
		}
	}

	public void SetClip(AudioClip _clip, ulong _delay)
	{
		delay = _delay;
		if (audioSource != null)
		{
			audioSource.clip = _clip;
		}
	}

	public void Play()
	{
		if (audioSource != null)
		{
			audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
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

	/// <summary>
	/// Matches by clip name, which the dialogue's Audio step compares against the bgm asset name.
	/// </summary>
	public bool IsSameAudio(string _name)
	{
		if (audioSource != null && audioSource.clip != null && audioSource.clip.name == _name)
		{
			return true;
		}
		return false;
	}
}
