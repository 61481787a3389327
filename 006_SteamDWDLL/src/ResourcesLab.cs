using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposes Unity object references as public fields: the canvas scaler and root, the scene objects,
/// the video players, the tips, the wait mask and the button sound. Init does nothing.
/// </summary>
public class ResourcesLab : MonoBehaviour
{
	
	public CanvasScaler canvasScaler;
	
	public GameObject canvasRoot;
	
	public GameObject sceneLoginObj;
	
	public GameObject sceneStroyListObj;
	
	public GameObject sceneStartAndLoadingObj;

	public GameObject myVideoPlayerObj;
	
	public GameObject myRawImgVideoPlayerObj;
	
	public GameObject mouseTipObj;
	
	public GameObject tipObj;

	public GameObject tipObj1;
	
	public GameObject waitMaskObj;
	
	public AudioClip btnSound;
	
	public GameObject sceneStroyYKQObj;

	public GameObject sceneStroyYJObj;

	public ResourcesLab ()
	{
	}

	public void Init ()
	{
		
	}
}
