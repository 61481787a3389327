using System;
using UnityEngine;
using Xunit;

// The YKQ shop's buy page on the game data YKQ.Init makes; the scene's prefab is not written.
[Collection("client")]
public class ShopTests : IDisposable
{
    public void Dispose() { EngineHost.Reset(); }

    [Fact]
    public void ABuySlotWithNoShopItemStaysHiddenWhenThePageIsRedrawn()
    {
        Client.Start();
        YKQ ykq = new GameObject("YKQ").AddComponent<YKQ>();
        ykq.data = new YKQData();
        ykq.data.Init();
        MyGirl.sceneMgr.ykq = ykq;
        YKQUiShopBuyPage page = Client.Blank<YKQUiShopBuyPage>().GetComponent<YKQUiShopBuyPage>();
        YKQUiShopBuyPageItem slot = Client.Blank<YKQUiShopBuyPageItem>().GetComponent<YKQUiShopBuyPageItem>();
        page.itemList.Add(slot);
        page.Init();

        // A purchase's reply redraws the whole page (CommandYKQ.RtShopBuy).
        page.UpdateUi();

        Assert.False(slot.gameObject.activeSelf);
    }
}
