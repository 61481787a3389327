/*
 * Shows and hides the exchange panel's GameObject and nothing more. Init closes the panel so it
 * starts hidden, Open and Close each run the empty Clear before switching activity, and UpdateUi
 * does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

//==========================================================================================
//
//  兑换
//
//==========================================================================================
public class YJUiExchange : MonoBehaviour
{
    //--------------------------------------------------------------
    public void Init()
    {
        Close();
    }

    //--------------------------------------------------------------
    public void Clear()
    {

    }

    //--------------------------------------------------------------
    public void Open()
    {
        Clear();

        this.gameObject.SetActive(true);
    }

    //--------------------------------------------------------------
    public void Close()
    {
        Clear();

        this.gameObject.SetActive(false);
    }

    //--------------------------------------------------------------
    public void UpdateUi()
    {
    }
}
