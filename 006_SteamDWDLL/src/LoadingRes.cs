/*
 * Estimates the cost of a story download before it starts. It applies the same missing-or-outdated
 * tests as LoadingMgr, but sums each item's configured size instead of queuing it. IsLoadingRes
 * checks given video, audio and picture names, while GetResidueResSize checks every configured
 * story video and resource. Both rebuild resDic and needDownloadResSize, and GetDownloadResSize
 * and GetDownLoadCount read those, so the getters describe only the most recent check.
 */
using UnityEngine;
using System.Collections.Generic;

//加载资源
public class LoadingRes
{
	//需要下载的资源大小
	private float needDownloadResSize = 0;
	
	/// <summary>
	/// 资源加载组
	/// </summary>
	private Dictionary<string, float> resDic = new Dictionary<string, float>();

	public void Init ()
	{
		
	}

	//检测是否需要加载资源
	public bool IsLoadingRes (List<string> _videoList, List<string> _audioList = null, List<string> _pictureList = null)
	{
		// Both totals are reset on each call. An early return leaves resDic holding only the names
		// added before the one that failed.
		needDownloadResSize = 0;
		resDic = new Dictionary<string, float>();

		//视频
		if (_videoList != null)
		{
			foreach (string item in _videoList)
			{
				string url = MyGirl.resourcesMgr.load.GetVideo (item);

				if (MyGirl.dataMgr.stroy.IsYKQ())
				{
					//config error
					ConfigDefYKQ.YKQVideo video = MyGirl.configMgr.ykq.GetVideo (item);
					// A name missing from the video config shows a tip and returns true with a
					// size of 0, so a true result does not by itself mean there is something to
					// download.
					if (video == null)
					{
						needDownloadResSize = 0;
						MyGirl.sceneMgr.tip.OpenTip ("config error，haven't this video ：" + item, true);
						return true;
					}
					
					// video is non-null here, so the test reduces to a stored version below the
					// config's or an empty value from GetVideo.
					if ((video != null && PlayerPrefs.GetInt (item, 0) < video.version) || string.IsNullOrEmpty (url))
					{
						if (!resDic.ContainsKey (item))
						{
							// resDic keys deduplicate names across all three lists, so a name is
							// counted once. For example, names sized 5 and 3, with the first
							// listed twice, still total 8.
							resDic.Add (item, video.size);
						}
					}
				} else if(MyGirl.dataMgr.stroy.IsYJ())
				{
					//config error
					ConfigDefYJ.YJVideo video = MyGirl.configMgr.yj.GetVideo (item);
					if (video == null)
					{
						needDownloadResSize = 0;
						MyGirl.sceneMgr.tip.OpenTip ("config error，haven't this video ：" + item, true);
						return true;
					}
					
					if ((video != null && PlayerPrefs.GetInt (item, 0) < video.version) || string.IsNullOrEmpty (url))
					{
						if (!resDic.ContainsKey (item))
						{
							resDic.Add (item, video.size);
						}
					}
				}
			}
		}
		
		//资源
		if (_audioList != null)
		{
			foreach (string item in _audioList)
			{
				bool _hasRes = MyGirl.resourcesMgr.load.CheckResources (item);

				if (MyGirl.dataMgr.stroy.IsYKQ())
				{
					//config error
					ConfigDefYKQ.YKQStoryRes res = MyGirl.configMgr.ykq.GetRes (item);
					if (res == null)
					{
						needDownloadResSize = 0;
						MyGirl.sceneMgr.tip.OpenTip ("config error，haven't this audio ：" + item, true);
						return true;
					}
					
					if (!_hasRes || PlayerPrefs.GetInt (item, 0) < res.version)
					{
						if (!resDic.ContainsKey (item))
						{
							resDic.Add (item, res.size);
						}
					}
				} else if(MyGirl.dataMgr.stroy.IsYJ())
				{
					//config error
					ConfigDefYJ.YJStoryRes res = MyGirl.configMgr.yj.GetRes (item);
					if (res == null)
					{
						needDownloadResSize = 0;
						MyGirl.sceneMgr.tip.OpenTip ("config error，haven't this audio ：" + item, true);
						return true;
					}
					
					if (!_hasRes || PlayerPrefs.GetInt (item, 0) < res.version)
					{
						if (!resDic.ContainsKey (item))
						{
							resDic.Add (item, res.size);
						}
					}
				}
			}
		}
		
		//资源
		if (_pictureList != null)
		{
			foreach (string item in _pictureList)
			{
				bool _hasRes = MyGirl.resourcesMgr.load.CheckResources (item);

				if (MyGirl.dataMgr.stroy.IsYKQ())
				{
					//config error
					ConfigDefYKQ.YKQStoryRes res = MyGirl.configMgr.ykq.GetRes (item);
					if (res == null)
					{
						needDownloadResSize = 0;
						MyGirl.sceneMgr.tip.OpenTip ("config error，haven't this picture ：" + item, true);
						return true;
					}
					
					if (!_hasRes || PlayerPrefs.GetInt (item, 0) < res.version)
					{
						if (!resDic.ContainsKey (item))
						{
							resDic.Add (item, res.size);
						}
					}
				} else if(MyGirl.dataMgr.stroy.IsYJ())
				{
					//config error
					ConfigDefYJ.YJStoryRes res = MyGirl.configMgr.yj.GetRes (item);
					if (res == null)
					{
						needDownloadResSize = 0;
						MyGirl.sceneMgr.tip.OpenTip ("config error，haven't this picture ：" + item, true);
						return true;
					}
					
					if (!_hasRes || PlayerPrefs.GetInt (item, 0) < res.version)
					{
						if (!resDic.ContainsKey (item))
						{
							resDic.Add (item, res.size);
						}
					}
				}
			}
		}

		//计算
		foreach (float item in resDic.Values)
		{
			needDownloadResSize += item;
		}

		// Items whose configured size is 0 are counted by GetDownLoadCount but add nothing here,
		// so this can return false while resDic has entries.
		if (needDownloadResSize > 0)
		{
			return true;
		}
		return false;
	}

	//获取需要下载资源的大小
	public float GetDownloadResSize ()
	{
		return needDownloadResSize;
	}

	//获取下载数量
	public int GetDownLoadCount ()
	{
		return resDic.Count;
	}


	/// <summary>
	/// 检测之前遗留下来的资源是否需要加载
	/// </summary>
	public float GetResidueResSize ()
	{
		// Returns the summed size rather than a flag. Names come from the config lists themselves,
		// so there is no missing-entry branch. If neither IsYKQ nor IsYJ holds, the result is 0.
		needDownloadResSize = 0;
		resDic = new Dictionary<string, float>();
		
		//剧情视频
		if (MyGirl.dataMgr.stroy.IsYKQ())
		{
			List<ConfigDefYKQ.YKQVideo> list = MyGirl.configMgr.ykq.GetVideoAllList ();
			if (list != null)
			{
				foreach (ConfigDefYKQ.YKQVideo item in list)
				{
					string url = MyGirl.resourcesMgr.load.GetVideo (item.name);
					if (PlayerPrefs.GetInt (item.name, 0) < item.version || string.IsNullOrEmpty (url))
					{
						if (!resDic.ContainsKey (item.name))
						{
							resDic.Add (item.name, item.size);
						}
					}
				}
			}
			
			//剧情资源
			List<ConfigDefYKQ.YKQStoryRes> resList = MyGirl.configMgr.ykq.GetResAllList ();
			if (resList != null)
			{
				foreach (ConfigDefYKQ.YKQStoryRes item in resList)
				{
					bool _hasRes = MyGirl.resourcesMgr.load.CheckResources (item.name);
					if (!_hasRes || PlayerPrefs.GetInt (item.name, 0) < item.version)
					{
						if (!resDic.ContainsKey (item.name))
						{
							resDic.Add (item.name, item.size);
						}
					}
				}
			}
		}else if(MyGirl.dataMgr.stroy.IsYJ())
		{
			List<ConfigDefYJ.YJVideo> list = MyGirl.configMgr.yj.GetAllVideoList ();
			if (list != null)
			{
				foreach (ConfigDefYJ.YJVideo item in list)
				{
					string url = MyGirl.resourcesMgr.load.GetVideo (item.name);
					if (PlayerPrefs.GetInt (item.name, 0) < item.version || string.IsNullOrEmpty (url))
					{
						if (!resDic.ContainsKey (item.name))
						{
							resDic.Add (item.name, item.size);
						}
					}
				}
			}
			
			//剧情资源
			List<ConfigDefYJ.YJStoryRes> resList = MyGirl.configMgr.yj.GetResAllList ();
			if (resList != null)
			{
				foreach (ConfigDefYJ.YJStoryRes item in resList)
				{
					bool _hasRes = MyGirl.resourcesMgr.load.CheckResources (item.name);
					if (!_hasRes || PlayerPrefs.GetInt (item.name, 0) < item.version)
					{
						if (!resDic.ContainsKey (item.name))
						{
							resDic.Add (item.name, item.size);
						}
					}
				}
			}
		}

		//计算
		foreach (float item in resDic.Values)
		{
			needDownloadResSize += item;
		}
		
		
		return needDownloadResSize;
	}
}
