using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposes the size of the button's image so callers can lay out around it; btnImg must be assigned
/// before GetWidth or GetHeight is called.
/// </summary>
public class MyButton : MonoBehaviour
{

    /// <summary>
    /// 按钮的图片
    /// </summary>
    public Image btnImg = null;

    /// <summary>
    /// Empty on purpose; there is nothing to set up yet, and callers may already call it.
    /// </summary>
    public void Init()
    {
      
    }

    /// <summary>
    /// 获取宽度
    /// </summary>
    /// <returns></returns>
    public float GetWidth()
    {
        // Uses the rect, so the value is in local units before any scale is applied.
        return btnImg.rectTransform.rect.width;
    }

    /// <summary>
    /// 获取高度
    /// </summary>
    /// <returns></returns>
    public float GetHeight()
    {
        return btnImg.rectTransform.rect.height;
    }
}
