/*
 * Shows the wardrobe loading overlay: a fill bar driven by a 0 to 1 progress value under a fixed
 * localized caption.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiLoadingWardrobePage : MonoBehaviour
{
    public Image progressBar;
    public Text progressText;

    public void Init()
    {
        progressBar.fillAmount = 0f;
        progressText.text = MyGirl.language.ykq.Wardrobe(1);
    }

    public void SetProgress(float _progress)
    {
        progressBar.fillAmount = _progress;
    }
}
