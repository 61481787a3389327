/*
 * Unity component whose public fields hold scene assets set in the Inspector: a video clip, UI
 * images, audio clips and several sprite and texture lists. Each lookup method scans a list in
 * order and returns the first element whose asset name equals the given string. It returns null
 * when the list is null, empty or has no match. GetLoadingResBg picks a loading background at
 * random. GetLabel(int) first turns a label ID into an icon name through the config manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class YJResources : MonoBehaviour
{
    public VideoClip cardVideoClip;

    public RawImage rawImg;

    public Image img;

    public AudioClip bgMusic;

    public AudioClip chapterWinSound;

    public AudioClip chapterLoseSound;

    public List<Sprite> iconList;

    public List<Sprite> iconSmallList;

    public List<Texture> loadingResBgList;

    public List<Sprite> labelList;

    public List<Sprite> chapterNumSpriteList;

	public void Init() 
    {
	
	}

    /// <summary>
    /// Returns this component's own transform as the root.
    /// </summary>
    public Transform GetYJRoot()
    {
        return this.transform;
    }

    public Sprite GetIcon(string _name)
    {
        if (iconList != null && iconList.Count > 0)
        {
            for (int i = 0; i < iconList.Count; ++i)
            {
                if (iconList[i].name == _name)
                {
                    return iconList[i];
                }
            }
        }

        return null;
    }

    public Sprite GetIconSmall(string _name)
    {
        if (iconSmallList != null && iconSmallList.Count > 0)
        {
            for (int i = 0; i < iconSmallList.Count; ++i)
            {
                if (iconSmallList[i].name == _name)
                {
                    return iconSmallList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// With one texture, that texture is returned directly. Otherwise Random.Range, whose int upper
    /// bound is exclusive, picks an index from 0 to Count − 1; for three textures that is 0, 1 or
    /// 2.
    /// </summary>
    public Texture GetLoadingResBg()
    {
        if (loadingResBgList != null && loadingResBgList.Count > 0)
        {
            if (loadingResBgList.Count == 1)
            {
                return loadingResBgList[0];

            }
            else
            {
                int ran = Random.Range(0, loadingResBgList.Count);
                return loadingResBgList[ran];
            }  
        }

        return null;
    }

    public Sprite GetLabel(string _name)
    {
        if (labelList != null && labelList.Count > 0)
        {
            for (int i = 0; i < labelList.Count; ++i)
            {
                if (labelList[i].name == _name)
                {
                    return labelList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null when the label list is empty, when the ID has no config entry, or when the
    /// entry's icon name is null or empty. Otherwise it returns the sprite whose name equals that
    /// icon name.
    /// </summary>
    public Sprite GetLabel(int _ID)
    {
        if (labelList != null && labelList.Count > 0)
        {
            ConfigDefYJ.YJLabel info = MyGirl.configMgr.yj.GetLabel(_ID);

            if (info != null)
            {
                string name = info.icon;

                if (!string.IsNullOrEmpty(name))
                {
                    for (int i = 0; i < labelList.Count; ++i)
                    {
                        if (labelList[i].name == name)
                        {
                            return labelList[i];
                        }
                    }
                }
            }
        }
        
        return null;
    }

    public Sprite GetChapterNumSprite(string _name)
    {
        if (chapterNumSpriteList != null && chapterNumSpriteList.Count > 0)
        {
            for (int i = 0; i < chapterNumSpriteList.Count; ++i)
            {
                if (chapterNumSpriteList[i].name == _name)
                {
                    return chapterNumSpriteList[i];
                }
            }
        }

        return null;
    }
}
