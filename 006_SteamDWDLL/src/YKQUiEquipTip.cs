/*
 * Holds a tip panel whose description text is blanked by Init and replaced by SetDesc.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEquipTip:MonoBehaviour
{
    public Image tipImg = null;
    public Text descText = null;

    public void Init()
    {
        descText.text = string.Empty;
    }
    
    public void SetDesc(string _desc)
    {
        descText.text = _desc;
    }
}
