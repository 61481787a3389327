/*
 * Shows a click marker: each left-button press removes any current marker and places a copy of the
 * lab's mouse tip prefab under the canvas root at the pressed point. Run removes the marker once a
 * second of the time passed in has gone by since the press.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MouseMgr : MonoBehaviour
{
    GameObject mouseTip = null;
    private const float TIP_Z = -20f;
    private const float TIP_TIME = 1f;
    float startTime = 0;

    public void Init()
    {}

    public void Clear()
    {
        startTime = 0;
        if (mouseTip != null)
            GameObject.Destroy(mouseTip);
        mouseTip = null;
    }
    
    public void Run(float _time)
    {
        if (Input.GetMouseButtonDown(0))
        {
            this.Clear();

            // The timer restarts on every press, even when the prefab or canvas is missing and no
            // marker is made.
            startTime = _time;
            if (MyGirl.resourcesMgr.lab.mouseTipObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                Canvas cCanvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
                if (cCanvas != null)
                {
                    // Converts the screen point into the canvas root's local space using the
                    // canvas camera, so the marker lands under the cursor.
                    RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), Input.mousePosition, cCanvas.worldCamera, out Vector2 cPos);
                    mouseTip = GameObject.Instantiate(MyGirl.resourcesMgr.lab.mouseTipObj, MyGirl.resourcesMgr.lab.canvasRoot.transform); 
                    mouseTip.transform.localScale = Vector3.one;
                    mouseTip.transform.localPosition = new Vector3(cPos.x, cPos.y, TIP_Z);
                }
            }
        }

        if (mouseTip != null && (_time - startTime) >= TIP_TIME)
        {
            this.Clear();
        }
    }
}
