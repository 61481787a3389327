/*
 * Holds the login scene's background VideoClip, assignable in the Inspector; Init does nothing.
 */
using UnityEngine;
using UnityEngine.Video;

// 场景 - 登陆 - 资源
public class SceneLoginResources : MonoBehaviour 
{
	public VideoClip bgVideo;

	public void Init()
	{

	}
}
