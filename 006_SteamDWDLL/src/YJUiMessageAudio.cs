/*
 * Plays chat voice clips. PlayAudio records the name and asks the shared resource loader to fetch
 * it. The completion callback takes the clip of that name from its asset bundle and plays it on an
 * AudioSource added in Init. Requests are ignored when the name is empty or while IsHaveWWW
 * returns true. The volume is read again from the sound settings before each play.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJUiMessageAudio : MonoBehaviour {
    AudioSource audioSource;

    string audioName;

    public void Init()
    {
        // AddComponent adds a new source on each call, so Init is meant to run once.
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
        audioSource.loop = false;
    }

    public void Clear()
    {
        if (audioSource != null)
        {
            audioSource.clip = null;
            audioSource.Stop();
        }

        audioName = string.Empty;
    }

    public void PlayAudio(string _audioName)
    {
        if (string.IsNullOrEmpty(_audioName) == false)
        {
            if (MyGirl.loadingMgr.IsHaveWWW() == false)
            {
                audioName = _audioName;

                List<string> resources = new List<string>();
                resources.Add(audioName);

                // The callback is set before loading starts so it is in place when loading
                // finishes.
                MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingResComplete;
                MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(null, resources, null, false);
            }
        }
    }

    void LoadingResComplete()
    {
        // Both callbacks are cleared so later loads made through the shared loader do not call
        // back into this player.
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;

        AudioPlay();
    }

    void LoadingResFail()
    {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;
    }

    void AudioPlay()
    {
        if (audioSource != null)
        {
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();

            // Bundle and asset share the audio name; with no bundle nothing plays and the current
            // clip stays.
            AssetBundle bundle = MyGirl.resourcesMgr.load.GetResources(audioName);
            if (bundle != null)
            {
                audioSource.Stop();
                audioSource.clip = bundle.LoadAsset<AudioClip>(audioName);
                audioSource.Play();
            }
        }
    }

    void Stop()
    {
        if (audioSource != null)
        {
            audioSource.Stop();
        }
    }

    void Pause()
    {
        if (audioSource != null)
        {
            audioSource.Pause();
        }
    }

}
