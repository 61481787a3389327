/*
 * Tab bar for the shop. Init gives the first three buttons the types RMB, MONEY and EQUIP in list
 * order. BtnSelect selects the button with the matching type and unselects all the others.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//商店按钮栏
public class YJUiShopBtnBar : MonoBehaviour
{
	public enum BtnType
	{
		NULL = 0,
		RMB,	//rmb
		MONEY,	//金币
		EQUIP,	//装备
	}

	public Image bgImg;
	public List<YJUiShopBtnBarBtn> btnList;


	//*****************************
	//public function

	public void Init()
	{
		if (btnList != null) {
			List<BtnType> _typeList = new List<BtnType> (){ BtnType.RMB, BtnType.MONEY, BtnType.EQUIP };
			for (int i = 0; i < btnList.Count; i++) {
				btnList[i].Init ();
				// Any button past the third keeps type NULL after Init.
				if (i < _typeList.Count) {
					btnList [i].SetData (_typeList [i]);
				}
			}
		}
	}

	public void Clear()
	{
	}

	public void UpdateUi()
	{
	}

	//按钮点击
	public void BtnSelect(BtnType _btnType)
	{
		if (btnList != null) {
			for (int i = 0; i < btnList.Count; i++) {
				// With NULL or an unmatched type, every button is unselected and no page opens.
				if (btnList [i].GetBtnType () == _btnType) {
					btnList [i].Select ();
				} else {
					btnList [i].Unselect ();
				}
			}
		}
	}

	public float GetWidth()
	{
		return bgImg.rectTransform.rect.width;
	}
}
