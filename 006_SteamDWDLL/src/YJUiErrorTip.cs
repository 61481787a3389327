/*
 * Turns a failed server result code into a message for the player and shows it through the shared
 * tip dialog at MyGirl.sceneMgr.yj.ui.tip. Each failure method starts from a prefix for its action
 * (shop purchase, event, stage, wardrobe unlock, level-up, draw, memory unlock, gallery purchase).
 * It then appends a reason chosen by the negative code and picks a dialog variant: diamond
 * shortages use OpenShopDiamond, gold shortages OpenShopMoney, the stage stamina shortage
 * OpenShopEquip, the event star shortage OpenStroyLineToChapter, and everything else Open1. A code
 * with no listed reason is appended as its number. The class has no fields, and Init and Close
 * only call the empty Clear.
 */
using UnityEngine;
using UnityEngine.UI;


//==========================================================================================
//
//  错误提示信息
//
//==========================================================================================
public class YJUiErrorTip : MonoBehaviour
{
    //--------------------------------------------------------------
    public void Init()
    {
        Clear();
    }

    //--------------------------------------------------------------
    public void Run(float _time)
    {
    }

    //--------------------------------------------------------------
    public void Clear()
    {
    }

    //--------------------------------------------------------------
    public void UpdateUi()
    {
    }

    //--------------------------------------------------------------
    public void Close()
    {
        Clear();
    }

	//--------------------------------------------------------------
	public void EquipUseFail(int _result)
    {
		// There is no reason table here, so the raw code always follows the prefix: a result of -2
		// shows the prefix followed by "-2".
		string str = "道具使用失敗：" + _result.ToString();
		MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
	}

    //--------------------------------------------------------------
    public void ShopBuyFail(int _result)
    {
        // The same code means different things in each method: -3 here is a diamond shortage, in
        // StartStroyFail a star shortage, and in CharacterLevelUpFail an invalid character.
        string str = "購買失敗：";
        if (_result == -1)
        {
            str += "道具不存在";
			MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
		}
        else if (_result == -2)
        {
            str += "id不对";
		    MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if( _result == -3)
        {
            // Codes -3 and -6 give the same diamond-shortage text, and both open the diamond-shop
            // variant of the tip.
            str += "鉆石不足";
		    MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond(str, true, true);
        }
        else if( _result == -6)
        {
            str += "鉆石不足";
		    MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond(str, true, true);
        }
        else if (_result == -7)
        {
            str += "金幣不足";
            MyGirl.sceneMgr.yj.ui.tip.OpenShopMoney(str, true, true);
        }
        else
        {
            // Fallback for unlisted codes such as -4 or -5, which get no reason text and use the
            // plain Open1 dialog.
            str += _result.ToString();
		    MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
    }

    //--------------------------------------------------------------
    public void StartStroyFail(int _result)
    {
        string str = "事件進行失敗：";
        if (_result == -2)
        {
            str += "事件已进行";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -3)
        {
            // Only this reason opens OpenStroyLineToChapter, whose message tells the player to
            // collect stars in the stages.
            str += "星數不足，快去關卡收集噢！";
            MyGirl.sceneMgr.yj.ui.tip.OpenStroyLineToChapter(str, true, true);
        }
        else if (_result == -5)
        {
            str += "事件不存在";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else
        {
            str += _result.ToString();
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
    }

    //--------------------------------------------------------------
    public void ChapterFinishFail(int _result)
    {
        string str = "關卡進行失敗：";
        if (_result == -1)
        {
            str += "關卡id为0";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -2)
        {
            str += "出战人物不存在";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -3)
        {
            str += "關卡不存在";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -4)
        {
            str += "關卡数据异常";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -5)
        {
            // The stamina shortage is the only case in this class that opens the OpenShopEquip
            // variant.
            str += "體力不足";
            MyGirl.sceneMgr.yj.ui.tip.OpenShopEquip(str, true, true);
        }
        else
        {
            str += _result.ToString();
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
    }

    //--------------------------------------------------------------
    public void CompanyWardrobeBuyFail(int _result)
    {
        // For wardrobe unlocks, -3 (diamonds) and -5 (gold) each open their matching shop tip,
        // while an item shortage (-4) has no shop shortcut and uses Open1.
        string str = "衣橱解鎖失敗：";
        if (_result == -1)
        {
            str += "id不对";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -2)
        {
            str += "不存在";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -3)
        {
            str += "鉆石不足";
            MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond(str, true, true);
        }
        else if (_result == -4)
        {
            str += "道具不足";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -5)
        {
            str += "金幣不足";
            MyGirl.sceneMgr.yj.ui.tip.OpenShopMoney(str, true, true);
        }
        else if (_result == -7)
        {
            str += "价格错误";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else
        {
            str += _result.ToString();
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
    }

    //--------------------------------------------------------------
    public void CharacterLevelUpFail(int _result)
    {
        // Here -2 is the gold shortage, whereas CompanyWardrobeBuyFail uses -5 and ShopBuyFail -7,
        // so codes cannot be carried from one table to another.
        string str = "升級失敗：";
        if (_result == -1)
        {
            str += "經驗不足";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -2)
        {
            str += "金幣不足";
            MyGirl.sceneMgr.yj.ui.tip.OpenShopMoney(str, true, true);
        }
        else if (_result == -3)
        {
            str += "无效人物";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -4)
        {
            str += "已满级";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else
        {
            str += _result.ToString();
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
    }

    //--------------------------------------------------------------
    public void LuckDrawFail(int _result)
    {
        // Only -1 and -2 have reasons for draws; -2 is the diamond shortage that opens the diamond
        // shop tip.
        string str = "抽獎失敗：";
        if (_result == -1)
        {
            str += "id不正确";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -2)
        {
            str += "鉆石不足";
            MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond(str, true, true);
        }
        else
        {
            str += _result.ToString();
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
    }

    //--------------------------------------------------------------
    public void GalleryHYUnlockFail(int _result)
    {
        // The HY unlock has one listed failure, -1 for lacking diamonds; YJUiGallery.UnlockHYFail
        // forwards its result here.
        string str = "回憶解鎖失敗：";
        if (_result == -1)
        {
            str += "鉆石不足";
            MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond(str, true, true);
        }
        else
        {
            str += _result.ToString();
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
    }

    //--------------------------------------------------------------
    public void GalleryBuyMomeryFail(int _result)
    {
        // Handles the gallery video purchase results that YJUiGallery.BuyMomeryFail forwards.
        // Codes -3 and -6 are both diamond shortages and -8 is the gold shortage. The item
        // shortage (-4) has no shop shortcut.
        string str = "解鎖失敗：";
        if (_result == -1)
        {
            str += "不能同时购买两种";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -2)
        {
            str += "不存在videoid";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -3)
        {
            str += "鉆石不足";
            MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond(str, true, true);
        }
        else if (_result == -4)
        {
            str += "道具不足";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -5)
        {
            str += "不能购买";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -6)
        {
            str += "鉆石不足";
            MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond(str, true, true);
        }
        else if (_result == -7)
        {
            str += "价格设置出错";
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
        else if (_result == -8)
        {
            str += "金幣不足";
            MyGirl.sceneMgr.yj.ui.tip.OpenShopMoney(str, true, true);
        }
        else
        {
            str += _result.ToString();
            MyGirl.sceneMgr.yj.ui.tip.Open1(str, true, true);
        }
    }
}
