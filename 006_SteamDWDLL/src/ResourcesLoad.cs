/*
 * Caches game data by name in dictionaries (config text, story config text, asset bundles, prefab
 * bundles and video paths), plus one icon bundle and one story-config bundle. Save methods add or
 * overwrite entries. The getters for config, resources, story bundle and video fill a missing
 * entry from StreamingAssets only while loading.IsCloseLoadingBar() returns 1. In any other state
 * they return only what was saved earlier, or null. No method removes entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class ResourcesLoad 
{
	private Dictionary<string, string> configDic = new Dictionary<string, string>();
	private Dictionary<string, string> storyConfigDic = new Dictionary<string, string>();
    private Dictionary<string, AssetBundle> resourcesDic = new Dictionary<string, AssetBundle>();
    private Dictionary<string, AssetBundle> prefabDic = new Dictionary<string, AssetBundle>();
    private AssetBundle iconAsset = new AssetBundle();
    private AssetBundle storyConfigAsset = new AssetBundle();
    private Dictionary<string, string> videoDic = new Dictionary<string, string>();

	public void Init()
	{
		
	}

	public void Clear()
	{

	}

	/// <summary>
	/// Add-or-replace: a repeated name overwrites the earlier value instead of throwing as a bare
	/// Add would; the other Save methods follow the same pattern.
	/// </summary>
	public void SaveConfig(string _name, string _text)
	{
		if(!configDic.ContainsKey(_name))
		{
			configDic.Add(_name, _text);
		}
		else
		{
			configDic[_name] = _text;
		}
	}

	public string GetConfig(string _name)
	{
		// Lazy loading happens only when IsCloseLoadingBar() is 1; in any other state this method
		// is a pure cache read.
		if(MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1)
		{
			Debug.Log("configDic : " + _name);
			if(!configDic.ContainsKey(_name))
			{
				// For _name "shop" this opens the bundle file <StreamingAssets>/Android/cf/shop
				// and reads the TextAsset also named "shop"; if the file fails to load,
				// LoadFromFile gives null and the next line throws.
				AssetBundle assetBundle = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "Android/cf/" + _name));
				TextAsset textAsset = assetBundle.LoadAsset<TextAsset>(_name);
				configDic.Add(_name, textAsset.text);
			}
		}

		if(configDic.ContainsKey(_name))
		{
			return configDic[_name];
		}
		else
		{
			return null;
		}
	}

	public void SaveStoryConfig(string _name, string _text)
	{
		if(!storyConfigDic.ContainsKey(_name))
		{
            storyConfigDic.Add(_name, _text);
        }
        else
        {
			storyConfigDic[_name] = _text;
        }
	}

	public void SaveStoryAssetBundle(AssetBundle _assetBundle)
	{
		storyConfigAsset = _assetBundle;
	}

	public AssetBundle GetStoryAssetBundle()
	{
		// Loads only when the cached bundle compares equal to null. The file depends on the story:
		// storyconfig for YKQ, yj_storyconfig for YJ. With neither story, the current value is
		// returned unchanged.
		if(MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1 && storyConfigAsset == null)
		{
			string _assetName = "storyconfig";
			if(MyGirl.dataMgr.stroy.IsYKQ())
			{
				storyConfigAsset = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "Android/ab/"+_assetName));
			}
			else if(MyGirl.dataMgr.stroy.IsYJ())
			{
				storyConfigAsset = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "Android/ab/yj_"+_assetName));
			}
		}
		
		return storyConfigAsset;
	}

	public Dictionary<string, string> GetStoryConfig()
	{
		return storyConfigDic;
	}

	public void SaveResources(string _name, AssetBundle _assetBundle)
	{
		if(!resourcesDic.ContainsKey(_name))
		{
			resourcesDic.Add(_name, _assetBundle);
		}
		else
		{
			resourcesDic[_name] = _assetBundle;
		}
	}

	public void SaveIconResources(AssetBundle _assetBundle)
	{
		iconAsset = _assetBundle;
	}

	/// <summary>
	/// Both branches load images/&lt;_name&gt; from Resources the same way, and the state check
	/// only decides whether to log. The result is null when no Texture exists at that path, and
	/// iconAsset is not consulted.
	/// </summary>
	public Texture GetIconResources(string _name)
	{
		if(MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1)
		{
			Debug.Log("GetIcon : " + _name);
			Texture texture = Resources.Load("images/" + _name, typeof(Texture)) as Texture;
			return texture;
		}
		else
		{
			Texture texture = Resources.Load("images/" + _name, typeof(Texture)) as Texture;
			return texture;
		}
	}

	public AssetBundle GetIconResources()
	{
		return iconAsset;
	}

	public bool CheckResources(string _name)
	{
		return resourcesDic.ContainsKey(_name);
	}

	public AssetBundle GetResources(string _name)
	{
		if(MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1)
		{
			Debug.Log("GetResources : " + _name);
			if(!resourcesDic.ContainsKey(_name))
			{
				// Path is <StreamingAssets>/Android/ab/<_name>. A failed load stores null under
				// the name, so later calls return that null without retrying.
				AssetBundle _assetBundle = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "Android/ab/" + _name));
				resourcesDic.Add(_name, _assetBundle);
			}
		}
		
		if(resourcesDic.ContainsKey(_name))
		{
			return resourcesDic[_name];
		}
		else
		{
			return null;
		}
	}

	/// <summary>
	/// Unlike the other getters, this never loads on a miss; only SavePrefab fills this cache.
	/// </summary>
	public AssetBundle GetPrefab(string _name)
	{
		if(prefabDic.ContainsKey(_name))
		{
			return prefabDic[_name];
		}
		else
		{
			return null;
		}
	}

	public void SavePrefab(string _name, AssetBundle _assetBundle)
	{
		if(!prefabDic.ContainsKey(_name))
		{
			prefabDic.Add(_name, _assetBundle);
		}
		else
		{
			prefabDic[_name] = _assetBundle;
		}
	}

	public string GetVideo(string _name)
    {
		if(MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1)
		{
			if(!videoDic.ContainsKey(_name))
			{
				// Only builds the path without checking that the file exists; for example, "intro"
				// gives <StreamingAssets>/intro.mp4.
				string _url = Path.Combine(Application.streamingAssetsPath, _name + ".mp4");
				videoDic.Add(_name, _url);
			}
		}
		if(videoDic.ContainsKey(_name))
        {
			return videoDic[_name];
        }
        else
        {
            return null;
        }
    }

	public void SaveVideo(string _name, string _url)
	{
		if(!videoDic.ContainsKey(_name))
        {
			videoDic.Add(_name, _url);
        }
        else
        {
			videoDic[_name] = _url;
        }
	}
}
