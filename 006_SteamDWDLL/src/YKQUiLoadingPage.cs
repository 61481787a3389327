/*
 * Shows the general loading screen: a background texture, a percentage caption and a fill bar, all
 * driven by a 0 to 1 progress value. A config flag of 1 hides the bar and caption, leaving only
 * the background.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiLoadingPage : MonoBehaviour
{
    public RawImage bgImg;
    public Text progressText;
    public Image progressBarBg;
    public Image progressBar;

    public void Init()
    {
        List<string> strList = new List<string>();
        strList.Add("0");
        progressText.text = MyGirl.language.ykq.Loading(1, strList);
        progressBar.fillAmount = 0f;

        bgImg.texture = MyGirl.sceneMgr.ykq.resources.GetLoadingBgTexture();
        bgImg.SetNativeSize();

        if (MyGirl.configMgr.ykq.GetYKQBase().isCloseGameLoadingBar == 1)
        {
            progressBarBg.gameObject.SetActive(false);
            progressBar.gameObject.SetActive(false);
            progressText.gameObject.SetActive(false);
        }
    }

    public void SetProgress(float _progress)
    {
        // The percent text is cut to five characters, so 0.123456 gives 12.34 and 1 gives 100.
        string str = (_progress * 100f).ToString();
        if (str.Length > 5)
        {
            str = str.Substring(0, 5);
        }

        List<string> strList = new List<string>();
        strList.Add(str);
        progressText.text = MyGirl.language.ykq.Loading(1, strList);
        progressBar.fillAmount = _progress;
    }
}
