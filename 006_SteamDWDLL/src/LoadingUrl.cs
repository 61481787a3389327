/*
 * Downloads one texture at a time from a path relative to the saved resources URL. It reports the
 * result, together with the caller's original path, through loadingComplete or loadingFail.
 */
using UnityEngine;
using System.Collections;
using System.IO;

//加载地址
public class LoadingUrl : MonoBehaviour
{
	//加载委托
	public  delegate void LoadingFunction (Texture _texture, string _url);
	/// <summary>
	/// 加载完成
	/// </summary>
	public LoadingFunction loadingComplete;
	/// <summary>
	/// 加载失败
	/// </summary>
	public LoadingFunction loadingFail;

	//加载地址
	private string loadingUrl;
	
	private string originalUrl;

	private Texture loadingTexture;

	private bool isLoading;
	public void Init ()
	{
		isLoading = false;
	}

	public void StartLoadingTexture (string _url)
	{
		if (!string.IsNullOrEmpty (_url)) {
						isLoading = true;
						// The relative path is kept so callbacks can be matched to requests.
						// Starting a second load before the first ends overwrites both fields.
						loadingUrl = Path.Combine (MyGirl.dataMgr.loading.GetResourcesUrlAddress (), _url);
						originalUrl = _url;
						StartCoroutine ("LoadingTexture");
				} else if (loadingFail != null) {
						// An empty path fails at once with both arguments null, and isLoading is
						// left unchanged.
						loadingFail (null, null);
				}
	}

	private IEnumerator LoadingTexture ()
	{
		WWW _www = new WWW (loadingUrl);

		yield return _www;

		if (_www.isDone) {
			if (string.IsNullOrEmpty (_www.error)) {
				//图片加载完毕
				if (loadingComplete != null) {
						//图片加载成功
						loadingComplete (_www.texture, originalUrl);
				}
			} else if (loadingFail != null) {
					loadingFail (null, originalUrl);
			}

			isLoading = false;
		}
		_www.Dispose ();
	}

	//是否在加载
	public bool IsLoading ()
	{
		return isLoading;
	}
}
