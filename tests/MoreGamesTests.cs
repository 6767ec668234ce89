/*
 * Covers the start screen's more-games panel: its 17 cells, their store links, the cell for this
 * game itself, the optional parental gate before a link opens, and the rotating logo on the open
 * button. The banner is checked through the ad log, hidden while the panel is open and shown again
 * once it closes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoreGamesTests : GameTest
{
    const string More = Start + "/more_game";
    const string Cells = More + "/more/Rect/Content_h";

    [Fact]
    public void CellsOpenTheirPagesThisGamesCellClosesAndAdsHideWhileOpen()
    {
        ToReadyStartScreen();
        Assert.Equal(17, Get(Cells).transform.children.Count);
        // Cells keep a fixed order, with kidsword first.
        Assert.Equal("kidsword", Get(Cells).transform.children[0].name);
        Assert.Equal("learn 30 dinosaurs", Find<Text>(Cells + "/dinosaurGame/txt_info").text);
        Assert.Equal("download", Find<Text>(Cells + "/dinosaurGame/bg_download/txt_download").text);

        Click(More + "/btn_more");
        Assert.True(Get(More + "/more").activeSelf);
        Assert.False(AdsShown());
        Click(Cells + "/kidsword/btn_more");
        Assert.True(Printed("[OpenURL] https://itunes.apple.com/cn/app/id1000000001?mt=8"));
        Click(Cells + "/girlBody/btn_more");
        Assert.True(Printed("[OpenURL] https://itunes.apple.com/cn/app/id1000000008?mt=8"));
        // Opening a link leaves the panel open.
        Assert.True(Get(More + "/more").activeSelf);
        Click(Cells + "/dinosaurGame/btn_more");
        Assert.False(Printed("id1000000013"));
        // The cell for this game opens no link and closes the panel instead.
        Assert.False(Get(More + "/more").activeSelf);
        Assert.True(AdsShown());

        // Setting isConfirm makes a cell open the parental gate first, and no link is opened until
        // the year check passes.
        Find<UI_morebtn>(More).isConfirm = true;
        Click(More + "/btn_more");
        Click(Cells + "/worldMap/btn_more");
        Assert.False(Printed("id1000000010"));
        // A birth year 30 years back passes the gate, and the pending link then opens.
        EnterYear("Canvas/UI_confirm", (DateTime.Now.Year - 30).ToString());
        Assert.True(Printed("[OpenURL] https://itunes.apple.com/cn/app/id1000000010?mt=8"));
        Host.Wait(0.1f);
        // The gate object is destroyed rather than hidden, so it is gone after a frame.
        Assert.Null(Get("Canvas/UI_confirm"));
        Click(More + "/more/btn_quit");
        Assert.False(Get(More + "/more").activeSelf);
        Assert.True(AdsShown());
    }

    [Fact]
    public void TheOpenButtonsLogoTurnsEveryThreeSeconds()
    {
        ToReadyStartScreen();
        // The open button has no logo sprite at first. It gets "electric" by 2.3 s and
        // "designTrains" three seconds later.
        Assert.Null(Find<Image>(More + "/btn_more")?.sprite);
        Host.Wait(2.3f);
        Assert.Equal("electric", Find<Image>(More + "/btn_more").sprite.name);
        Host.Wait(3);
        Assert.Equal("designTrains", Find<Image>(More + "/btn_more").sprite.name);
    }

    [Fact]
    public void ChineseDevicesGetChineseCells()
    {
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        Launch();
        ToReadyStartScreen();
        // The cell texts and their font switch to the Chinese set on a Chinese device.
        Assert.Equal("认识30种恐龙", Find<Text>(Cells + "/dinosaurGame/txt_info").text);
        Assert.Equal("下载", Find<Text>(Cells + "/dinosaurGame/bg_download/txt_download").text);
        Assert.Equal("ChineseSimplified", Find<Text>(Cells + "/dinosaurGame/txt_info").font.name);
    }
}
