/*
 * Plays character voice clips named in the character config. Each Play method reads one sound name
 * from the character's entry and fetches the asset bundle registered under that same name from the
 * resources loader. It then loads an AudioClip of that name from the bundle and hands it to the
 * shared sound player. A missing character entry, an empty name or a missing bundle makes the call
 * do nothing.
 */
using UnityEngine;

public class YJSound
{
    public YJSound() 
    {
	
	}

	public void Init() 
    {
	
	}

    /// <summary>
    /// Stops sound on the shared sound player.
    /// </summary>
    public void Clear()
    {
        MyGirl.sound.StopSound();
    }

    public void PlayCharacterLevelUpSound(int _characterID)
    {
        ConfigDefYJ.YJCharacter info = MyGirl.configMgr.yj.GetCharacter(_characterID);
       
        if (info != null && !string.IsNullOrEmpty(info.levelupsound))
        {
            // The sound name serves both as the bundle key and as the asset name inside the
            // bundle.
            AssetBundle bundle = MyGirl.resourcesMgr.load.GetResources(info.levelupsound);

            if (bundle != null)
            {
                MyGirl.sound.PlaySound(bundle.LoadAsset<AudioClip>(info.levelupsound));
            }
        }
    }

    public void PlayCharacterChapterSelectSound(int _characterID)
    {
        ConfigDefYJ.YJCharacter info = MyGirl.configMgr.yj.GetCharacter(_characterID);

        if (info != null && !string.IsNullOrEmpty(info.selectsound))
        {
            AssetBundle bundle = MyGirl.resourcesMgr.load.GetResources(info.selectsound);

            if (bundle != null)
            {
                MyGirl.sound.PlaySound(bundle.LoadAsset<AudioClip>(info.selectsound));
            }
        }
    }

    public void PlayCharacterSound(int _characterID)
    {
        ConfigDefYJ.YJCharacter info = MyGirl.configMgr.yj.GetCharacter(_characterID);

        if (info != null && !string.IsNullOrEmpty(info.sound))
        {
            AssetBundle bundle = MyGirl.resourcesMgr.load.GetResources(info.sound);

            if (bundle != null)
            {
                MyGirl.sound.PlaySound(bundle.LoadAsset<AudioClip>(info.sound));
            }
        }
    }

    public void PlayCharacterChapterFinishSound(int _characterID)
    {
        ConfigDefYJ.YJCharacter info = MyGirl.configMgr.yj.GetCharacter(_characterID);

        if (info != null && !string.IsNullOrEmpty(info.finishsound))
        {
            AssetBundle bundle = MyGirl.resourcesMgr.load.GetResources(info.finishsound);

            if (bundle != null)
            {
                MyGirl.sound.PlaySound(bundle.LoadAsset<AudioClip>(info.finishsound));
            }
        }
    }
}
