/*
 * Prize popup that is hidden after Init and only toggles its own visibility; Close calls Clear,
 * which is empty, before hiding.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class YJUiPopPrize : MonoBehaviour
{
	public void Init()
	{
		Close ();
	}

	public void Run(float _time)
	{
	}

	public void Clear()
	{
	}

	public void UpdateUi()
	{
	}

	public void Open()
	{
		gameObject.SetActive (true);
	}

	public void Close()
	{
		Clear ();

		gameObject.SetActive (false);
	}
}
