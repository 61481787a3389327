/*
 * Turns numeric failure results from game operations into tip messages. Each method starts from a
 * fixed language entry for its operation, then appends a second entry picked by the result code,
 * or the code's digits when no branch matches, and opens the tip through the scene manager. A few
 * cases differ: some codes hand off to the calendar tip's NotEnoughAttribute and open no tip, and
 * two methods return the text and can skip the tip. One method registers an OK handler first, and
 * EventCancelFail appends nothing for unknown codes.
 */
using UnityEngine;
public class YKQUiErrorTip : MonoBehaviour
{
    public void Init()
    {

    }

    public void Clear()
    {

    }

    /// <summary>
    /// For example, a _result of -3 gives Error(1) followed by Error(4), while an unmapped value
    /// such as 3 gives Error(1) followed by "3".
    /// </summary>
    public void EventArrangeFail(sbyte _result, int _eventID)
    {
        string failStr = MyGirl.language.ykq.Error(1);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(2);
        }
        else if (_result == -2)
        {
            failStr += MyGirl.language.ykq.Error(3);
        }
        else if (_result == -3)
        {
            failStr += MyGirl.language.ykq.Error(4);
        }
        else if (_result == -4)
        {
            failStr += MyGirl.language.ykq.Error(5);
        }
        else if (_result == -5)
        {
            failStr += MyGirl.language.ykq.Error(6);
        }
        else if (_result == -6)
        {
            failStr += MyGirl.language.ykq.Error(7);
        }
        else if (_result == -7)
        {
            failStr += MyGirl.language.ykq.Error(8);
        }
        else if (_result == -8)
        {
            failStr += MyGirl.language.ykq.Error(9);
        }
        else if (_result == -9)
        {
            failStr += MyGirl.language.ykq.Error(10);
        }
        else if (_result == -10)
        {
            failStr += MyGirl.language.ykq.Error(11);
        }
        else if (_result == -11)
        {
            failStr += MyGirl.language.ykq.Error(12);
        }
        else if (_result == -12)
        {
            // For -12 the message is built but no tip opens: the calendar tip's NotEnoughAttribute
            // receives _eventID instead, and the method returns before OpenTip.
            failStr += MyGirl.language.ykq.Error(13);

            MyGirl.sceneMgr.ykq.ui.calendar.tip.NotEnoughAttribute(_eventID);
            
            return;
        }
        else
        {
            failStr += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

    /// <summary>
    /// Only codes -1 to -4 add text, so any other code leaves the tip showing just the Error(14)
    /// prefix.
    /// </summary>
    public void EventCancelFail(sbyte _result)
    {
        string failStr = MyGirl.language.ykq.Error(14);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(15);
        }
        else if (_result == -2)
        {
            failStr += MyGirl.language.ykq.Error(16);
        }
        else if (_result == -3)
        {
            failStr += MyGirl.language.ykq.Error(17);
        }
        else if (_result == -4)
        {
            failStr += MyGirl.language.ykq.Error(18);
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

    /// <summary>
    /// Some codes reuse entries from EventArrangeFail: -3 adds Error(9) and -6 adds Error(8),
    /// matching that method's -8 and -7 cases.
    /// </summary>
    public void EventRunFail(sbyte _result)
    {
        string failStr = MyGirl.language.ykq.Error(19);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(20);
        }
        else if (_result == -2)
        {
            failStr += MyGirl.language.ykq.Error(21);
        }
        else if (_result == -3)
        {
            failStr += MyGirl.language.ykq.Error(9);
        }
        else if (_result == -4)
        {
            failStr += MyGirl.language.ykq.Error(22);
        }
        else if (_result == -5)
        {
            // Like EventArrangeFail's -12 case, this skips the tip. Because no ID is passed in, it
            // takes the event ID from the calendar data's current event.
            failStr += MyGirl.language.ykq.Error(13);

            MyGirl.sceneMgr.ykq.ui.calendar.tip.NotEnoughAttribute(MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent().eventID);

            return;
        }
        else if (_result == -6)
        {
            failStr += MyGirl.language.ykq.Error(8);
        }
        else
        {
            failStr += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

    /// <summary>
    /// For example, -2 gives Error(23) then Error(24), and -5 gives Error(23) then "-5".
    /// </summary>
    public void ExchangeFail(sbyte _result)
    {
        string failStr = MyGirl.language.ykq.Error(23);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(9);
        }
        else if (_result == -2)
        {
            failStr += MyGirl.language.ykq.Error(24);
        }
        else if (_result == -3)
        {
            failStr += MyGirl.language.ykq.Error(25);
        }
        else if (_result == -4)
        {
            failStr += MyGirl.language.ykq.Error(26);
        }
        else
        {
            failStr += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

    public void ReStartFail(int _result)
    {
        string failStr = MyGirl.language.ykq.Error(27);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(40);
        }
        else
        {
            failStr += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

    /// <summary>
    /// Codes -5 to -8 and -10 are not mapped, so like any other unlisted code they append their
    /// digits.
    /// </summary>
    public void LinkPhoneFail(int _result)
    {
        string failStr = MyGirl.language.ykq.Error(28);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(29);
        }
        else if (_result == -2)
        {
            failStr += MyGirl.language.ykq.Error(30);
        }
        else if (_result == -3)
        {
            failStr += MyGirl.language.ykq.Error(31);
        }
        else if (_result == -4)
        {
            failStr += MyGirl.language.ykq.Error(32);
        }
        else if (_result == -9)
        {
            failStr += MyGirl.language.ykq.Error(33);
        }
        else if (_result == -11)
        {
            failStr += MyGirl.language.ykq.Error(34);
        }
        else
        {
            failStr += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

    public void LinkWeiXinFail(int _result)
    {
        string failStr = MyGirl.language.ykq.Error(35);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(36);
        }
        else if (_result == -2)
        {
            failStr += MyGirl.language.ykq.Error(33);
        }
        else if (_result == -11)
        {
            failStr += MyGirl.language.ykq.Error(34);
        }
        else
        {
            failStr += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

    /// <summary>
    /// Returns the composed message in every case, and passing false for _isOpenTip gets the text
    /// without opening a tip. Codes -3 and -6 both append Error(40).
    /// </summary>
    public string ShopBuyFail(int _result,bool _isOpenTip = true)
    {
        string failStr = MyGirl.language.ykq.Error(37);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(38);
        }
        else if (_result == -2)
        {
            failStr += MyGirl.language.ykq.Error(39);
        }
        else if (_result == -3)
        {
            failStr += MyGirl.language.ykq.Error(40);
        }
        else if(_result == -6)
        {
            failStr += MyGirl.language.ykq.Error(40);
        }
        else if(_result == -7)
        {
            failStr += MyGirl.language.ykq.Error(41);
        }
        else
        {
            failStr += _result.ToString();
        }

        if (_isOpenTip)
        {
            MyGirl.sceneMgr.tip.OpenTip(failStr, true);
        }
        return failStr;
    }

    public void UnLockHyVideoFail(int _result)
    {
        string failStr = MyGirl.language.ykq.Error(42);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(40);
        }
        else
        {
            failStr += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

    /// <summary>
    /// Pairs of codes share entries: -1 and -2 add Error(12), -3 and -6 add Error(40), and -5 and
    /// -8 add Error(53).
    /// </summary>
    public void BuyMomeryFial(int _result)
    {
        string failStr = MyGirl.language.ykq.Error(42);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(12);
        }
        else if (_result == -2)
        {
            failStr += MyGirl.language.ykq.Error(12);
        }
        else if (_result == -3)
        {
            failStr += MyGirl.language.ykq.Error(40);
        }
        else if (_result == -4)
        {
            failStr += MyGirl.language.ykq.Error(52);
        }
        else if (_result == -5)
        {
            failStr += MyGirl.language.ykq.Error(53);
        }
        else if (_result == -6)
        {
            failStr += MyGirl.language.ykq.Error(40);
        }
        else if (_result == -7)
        {
            failStr += MyGirl.language.ykq.Error(54);
        }
        else if (_result == -8)
        {
            failStr += MyGirl.language.ykq.Error(53);
        }
        else
        {
            failStr += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

    /// <summary>
    /// Follows the same return-and-optional-tip pattern as ShopBuyFail. Codes -4 and -6 both add
    /// Error(47), and -5 falls through to its digits.
    /// </summary>
    public string DailyStroyLineEventRunFail(int _result, bool _isOpenTip = true)
    {
        string failStr = MyGirl.language.ykq.Error(43);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(44);
        }
        else if (_result == -2)
        {
            failStr += MyGirl.language.ykq.Error(45);
        }
        else if (_result == -3)
        {
            failStr += MyGirl.language.ykq.Error(46);
        }
        else if (_result == -4)
        {
            failStr += MyGirl.language.ykq.Error(47);
        }
        else if (_result == -6)
        {
            failStr += MyGirl.language.ykq.Error(47);
        }
        else if (_result == -7)
        {
            failStr += MyGirl.language.ykq.Error(58);
        }
        else
        {
            failStr += _result.ToString();
        }

        if (_isOpenTip)
        {
            MyGirl.sceneMgr.tip.OpenTip(failStr, true);
        }
        return failStr;
    }

    /// <summary>
    /// Shares appended entries with DailyStroyLineEventRunFail under different codes: here -6 and
    /// -7 add Error(45) and Error(46), which that method uses for -2 and -3.
    /// </summary>
    public void DailyStroyLineEventFinishFail(int _result)
    {
        string failStr = MyGirl.language.ykq.Error(48);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(44);
        }
        else if (_result == -6)
        {
            failStr += MyGirl.language.ykq.Error(45);
        }
        else if (_result == -7)
        {
            failStr += MyGirl.language.ykq.Error(46);
        }
        else if (_result == -8)
        {
            failStr += MyGirl.language.ykq.Error(49);
        }
        else
        {
            failStr += _result.ToString();
        }

        // The OK handler is assigned before OpenTip, so it is already in place when the tip is
        // shown.
        MyGirl.sceneMgr.tip.okBtnClickFun = DailyStroyLineEventFinishFailOkBtnClick;
        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

    /// <summary>
    /// Finishes the story line settlement only while that panel's object is active; otherwise the
    /// OK press does nothing here.
    /// </summary>
    void DailyStroyLineEventFinishFailOkBtnClick()
    {
        if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.ykq.ui.stroyLine.SettlementFinish();
        }
    }

    public void BuyDailyFastFail(int _result)
    {
        string failStr = MyGirl.language.ykq.Error(50);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(40);
        }
        else
        {
            failStr += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

    /// <summary>
    /// Maps codes -1 to -7 to the same entries as BuyMomeryFial, but under the Error(51) prefix.
    /// </summary>
    public void UnlockWardrobeFail(int _result)
    {
        string failStr = MyGirl.language.ykq.Error(51);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(12);
        }
        else if (_result == -2)
        {
            failStr += MyGirl.language.ykq.Error(12);
        }
        else if (_result == -3)
        {
            failStr += MyGirl.language.ykq.Error(40);
        }
        else if (_result == -4)
        {
            failStr += MyGirl.language.ykq.Error(52);
        }
        else if (_result == -5)
        {
            failStr += MyGirl.language.ykq.Error(53);
        }
        else if (_result == -6)
        {
            failStr += MyGirl.language.ykq.Error(40);
        }
        else if (_result == -7)
        {
            failStr += MyGirl.language.ykq.Error(54);
        }
        else
        {
            failStr += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }
    /// <summary>
    /// 精力
    /// </summary>
    public void PowerReceiveFail(int _result)
    {
        string failStr = MyGirl.language.ykq.Error(55);
        if (_result == -1)
        {
            failStr += MyGirl.language.ykq.Error(56);
        }
        else if(_result == -2)
        {
            failStr += MyGirl.language.ykq.Error(57);
        }
        else
        {
            failStr += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(failStr, true);
    }

}
