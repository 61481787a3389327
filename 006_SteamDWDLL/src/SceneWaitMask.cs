/*
 * Shows a wait overlay built from MyGirl.resourcesMgr.lab.waitMaskObj under the parent and z
 * offset stored by SetData, which must come first or Open and OpenOnlyMask create nothing. Open
 * shows a tip text and a row of dots that Run advances once per second. OpenOnlyMask shows the
 * overlay with both texts hidden. Only one overlay exists at a time, and Clear destroys it so the
 * next open builds a new one.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneWaitMask : MonoBehaviour
{
    private Transform root;
    private float posZ = 0;
    private GameObject mask;
    private Text waitText;
    private Text tipText;
    private int waitStringCount = 0;
    /// <summary>
    /// Time of the last dot step; Open seeds it from Time.time, so the _time given to Run must be
    /// on that same clock.
    /// </summary>
    private float startWaitTime = 0;

    public void Init()
    {

    }

    public void Run(float _time)
    {
        if(waitText != null)
        {
            // At most one step per call: the count runs from 1 to 6 and shows that many dots, and
            // the seventh step resets it to 0 with empty text, giving ".", "..", up to "......",
            // then "" over seven seconds.
            if(_time - startWaitTime >= 1.0f)
            {
                startWaitTime = _time;
                waitStringCount += 1;
                waitText.text = string.Empty;
                if (waitStringCount > 6)
                {
                    waitStringCount = 0;
                }
                else
                {
                    for (int i = 0; i < waitStringCount; ++i)
                    {
                        waitText.text += ".";
                    }
                }
            }
        }
    }

    public void Open(string _tip = "")
    {
        // If the overlay is already open, only the tip text changes; the dots and the timer keep
        // running.
        if(mask == null)
        {
            if (MyGirl.resourcesMgr.lab.waitMaskObj != null && root != null)
            {
                waitStringCount = 0;
                startWaitTime = Time.time;

                mask = GameObject.Instantiate(MyGirl.resourcesMgr.lab.waitMaskObj, root);
                mask.transform.localScale = Vector3.one;
                mask.transform.localPosition = new Vector3(0, 0, posZ);
                // The prefab needs children named WaitText and TipText with Text components; if
                // Find returns null, GetComponent throws a NullReferenceException.
                waitText = mask.transform.Find("WaitText").GetComponent<Text>();
                waitText.text = string.Empty;
                tipText = mask.transform.Find("TipText").GetComponent<Text>();
                if (string.IsNullOrEmpty(_tip))
                {
                    tipText.text = "等待中";
                }
                else
                {
                    tipText.text = _tip;
                }
            }
        }
        else
        {
            if(tipText != null)
            {
                if (string.IsNullOrEmpty(_tip))
                {
                    tipText.text = "等待中";
                }
                else
                {
                    tipText.text = _tip;
                }
            }
        }
    }

    public void OpenOnlyMask()
    {
        if (mask == null)
        {
            if (MyGirl.resourcesMgr.lab.waitMaskObj != null && root != null)
            {
                waitStringCount = 0;
                startWaitTime = Time.time;

                mask = GameObject.Instantiate(MyGirl.resourcesMgr.lab.waitMaskObj, root);
                mask.transform.localScale = Vector3.one;
                mask.transform.localPosition = new Vector3(0, 0, posZ);
                waitText = mask.transform.Find("WaitText").GetComponent<Text>();
                waitText.gameObject.SetActive(false);
                tipText = mask.transform.Find("TipText").GetComponent<Text>();
                tipText.gameObject.SetActive(false);
            }
        }
        else
        {
            if (mask != null)
            {
                waitText.gameObject.SetActive(false);
                tipText.gameObject.SetActive(false);
            }
        }
    }

    public void Clear()
    {
        waitText = null;
        tipText = null;

        if(mask != null)
        {
            GameObject.DestroyImmediate(mask);
            mask = null;
        }
    }

    public void SetData(Transform _root, float _posZ = 0)
    {
        // Only the next overlay created uses these values; an overlay that is already open is not
        // moved.
        root = _root;
        posZ = _posZ;
    }
}
