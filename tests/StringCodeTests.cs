/*
 * Runs story scripts through MyGirl.stringCode with YKQCode registered, on a role copy taken after
 * setting money 50, heart 4 and one of item 3. Script errors are collected into a list that each
 * test checks.
 */
using System;
using System.Collections.Generic;
using GameDWDLL;
using UnityEngine;
using Xunit;

// Story scripts evaluated by MyGirl.stringCode with the functions and variables YKQCode registers.
[Collection("client")]
public class StringCodeTests : IDisposable
{
    readonly List<string> errors = new List<string>();
    readonly YKQData data;

    public StringCodeTests()
    {
        Client.Start();
        // Errors are collected here so that the tests can assert on them.
        MyGirl.stringCode.error.errorOutput = errors.Add;

        // The parts of YKQ.Init the scripts use: its code and data, then the role copy a story works on.
        YKQ ykq = new GameObject("YKQ").AddComponent<YKQ>();
        MyGirl.sceneMgr.ykq = ykq;
        ykq.code = new YKQCode();
        ykq.code.Init();
        ykq.data = data = new YKQData();
        ykq.data.Init();
        data.role.myMoney = 50;
        data.role.myHeart = 4;
        data.equip.SaveEquipList(new[] { new ItemInfo { itemid = 3, itemcount = 1, itemtype = 1 } });
        // The copy is taken after the values are set, so scripts see money 50 and heart 4, and the
        // asserts read the copy.
        data.roleCopy.CopyData();
    }

    public void Dispose() { EngineHost.Reset(); }

    [Fact]
    public void ConditionsAndExpressionsReadAndChangeTheRoleThroughYKQCode()
    {
        Assert.True(MyGirl.stringCode.Analysis("if(money >= 10 && HaveItem(3,1) == true || heart > 100)").isTrue);
        Assert.False(MyGirl.stringCode.Analysis("if((money < 10) || (HaveItem(3,2) == true))").isTrue);

        // Heart 4 is under 5 and the event is absent, so money becomes 50 - 10*2 = 30, item 3 goes
        // from 1 to 3, and temp n becomes 4 + 1 = 5.
        ZL_StringCodeDef.AnalysisResult r = MyGirl.stringCode.Analysis("if((heart<5)&&(HaveEvent(1,2)==false)){money=money-10*2;AddItem(3,2);AddEvent(1,2);n=heart+1}");
        Assert.Equal(ZL_StringCodeDef.AnalysisType.IF_EXPRESSION, r.type);
        Assert.True(r.isTrue);
        Assert.Equal(30, data.roleCopy.myMoney);
        Assert.Equal(3, data.roleCopy.equipList[0].count);
        Assert.True(MyGirl.stringCode.Analysis("if(HaveEvent(1,2)==true&&HaveItem(3,3)==true)").isTrue);
        Assert.Equal(5f, MyGirl.stringCode.temp.GetTemp("n"));

        // n*2 is 10 and talent ends at 10, so UseItem adds 0 here while it lowers item 3 from 3 to
        // 2.
        MyGirl.stringCode.Analysis("{talent=n*2+UseItem(3,1)}");
        Assert.Equal(10, data.roleCopy.myTalent);
        Assert.Equal(2, data.roleCopy.equipList[0].count);
        Assert.Empty(errors);
    }

    [Fact]
    public void AnUnregisteredFunctionIsReported()
    {
        MyGirl.stringCode.Analysis("{Dance(1)}");
        Assert.Equal(new[] { "Dance 不是一个已经注册的方法" }, errors);
    }

    [Fact]
    public void ArithmeticWorksProductsFirstThenLeftToRight()
    {
        // 2+3*4-6/2 = 2+12-3 = 11; 10-2-3 = 5, worked left to right; -2*3+8%3 = -6+2 = -4.
        MyGirl.stringCode.Analysis("{power=2+3*4-6/2;health=10-2-3;charm=(2+3)*4;hot=-2*3+8%3}");
        Assert.Equal(11, data.roleCopy.myPower);
        Assert.Equal(5, data.roleCopy.myHealth);
        Assert.Equal(20, data.roleCopy.girlCharm);
        Assert.Equal(-4, data.roleCopy.girlHot);

        // Division keeps fractions, so 1/100000 times 100000 gives 1, not 0.
        MyGirl.stringCode.Analysis("{power=(1/100000)*100000}");
        Assert.Equal(1, data.roleCopy.myPower);
        Assert.Empty(errors);
    }
}
