/*
 * Each test builds a fresh scene through Program.CreateShop after writing the saved skin index,
 * note count and purchase flag that its checks depend on, then wakes the panel. The test then
 * calls the shop's click methods directly and asserts which objects are active and what
 * PlayerPrefs holds afterwards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SkinShopTests//PlayerPrefs last the whole run: each test sets the values it reads
{
    static SkinManage Open(int skin, int notes)
    {
        PlayerPrefs.SetInt("skin_index", skin);
        PlayerPrefs.SetInt("noteNumber", notes);
        // The flag for skin 2 is reset on every open because the buying test sets it to 1, and
        // without the reset the results would depend on test order.
        PlayerPrefs.SetInt("buySkin_2", 0);
        var shop = Program.CreateShop();
        shop.gameObject.SetActive(true);
        return shop;
    }

    [Fact]
    public void OpeningShowsTheSavedSkin()
    {
        // Marking skin 3 as bought is what lets it open as owned and in use.
        PlayerPrefs.SetInt("buySkin_3", 1);
        var shop = Open(3, 0);
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 7).Where(i => shop.model[i].activeSelf));
        Assert.True(shop.leftMoveBtn.activeSelf && shop.rightMoveBtn.activeSelf);
        Assert.True(shop.own_skin.gameObject.activeSelf && shop.usingBtn.gameObject.activeSelf);
    }

    [Fact]
    public void BrowsingStopsAtBothEnds()
    {
        var shop = Open(0, 0);
        Assert.False(shop.leftMoveBtn.activeSelf);
        // Seven clicks from index 0 go one past the last model, so this checks that browsing stops
        // at index 6 and hides the right arrow.
        for (int i = 0; i < 7; i++) shop.rightMove();
        Assert.True(shop.model[6].activeSelf && !shop.rightMoveBtn.activeSelf);
        shop.leftMove();
        Assert.True(shop.model[5].activeSelf && !shop.model[6].activeSelf && shop.rightMoveBtn.activeSelf);
    }

    [Fact]
    public void BuyingSpendsNotesAndSavesTheSkin()
    {
        var shop = Open(0, 120);
        shop.rightMove();
        shop.rightMove();
        shop.buySkin();
        // PRICE[2] is 30, so 120 notes leave 90, both in the text and in the saved value.
        Assert.Equal((120 - shop.PRICE[2]).ToString(), shop.noteNumberText.text);
        Assert.Equal(120 - shop.PRICE[2], PlayerPrefs.GetInt("noteNumber", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("buySkin_2", 0));
        Assert.True(shop.useBtn.gameObject.activeSelf && !shop.buyBtn.gameObject.activeSelf);
    }

    [Fact]
    public void BuyingShortOfNotesPlaysTipsAndChangesNothing()
    {
        // Zero notes is short of the 30 that skin 2 costs.
        var shop = Open(0, 0);
        shop.rightMove();
        shop.rightMove();
        shop.buySkin();
        Assert.Equal("Tips", shop.lessNote_tip.GetComponent<Animator>().played);
        Assert.Equal(0, PlayerPrefs.GetInt("noteNumber", 0));
        Assert.Equal(0, PlayerPrefs.GetInt("buySkin_2", 0));
        Assert.True(shop.buyBtn.gameObject.activeSelf);
    }

    [Fact]
    public void UsingASkinKeepsItForTheNextOpening()
    {
        var shop = Open(0, 0);
        shop.rightMove();
        // Skin 1 costs 0 in PRICE, so it is used here without buying it.
        shop.useSkin();
        Assert.True(shop.usingBtn.gameObject.activeSelf && !shop.useBtn.gameObject.activeSelf);
        shop.hideSelf();
        // Waking the panel again shows that model 1 and its using state come back from the saved
        // index.
        shop.gameObject.SetActive(true);
        Assert.True(shop.model[1].activeSelf && shop.usingBtn.gameObject.activeSelf);
    }

    [Fact]
    public void BackHidesThePanelAndEveryModel()
    {
        var shop = Open(4, 0);
        shop.hideSelf();
        Assert.False(shop.gameObject.activeSelf);
        // hideSelf also switches off every model, not just the panel.
        Assert.DoesNotContain(shop.model, m => m.activeSelf);
    }
}
