/*
 * Builds and places one button per choice of a story entry, under this object. CreateList destroys
 * the old buttons, then stacks the new ones downward when the story scene type is 1, or lays them
 * left to right rotated 90 degrees when it is 2. Each button gets its choice and the entry's
 * nextid. Open only shows the list; Close hides it and, unless told otherwise, also destroys the
 * buttons.
 */
using System;
using static ConfigDefYJ;
using System.Collections.Generic;
using UnityEngine;

public class YJUiStroyPlotSelectList : MonoBehaviour
{
    public YJUiStroyPlotSelectListBtn selectBtnPrefab;                      // 选择按钮 预制体
    private List<YJUiStroyPlotSelectListBtn> btnList = new List<YJUiStroyPlotSelectListBtn>();     // 按钮图片

    // 初始化
    public void Init()
    {
        Close();
    }
    // 清理
    public void Clear()
    {
        // Buttons are destroyed immediately, so a rebuild in the same frame never sits on top of
        // old ones.
        for (int i = 0, max = btnList.Count; i < max; ++i)
        {
            DestroyImmediate(btnList[i].gameObject);
        }
        btnList.Clear();
    }
    // 打开
    public void Open()
    {
        gameObject.SetActive(true);
    }
    // 关闭
    public void Close(bool _isClear = true)
    {
        // Close(false) hides the list but keeps its buttons for a later Open.
        if(_isClear) {
            Clear();
        }
        gameObject.SetActive(false);
    }
    // 设置数据
    public void SetData(YJStory _stroyConfig)
    {
        CreateList(_stroyConfig);
    }
    // 创建列表
    private void CreateList(YJStory _stroyConfig)
    {
        Clear();
        if (_stroyConfig != null && _stroyConfig.textselect != null && _stroyConfig.textselect.Count > 0 && selectBtnPrefab != null)
        {
            float width = selectBtnPrefab.GetWidth();
            float height = selectBtnPrefab.GetHeight();
            // 水平
            float x = 0;
            if (_stroyConfig.textselect.Count % 2 == 0)
            {
                // x mirrors y with the opposite sign. It also steps by height, because these
                // buttons are turned 90 degrees.
                x = 0 - height * (_stroyConfig.textselect.Count / 2);
            }else {
                x = 0 - (height * (_stroyConfig.textselect.Count / 2) + height / 2);
            }
            // 垂直
            float y = 0;
            // The start is half the total span. For height 60 and 3 choices, y is 60*1+30 = 90, so
            // the buttons land at 90, 30 and -30. For 4 choices, y is 120, giving 120, 60, 0 and
            // -60.
            if (_stroyConfig.textselect.Count % 2 == 0)
            {
                y = height * (_stroyConfig.textselect.Count / 2);
            }
            else
            {
                y = height * (_stroyConfig.textselect.Count / 2) + height / 2;
            }

            for (int i = 0, max = _stroyConfig.textselect.Count; i < max; ++i)
            {
                GameObject obj = UnityEngine.Object.Instantiate(selectBtnPrefab.gameObject, transform);
                obj.transform.localScale = Vector3.one;
                YJUiStroyPlotSelectListBtn btn = obj.GetComponent<YJUiStroyPlotSelectListBtn>();
                btn.Init();
                // Other scene types leave each button at the prefab's own position.
                if(MyGirl.sceneMgr.yj.ui.stroy.GetSceneType() == 1) {
                    obj.transform.localPosition = new Vector3(0, y, 0);
                    y -= height;
                }else if(MyGirl.sceneMgr.yj.ui.stroy.GetSceneType() == 2) {
                    obj.transform.localPosition = new Vector3(x, 0, 0);
                    obj.transform.localEulerAngles = new Vector3(0, 0, 90);
                    x += height;
                }
                btn.SetStroyData(_stroyConfig.textselect[i], _stroyConfig.nextid);
                btnList.Add(btn);
            }
        }
    }
}
