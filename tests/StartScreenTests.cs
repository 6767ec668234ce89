/*
 * These tests check the start screen's intro timing, how its list buttons route to scenes and how
 * visit counts trigger the homepage interstitial. The first visit animates the elements in stages,
 * while a return restores the scroll position. GameData holds the chosen game type between scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartScreenTests : GameTest
{
    [Fact]
    public void FirstVisitPlaysTheIntroAndLaterVisitsRestoreTheList()
    {
        // On the first visit, the sign rises from y -375 to y -160 over about 2.1 seconds and then
        // the list appears. The parent button appears about 0.8 seconds later, when the content
        // has scrolled to x 1462, more_game appears 0.25 seconds after that and the shop button
        // 0.45 seconds after that.
        ToStartScreen();
        Assert.False(Get(Start + "/Allgame").activeSelf);
        Assert.False(Get(Start + "/btn_parent").activeSelf);
        Assert.False(Get(Start + "/more_game").activeSelf);
        Assert.Equal(new Vector2(-12, -375), ((RectTransform)Get(Start + "/sign").transform).anchoredPosition);
        Host.Wait(2.1f);
        Assert.Equal(new Vector2(-12, -160), ((RectTransform)Get(Start + "/sign").transform).anchoredPosition);
        Assert.True(Get(Start + "/Allgame").activeSelf);
        Assert.False(Get(Start + "/btn_parent").activeSelf);
        Host.Wait(0.8f);
        Assert.Equal(1462, ((RectTransform)Get(Start + "/Allgame/content").transform).anchoredPosition.x, 2);
        Assert.True(Get(Start + "/btn_parent").activeSelf);
        Assert.False(Get(Start + "/more_game").activeSelf);
        Host.Wait(0.25f);
        Assert.True(Get(Start + "/more_game").activeSelf);
        Assert.False(Get(Start + "/btn_shop").activeSelf);
        Host.Wait(0.45f);
        Assert.True(Get(Start + "/btn_shop").activeSelf);
        Assert.Equal("Rate Us", Find<Text>(Start + "/btn_evalute/txt_evalute").text);
        Assert.True(Printed("[audio] Music plays Audio/Sound/main_interface_bgm"));

        ((RectTransform)Get(Start + "/Allgame/content").transform).anchoredPosition = new Vector2(900, -30);
        // The scroll is set to x 900 before leaving, and returning from the chooser must restore
        // it with the shop button already visible, not replay the intro.
        Click(Start + "/Allgame/content/btn_puzzlegame");
        Host.Wait(0.1f);
        Click(Chooser + "/btn_quit");
        Host.Wait(0.1f);
        Assert.Equal("startscene", Engine.ActiveScene);
        Assert.True(Get(Start + "/btn_shop").activeSelf);
        Assert.Equal(new Vector2(900, -30), ((RectTransform)Get(Start + "/Allgame/content").transform).anchoredPosition);
    }

    [Fact]
    public void ListButtonsSetTheGameTypeAndOpenTheChooserOrTransport()
    {
        ToReadyStartScreen();
        var types = new[] { ("btn_infogame", GameData.GameType.info), ("btn_puzzlegame", GameData.GameType.puzzle),
            ("btn_drawgame", GameData.GameType.draw), ("btn_traingame", GameData.GameType.train) };
        // Each of the four list buttons stores its game type and opens chooselevel. The transport
        // button skips the chooser.
        foreach (var (button, type) in types)
        {
            Click(Start + "/Allgame/content/" + button);
            Host.Wait(0.1f);
            Assert.Equal("chooselevel", Engine.ActiveScene);
            Assert.Equal(type, GameData.instance.GetGameType());
            Click(Chooser + "/btn_quit");
            Host.Wait(0.1f);
        }
        Click(Start + "/Allgame/content/btn_transportgame");
        Host.Wait(0.1f);
        Assert.Equal("transportgame", Engine.ActiveScene);
    }

    [Fact]
    public void EveryThirdVisitAsksForTheHomepageInterstitial()
    {
        ToReadyStartScreen();
        for (int visit = 2; visit <= 6; visit++)
        {
            Revisit();
            // The count is visit/3 in integer division: visits 2, 3, 4, 5 and 6 give 0, 1, 1, 1
            // and 2 requests.
            Assert.Equal(visit / 3, CountPrinted("showInterstitialVideoAd homepage"));
        }
    }
}
