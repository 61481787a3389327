/*
 * Holds the resource components: Init fetches and initialises the ResourcesLab on the same
 * GameObject, then creates and initialises a ResourcesLoad.
 */
using UnityEngine;

public class ResourcesMgr : MonoBehaviour 
{
	public ResourcesLab lab;
	public ResourcesLoad load;

	public void Init()
	{
		lab = gameObject.GetComponent<ResourcesLab>();
		lab.Init();

        load = new ResourcesLoad();
        load.Init();
    }

	public void Run(float _time)
	{

	}
}
