/*
 * Builds a queue of DataLoadingInfo entries (videos, resource bundles, configs, prefabs, icon and
 * dialogue bundles), then downloads them one at a time in a coroutine and passes each result to
 * resourcesMgr.load. It reports progress, failure and completion through the public delegates.
 * Three entry points fill the queue: StartLoading() for the initial load, StartLoading(lists) for
 * given story videos and resources, and StartLoadingResidueRes for every story video and resource
 * that is missing or out of date. Each entry point either starts LoadingAssetBundle or calls
 * Complete at once when nothing is queued. Downloaded versions and comma-separated lists of stored
 * names go into PlayerPrefs, which later runs read back to decide what to fetch. Init must run
 * first, since it creates the LoadingRes and LoadingUrl helpers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class LoadingMgr : MonoBehaviour
{
	/// <summary>
	/// 加载完成委托
	/// </summary>
	public  delegate void LoadingComplete ();
	/// <summary>
	/// 加载完成
	/// </summary>
	public LoadingComplete loadingComplete;
	
	/// <summary>
	/// 加载失败委托
	/// </summary>
	public  delegate void LoadingFail ();
	/// <summary>
	/// 加载失败
	/// </summary>
	public LoadingFail loadingFail;

	/// <summary>
	/// 加载进度委托
	/// </summary>
	public  delegate void LoadingProgress (float _current, float _total);
	/// <summary>
	/// 加载进度
	/// </summary>
	public LoadingProgress loadingProgress;

	/// <summary>
	/// 加载进度委托
	/// </summary>
	public  delegate void LoadingProgress1 (float _progress);
	/// <summary>
	/// 加载进度
	/// </summary>
	public LoadingProgress1 loadingProgress1;

	//当前进度
	private float currentProgress = 0;
	//总进度
	private float totalProgress = 0;

	/// <summary>
	/// 加载列表
	/// </summary>
	private List<DataLoadingInfo> loadingInfoList = new List<DataLoadingInfo >();

	/// <summary>
	/// The request currently in flight, read by GetProgress and IsHaveWWW to report on the active
	/// download; it is disposed and set back to null once an item finishes.
	/// </summary>
	private WWW wwwObj;
	/// <summary>
	/// 是否是初始化加载
	/// </summary>
	private bool isInitLoad = false;

	/// <summary>
	/// Both helpers stay null until Init runs.
	/// </summary>
	public LoadingRes loadingRes;
	public LoadingUrl loadingUrl;

	/// <summary>
	/// URL of the last finished request that GetProgress has already reported as 1. A repeated poll
	/// of that same finished request then returns 0 instead of 1. Each entry point resets it.
	/// </summary>
	private string wwwSameName = string.Empty;
	
	/// <summary>
	/// 资源加载组
	/// </summary>
	private Dictionary<string, DataLoadingInfo> resDic = new Dictionary<string, DataLoadingInfo>();

	/// <summary>
	/// LoadingUrl is a MonoBehaviour, so it is added as a component on this GameObject rather than
	/// constructed; LoadingRes is a plain class.
	/// </summary>
	public void Init ()
	{
		loadingRes = new LoadingRes ();
		loadingRes.Init ();

		loadingUrl = gameObject.AddComponent<LoadingUrl> ();
		loadingUrl.Init ();
	}

	//逻辑处理
	public void Run (float _time)
	{
		
	}

	/// <summary>
	/// 开始加载剩余资源
	/// </summary>
	public void StartLoadingResidueRes ()
	{
		// resDic is cleared along with the list so that CheckVideoList and CheckResList can use it
		// to skip names already queued in this run.
		currentProgress = 0;
		totalProgress = 0;
		loadingInfoList.Clear ();
		wwwSameName = string.Empty;
		resDic.Clear ();

		//剧情视频
		CheckVideoList ();

		//剧情资源
		CheckResList ();

		// With an empty queue, Complete fires synchronously before this method returns, so
		// listeners must be attached before the call.
		if (loadingInfoList != null && loadingInfoList.Count > 0)
		{
			//开始加载
			Loading ();
		} else
		{
			Complete ();
		}
	}

	/// <summary>
	/// 开始加载
	/// </summary>
	public void StartLoading ()
	{
		currentProgress = 0;
		totalProgress = 0;
		wwwSameName = string.Empty;
		
		// Unlike the other entry points, this replaces the queue with the list from the loading
		// data and leaves resDic untouched.
		loadingInfoList = MyGirl.dataMgr.loading.GetLoadingInfoList ();

		// This flag makes MP4FileExists and the video download branch skip the size check against
		// the YKQ or YJ video config. Complete clears it again.
		isInitLoad = true;

		//补充
		string reslist = PlayerPrefs.GetString (DataLoadingDef.LOADING_TYPE_LOCALRES, string.Empty);

		// LOADING_TYPE_LOCALRES holds the comma-separated names of resource bundles saved by
		// earlier downloads. Each name becomes a RESOURCES entry carrying its stored PlayerPrefs
		// version, or 0 if none; for example "a,b" yields entries a and b.
		if (!string.IsNullOrEmpty (reslist))
		{
			string[] resNames = reslist.Split (',');
			List<DataLoadingInfo> storedList = new List<DataLoadingInfo> ();
			foreach (string item in resNames)
			{
				DataLoadingInfo storedInfo = new DataLoadingInfo ();
				storedInfo.address = item;
				storedInfo.type = DataLoadingDef.LOADING_TYPE_RESOURCES;
				storedInfo.version = PlayerPrefs.GetInt(item, 0);
				storedList.Add (storedInfo);
			}

			// A stored name is appended only if no queued entry has the same address. When both
			// exist, the entry and version from the loading data win over the stored one.
			foreach (DataLoadingInfo item in storedList)
			{
				bool isNew = true;
				foreach (DataLoadingInfo queued in loadingInfoList)
				{
					if (queued.address.Equals (item.address))
					{
						isNew = false;
						break;
					}
				}
				if (isNew)
				{
					Debug.Log (item.address);
					loadingInfoList.Add (item);
				}
			}
		}

		//补充
		string mp4List = PlayerPrefs.GetString (DataLoadingDef.LOADING_TYPE_LOCALMP4, string.Empty);
		
		// Same merge for the video names stored under LOADING_TYPE_LOCALMP4, which are added with
		// type VIDEO.
		if (!string.IsNullOrEmpty (mp4List))
		{
			string[] mp4Names = mp4List.Split (',');
			List<DataLoadingInfo> storedList = new List<DataLoadingInfo> ();
			foreach (string item in mp4Names)
			{
				DataLoadingInfo storedInfo = new DataLoadingInfo ();
				storedInfo.address = item;
				storedInfo.type = DataLoadingDef.LOADING_TYPE_VIDEO;
				storedInfo.version = PlayerPrefs.GetInt(item, 0);
				storedList.Add (storedInfo);
			}
			
			foreach (DataLoadingInfo item in storedList)
			{
				bool isNew = true;
				foreach (DataLoadingInfo queued in loadingInfoList)
				{
					if (queued.address.Equals (item.address))
					{
						isNew = false;
						break;
					}
				}
				
				if (isNew)
				{
					Debug.Log (item.address);
					loadingInfoList.Add (item);
				}
			}
		}

		//把已经加载的资源清除
		for (int i = loadingInfoList.Count - 1; i >= 0; i--)
		{
			// Entries whose resources resourcesMgr.load already holds are dropped. Iterating
			// backwards keeps RemoveAt from shifting indices that have not been visited yet.
			if (MyGirl.resourcesMgr.load.CheckResources (loadingInfoList [i].address))
			{
				loadingInfoList.RemoveAt (i);
			}
		}

		//把已经加载的资源清除
		for (int i = loadingInfoList.Count - 1; i >= 0; i--)
		{
			// A second backward pass drops prefab, icon and dialogue bundle entries that are
			// already loaded. For the icon and dialogue types, one loaded bundle is enough to drop
			// every entry of that type.
			if (loadingInfoList [i].type == DataLoadingDef.LOADING_TYPE_PREFAB && MyGirl.resourcesMgr.load.GetPrefab (loadingInfoList [i].address) != null)
			{
				loadingInfoList.RemoveAt (i);
			}
			else if (loadingInfoList [i].type == DataLoadingDef.LOADING_TYPE_ICON_ASSET && MyGirl.resourcesMgr.load.GetIconResources () != null)
			{
				loadingInfoList.RemoveAt (i);
			}
			else if (loadingInfoList [i].type == DataLoadingDef.LOADING_TYPE_DIALOGUE_ASSET && MyGirl.resourcesMgr.load.GetStoryAssetBundle () != null)
			{
				loadingInfoList.RemoveAt (i);
			}
		}

		if (loadingInfoList != null && loadingInfoList.Count > 0)
		{
			//开始加载
			Loading ();
		} else
		{
			Complete ();
		}
	}
	//开始加载
	public void StartLoading (List<string> _videoList, List<string> _audioList, List<string> _pictureList)
	{
		// Cleared so that videos fetched by this call are checked against their configured size.
		isInitLoad = false;
		currentProgress = 0;
		totalProgress = 0;
		loadingInfoList.Clear ();
		wwwSameName = string.Empty;
		resDic.Clear ();

		//视频
		if (_videoList != null)
		{
			foreach (string item in _videoList)
			{
				// An empty result from GetVideo is treated as a missing video by CheckVideo.
				string url = MyGirl.resourcesMgr.load.GetVideo (item);
				CheckVideo (item, url);
			}
		}

		//资源
		if (_audioList != null)
		{
			foreach (string item in _audioList)
			{
				// Audio and picture names go through the same CheckRes test; resDic keeps a name
				// that appears in both lists from being queued twice.
				bool _hasRes = MyGirl.resourcesMgr.load.CheckResources (item);
				CheckRes (item, _hasRes);
			}
		}

		//资源
		if (_pictureList != null)
		{
			foreach (string item in _pictureList)
			{
				bool _hasRes = MyGirl.resourcesMgr.load.CheckResources (item);
				CheckRes (item, _hasRes);
			}
		}

		//计数
		if (loadingInfoList != null && loadingInfoList.Count > 0)
		{
			//开始加载
			Loading ();
		} else
		{
			Complete ();
		}
	}
	//开始加载
	private void Loading ()
	{
		// The coroutine runs on this component, so deactivating or destroying its GameObject stops
		// the download midway.
		StartCoroutine ("LoadingAssetBundle");
	}
	//加载AssetBundle
	private IEnumerator LoadingAssetBundle ()
	{
		// All three base URLs come from the same address. Config bundles, resource bundles and
		// videos differ only in the subfolder appended to it.
		string url_config = MyGirl.dataMgr.loading.GetResourcesAddress ();
		string url_res = MyGirl.dataMgr.loading.GetResourcesAddress ();
		string url_video = MyGirl.dataMgr.loading.GetResourcesAddress ();
		url_config = Path.Combine (url_config, "AndroidConfig");
		url_res = Path.Combine (url_res, "AndroidRes");
		url_video = Path.Combine (url_video, "Video");

		//保存url
		MyGirl.dataMgr.loading.SaveResourcesUrlAddress (url_config);

		Debug.Log (url_config);
		Debug.Log (url_res);
		Debug.Log (url_video);

		//如果关闭进度条，则结束
		if (MyGirl.dataMgr.loading.IsCloseLoadingBar () == 1)
		{
			Complete();
			yield break;
		}
		//进度
		totalProgress = loadingInfoList.Count;
		foreach (DataLoadingInfo item in loadingInfoList)
		{
			// Videos are written as raw files under persistentDataPath; every other type is
			// fetched as an AssetBundle through Unity's cache.
			string path = Application.persistentDataPath;

			if (item.type == DataLoadingDef.LOADING_TYPE_VIDEO)
			{
				string url = Path.Combine (url_video, item.address);
				path = Path.Combine (path, item.address);
				string suffix = ".mp4";
				Debug.Log (path + suffix);

				// A video is downloaded again if its stored version is below the queued one, or if
				// MP4FileExists rejects the local file. For example, stored 2 against queued 3
				// forces a download even when the file exists.
				bool need_down = false;
				//进行版本检测
				if (PlayerPrefs.GetInt (item.address, 0) < item.version)
				{
					need_down = true;
				}
				//检测文件是否存在
				if (!MP4FileExists (path + suffix, item.address))
				{
					need_down = true;
				}

				if (need_down)
				{
					// Videos use a plain WWW, so they bypass the bundle cache and are kept only as
					// the file written below.
					wwwObj = new WWW (url + suffix);
					yield return wwwObj;
					if (wwwObj.isDone)
					{
						// Any request error ends the whole run: Fail fires, the coroutine stops,
						// and Complete is not called for this run.
						if (wwwObj.error != null)
						{
							Debug.Log ("error : " + wwwObj.error);
							Debug.Log ("error 1 : " + url + suffix);
							Fail ();
							wwwObj.Dispose ();
							wwwObj = null;
							yield break;
						}
						// Outside the initial load, the byte count is compared with realsize from
						// the YKQ or YJ config. A 900-byte body against realsize 1000 gives -100,
						// so Fail fires and nothing is written. A video with no config entry skips
						// the check.
						byte[] fileInfo = wwwObj.bytes;
						int len = fileInfo.Length;

						//如果是存储数据
						if (!isInitLoad)
						{
							//如果不相等，就清空
							if(MyGirl.dataMgr.stroy.IsYKQ())
							{
								//检测文件尺寸
								ConfigDefYKQ.YKQVideo _video = MyGirl.configMgr.ykq.GetVideo (item.address);
								if (_video != null)
								{
									Debug.Log("fileInfo.Length");
									Debug.Log(fileInfo.Length);
									Debug.Log("_video.realsize");
									Debug.Log(_video.realsize);
									if(fileInfo.Length - _video.realsize < 0)
									{
										Fail ();
										wwwObj.Dispose ();
										wwwObj = null;
										yield break;
									}
								}
							}else if(MyGirl.dataMgr.stroy.IsYJ())
							{
								//检测文件尺寸
								ConfigDefYJ.YJVideo _video = MyGirl.configMgr.yj.GetVideo (item.address);
								if (_video != null)
								{
									Debug.Log("fileInfo.Length");
									Debug.Log(fileInfo.Length);
									Debug.Log("_video.realsize");
									Debug.Log(_video.realsize);
									if(fileInfo.Length - _video.realsize < 0)
									{
										Fail ();
										wwwObj.Dispose ();
										wwwObj = null;
										yield break;
									}
								}
							}
						}

						//log
						PlayerPrefs.SetInt (item.address, item.version);
						//添加信息
						if (string.IsNullOrEmpty (PlayerPrefs.GetString (DataLoadingDef.LOADING_TYPE_LOCALMP4, string.Empty)))
						{
							// The version has just been recorded; now the address is appended once
							// to the LOCALMP4 list that StartLoading() reads back. The first name
							// is stored without a leading comma.
							PlayerPrefs.SetString (DataLoadingDef.LOADING_TYPE_LOCALMP4, item.address);
						} else
						{
							string _resList = PlayerPrefs.GetString (DataLoadingDef.LOADING_TYPE_LOCALMP4);
							string[] resArray = _resList.Split (',');
							bool _isNew = true;
							// Membership is an exact match against each split name, so a name that
							// is a prefix of another is still added.
							foreach (string name in resArray)
							{
								if (name.Equals (item.address))
								{
									_isNew = false;
									break;
								}
							}
							if (_isNew)
							{
								PlayerPrefs.SetString (DataLoadingDef.LOADING_TYPE_LOCALMP4, PlayerPrefs.GetString (DataLoadingDef.LOADING_TYPE_LOCALMP4) + "," + item.address);
							}
						}
						// Save writes the preferences to disk now instead of waiting for
						// application quit.
						PlayerPrefs.Save ();

						// len is the array's own length, so the whole body is written.
						CreateMp4File (path + suffix, fileInfo, len);
					}
					wwwObj.Dispose ();
					wwwObj = null;
				}

				// A video counts toward progress even when no download was needed. SaveVideo
				// records the local path in either case.
				currentProgress++;
				Progress ();
				MyGirl.resourcesMgr.load.SaveVideo(item.address, path + suffix);
			} else
			{
				string url = string.Empty;
				
				//进行创建
				if (item.type == DataLoadingDef.LOADING_TYPE_SYSTEM_CONFIG)
				{
					url = Path.Combine (url_config, item.address);
				} else
				{
					url = Path.Combine (url_res, item.address);
				}
				
				//版本加载
				url = url + "?ver=" + item.version;
				
				//有缓存的时候不需要下载
				wwwObj = WWW.LoadFromCacheOrDownload (url, item.version);
				yield return wwwObj;
				
				if (wwwObj.isDone)
				{
					////www请求错误
					if (wwwObj.error != null)
					{
						Debug.Log ("error : " + wwwObj.error);
						Debug.Log ("error 1 : " + url);
						Fail ();
						////组织流程
						yield break;
					}
					
					//log
					if (item.type == DataLoadingDef.LOADING_TYPE_RESOURCES)
					{
						//log
						if (PlayerPrefs.GetInt (item.address, 0) < item.version)
						{
							// The stored version is only ever raised, so a queued entry with an
							// older version leaves it as it is.
							PlayerPrefs.SetInt (item.address, item.version);
						}
						
						//添加信息
						if (string.IsNullOrEmpty (PlayerPrefs.GetString (DataLoadingDef.LOADING_TYPE_LOCALRES, string.Empty)))
						{
							// Same once-only append as for videos, but into the LOCALRES list that
							// StartLoading() merges back in.
							PlayerPrefs.SetString (DataLoadingDef.LOADING_TYPE_LOCALRES, item.address);
						} else
						{
							string _resList = PlayerPrefs.GetString (DataLoadingDef.LOADING_TYPE_LOCALRES);
							string[] resArray = _resList.Split (',');
							bool _isNew = true;
							foreach (string name in resArray)
							{
								if (name.Equals (item.address))
								{
									_isNew = false;
									break;
								}
							}
							if (_isNew)
							{
								PlayerPrefs.SetString (DataLoadingDef.LOADING_TYPE_LOCALRES, PlayerPrefs.GetString (DataLoadingDef.LOADING_TYPE_LOCALRES) + "," + item.address);
							}
						}
						
						PlayerPrefs.Save ();
					}

					Debug.Log ("item.address  " + item.address);

					//保存资源
					switch (item.type)
					{
						// Config and dialogue config bundles are read as text and then unloaded
						// with Unload(true). The other types pass the loaded bundle to
						// resourcesMgr.load without unloading it here.
						case DataLoadingDef.LOADING_TYPE_SYSTEM_CONFIG:
							MyGirl.resourcesMgr.load.SaveConfig (item.address, wwwObj.assetBundle.LoadAsset<TextAsset> (item.address).text);
							Debug.Log(wwwObj.assetBundle.LoadAsset<TextAsset> (item.address).text);
							wwwObj.assetBundle.Unload (true);
							break;
						case DataLoadingDef.LOADING_TYPE_RESOURCES:
							MyGirl.resourcesMgr.load.SaveResources (item.address, wwwObj.assetBundle);
							break;
						case DataLoadingDef.LOADING_TYPE_PREFAB:
							MyGirl.resourcesMgr.load.SavePrefab (item.address, wwwObj.assetBundle);
							break;
						case DataLoadingDef.LOADING_TYPE_DIALOGUE_CONFIG:
							MyGirl.resourcesMgr.load.SaveStoryConfig (item.address, wwwObj.assetBundle.LoadAsset<TextAsset> (item.address).text);
							wwwObj.assetBundle.Unload (true);
							break;
						case DataLoadingDef.LOADING_TYPE_ICON_ASSET:
							MyGirl.resourcesMgr.load.SaveIconResources (wwwObj.assetBundle);
							break;
						case DataLoadingDef.LOADING_TYPE_DIALOGUE_ASSET:
							MyGirl.resourcesMgr.load.SaveStoryAssetBundle (wwwObj.assetBundle);
							break;
					}

					// For bundles, the count and callback advance only after the asset has been
					// saved.
					currentProgress++;
					Progress ();
				}
				wwwObj.Dispose ();
				wwwObj = null;
			}
		}

		// Reached only after every queued item has succeeded.
		Complete ();
	}

	//完成
	private void Complete ()
	{
		// StartLoadingResidueRes does not set this flag itself, so it relies on this reset to run
		// outside initial-load mode.
		isInitLoad = false;
		if (loadingComplete != null)
		{
			loadingComplete ();
		}
	}

	//失败
	private void Fail ()
	{
		// Fail leaves isInitLoad as it was; only Complete and StartLoading(lists) clear it.
		if (loadingFail != null)
		{
			loadingFail ();
		}
	}

	//进度
	private void Progress ()
	{
		if (loadingProgress != null)
		{
			// Passes item counts, not a fraction, so listeners divide current by total themselves.
			loadingProgress (currentProgress, totalProgress);
		}
	}

	//获取进度
	public float GetProgress ()
	{
		// Returns the 0-to-1 progress of the active request. The first poll that sees 1 for a URL
		// returns 1 and remembers that URL; later polls of the same finished URL return 0. For
		// example, polls reading 0.4, 1, 1 return 0.4, 1, 0. With no request it returns 0.
		if (wwwObj != null)
		{
			float _progress = wwwObj.progress;
			if (_progress == 1 && wwwSameName != wwwObj.url)
			{
				wwwSameName = wwwObj.url;
			} else if (_progress == 1 && wwwSameName == wwwObj.url)
			{
				_progress = 0;
			}

			return _progress;
		}
		return 0;
	}

	//是否有http
	public bool IsHaveWWW ()
	{
		// True from the moment a request is created until it is disposed and cleared.
		if (wwwObj != null)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 创建mp4文件
	/// </summary>
	private void CreateMp4File (string path, byte[] info, int length)
	{
		// An existing file at the path is deleted first, then recreated and filled with the first
		// length bytes of info.
		FileStream stream;
		System.IO.FileInfo file = new System.IO.FileInfo (path);
		//文件是否存在
		if (file.Exists)
		{
			file.Delete ();
			///删除文件
			Debug.Log ("Mp4File : " + path + "  delete done");
		}
		
		stream = file.Create ();
		stream.Write (info, 0, length);
		stream.Close ();
		stream.Dispose ();
		stream = null;

		Debug.Log ("Mp4File : " + path + "  save done");
		// This clears only the parameter's reference; the caller's array is unaffected.
		info = null;
	}

	//mp4是否存在
	private bool MP4FileExists (string path, string name)
	{
		//如果不存在，false
		if (!File.Exists (path))
		{
			return false;
		}
		//如果是初始化模式
		if (!isInitLoad)
		{
			//如果不相等，就清空
			if(MyGirl.dataMgr.stroy.IsYKQ()){
				//检测文件尺寸
				System.IO.FileInfo fileInfo = new System.IO.FileInfo (path);
				// Outside the initial load, an existing file shorter than realsize in the YKQ or
				// YJ config counts as missing; for example, 800 bytes against realsize 1000
				// returns false. With no config entry, the file passes on existence alone.
				ConfigDefYKQ.YKQVideo _video = MyGirl.configMgr.ykq.GetVideo (name);
				if (_video != null)
				{
					Debug.Log("fileInfo.Length");
					Debug.Log(fileInfo.Length);
					Debug.Log("_video.realsize");
					Debug.Log(_video.realsize);
					if(fileInfo.Length - _video.realsize < 0)
					{
						return false;
					}
				}
			}else if(MyGirl.dataMgr.stroy.IsYJ()){
				//检测文件尺寸
				System.IO.FileInfo fileInfo = new System.IO.FileInfo (path);
				ConfigDefYJ.YJVideo _video = MyGirl.configMgr.yj.GetVideo (name);
				if (_video != null)
				{
					Debug.Log("fileInfo.Length");
					Debug.Log(fileInfo.Length);
					Debug.Log("_video.realsize");
					Debug.Log(_video.realsize);
					if(fileInfo.Length - _video.realsize < 0)
					{
						return false;
					}
				}
			}
		}
		//都检验完毕
		return true;
	}

	//剧情视频
	private void CheckVideoList ()
	{
		// Queues each configured YKQ or YJ video whose stored version is behind the config or for
		// which GetVideo returns an empty value. If neither IsYKQ nor IsYJ holds, nothing is
		// queued.
		if(MyGirl.dataMgr.stroy.IsYKQ()){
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
							DataLoadingInfo temp = new DataLoadingInfo ();
							temp.address = item.name;
							temp.type = DataLoadingDef.LOADING_TYPE_VIDEO;
							temp.version = item.version;
							loadingInfoList.Add (temp);
							resDic.Add (item.name, temp);
						}
					}
				}
			}
		}else if(MyGirl.dataMgr.stroy.IsYJ()){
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
							DataLoadingInfo temp = new DataLoadingInfo ();
							temp.address = item.name;
							temp.type = DataLoadingDef.LOADING_TYPE_VIDEO;
							temp.version = item.version;
							loadingInfoList.Add (temp);
							resDic.Add (item.name, temp);
						}
					}
				}
			}
		}
	}
	
	//剧情资源
	private void CheckResList ()
	{
		// Same test for story resources, using CheckResources instead of GetVideo. For example, a
		// held resource stored at version 2 is skipped when the config says 2 and queued when it
		// says 3.
		if(MyGirl.dataMgr.stroy.IsYKQ()){
			List<ConfigDefYKQ.YKQStoryRes> list = MyGirl.configMgr.ykq.GetResAllList ();
			if (list != null)
			{
				foreach (ConfigDefYKQ.YKQStoryRes item in list)
				{
					bool _hasRes = MyGirl.resourcesMgr.load.CheckResources (item.name);
					if (!_hasRes || PlayerPrefs.GetInt (item.name, 0) < item.version)
					{
						if (!resDic.ContainsKey (item.name))
						{
							DataLoadingInfo temp = new DataLoadingInfo ();
							temp.address = item.name;
							temp.type = DataLoadingDef.LOADING_TYPE_RESOURCES;
							temp.version = item.version;
							loadingInfoList.Add (temp);
							resDic.Add (item.name, temp);
						}
					}
				}
			}
		}else if(MyGirl.dataMgr.stroy.IsYJ()){
			List<ConfigDefYJ.YJStoryRes> list = MyGirl.configMgr.yj.GetResAllList ();
			if (list != null)
			{
				foreach (ConfigDefYJ.YJStoryRes item in list)
				{
					bool _hasRes = MyGirl.resourcesMgr.load.CheckResources (item.name);
					if (!_hasRes || PlayerPrefs.GetInt (item.name, 0) < item.version)
					{
						if (!resDic.ContainsKey (item.name))
						{
							DataLoadingInfo temp = new DataLoadingInfo ();
							temp.address = item.name;
							temp.type = DataLoadingDef.LOADING_TYPE_RESOURCES;
							temp.version = item.version;
							loadingInfoList.Add (temp);
							resDic.Add (item.name, temp);
						}
					}
				}
			}
		}
	}



	//剧情视频
	private void CheckVideo (string item, string _url)
	{
		// A video missing from the config is still queued when GetVideo gave an empty value, using
		// the stored version (0 if none). If it is missing from the config but has a value, it is
		// skipped.
		if(MyGirl.dataMgr.stroy.IsYKQ()){
			ConfigDefYKQ.YKQVideo video = MyGirl.configMgr.ykq.GetVideo (item);
			if ((video != null && PlayerPrefs.GetInt (item, 0) < video.version) || string.IsNullOrEmpty (_url))
			{
				if (!resDic.ContainsKey (item))
				{
					DataLoadingInfo temp = new DataLoadingInfo ();
					temp.address = item;
					temp.type = DataLoadingDef.LOADING_TYPE_VIDEO;
					temp.version = video != null ? video.version : PlayerPrefs.GetInt (item, 0);
					loadingInfoList.Add (temp);
					resDic.Add (item, temp);
				}
			}
		}else if(MyGirl.dataMgr.stroy.IsYJ()){
			ConfigDefYJ.YJVideo video = MyGirl.configMgr.yj.GetVideo (item);
			if ((video != null && PlayerPrefs.GetInt (item, 0) < video.version) || string.IsNullOrEmpty (_url))
			{
				if (!resDic.ContainsKey (item))
				{
					DataLoadingInfo temp = new DataLoadingInfo ();
					temp.address = item;
					temp.type = DataLoadingDef.LOADING_TYPE_VIDEO;
					temp.version = video != null ? video.version : PlayerPrefs.GetInt (item, 0);
					loadingInfoList.Add (temp);
					resDic.Add (item, temp);
				}
			}
		}
	}

	//剧情资源
	private void CheckRes (string item, bool _hasRes)
	{
		// res.version is read without a null check, so every name passed in needs an entry in the
		// active story's resource config.
		if(MyGirl.dataMgr.stroy.IsYKQ()){
			ConfigDefYKQ.YKQStoryRes res = MyGirl.configMgr.ykq.GetRes (item);
			if (!_hasRes || PlayerPrefs.GetInt (item, 0) < res.version)
			{
				if (!resDic.ContainsKey (item))
				{
					DataLoadingInfo temp = new DataLoadingInfo ();
					temp.address = item;
					temp.type = DataLoadingDef.LOADING_TYPE_RESOURCES;
					temp.version = res.version;
					loadingInfoList.Add (temp);
					resDic.Add (item, temp);
				}
			}
		}else if(MyGirl.dataMgr.stroy.IsYJ()){
			ConfigDefYJ.YJStoryRes res = MyGirl.configMgr.yj.GetRes (item);
			if (!_hasRes || PlayerPrefs.GetInt (item, 0) < res.version)
			{
				if (!resDic.ContainsKey (item))
				{
					DataLoadingInfo temp = new DataLoadingInfo ();
					temp.address = item;
					temp.type = DataLoadingDef.LOADING_TYPE_RESOURCES;
					temp.version = res.version;
					loadingInfoList.Add (temp);
					resDic.Add (item, temp);
				}
			}
		}
	}
}
