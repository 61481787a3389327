/*
 * Marker placed along the chapter score bar. SetData prints one score threshold, and Init, Open
 * and Close blank the text through Clear.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YJUiChapterAnimationArrow : MonoBehaviour 
{
	public Text scoreText;

	public void Init()
	{
		Close ();
	}

	public void Clear()
	{
		scoreText.text = string.Empty;
	}

	public void Open()
	{
		Clear ();
		gameObject.SetActive (true);
	}

	public void Close()
	{
		Clear ();
		gameObject.SetActive (false);
	}

	public void SetData(int _score)
	{
		scoreText.text = _score.ToString ();
	}
}
