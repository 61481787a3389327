/*
 * Holds three scene object references assigned in the editor; Init does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YJUiGuideRes : MonoBehaviour {

    public GameObject indexStroyLintBtn;
    public GameObject stroyLineLoveBtn;
    public GameObject settlementOkBtn;

    /**
     * 初始化
     */
    public void Init() {
        
    }
}
