/*
 * Covers the parent settings panel and the eye-care timer run by GameManager. Settings change
 * music and language at once, and the panel object survives scene loads. Eye care counts play time
 * up to the chosen limit, shows a relax page that counts the rest time down, then starts the play
 * count again. Changing the play time or turning the mode on resets the timers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : GameTest
{
    const string Panel = "Canvas/GameSetting";

    [Fact]
    public void SettingsSwitchMusicAndLanguageAndSurviveSceneLoads()
    {
        ToReadyStartScreen();
        Click(Start + "/btn_parent");
        Assert.True(Get(Panel).activeSelf);
        Assert.True(Get(Panel + "/normal").activeSelf);
        Assert.True(Get(Panel + "/keepeye").activeSelf);
        Assert.False(AdsShown());
        Assert.True(Find<AudioSource>("GameManager/Music").isPlaying);

        // Turning music off stops the music source, and PlayBgMusic then prints no new "Music
        // plays" line.
        Assert.True(Host.SetToggle(Panel + "/normal/toggle_music", false));
        Assert.False(Find<AudioSource>("GameManager/Music").isPlaying);
        int plays = CountPrinted("Music plays");
        AudioManager.instance.PlayBgMusic();
        Assert.Equal(plays, CountPrinted("Music plays"));

        Click(Panel + "/normal/languages/btn_ChineseSimplified");
        // The language button updates the open start screen's text and logo, and the panel's own
        // title, without a reload.
        Assert.Equal("给我们评分", Find<Text>(Start + "/btn_evalute/txt_evalute").text);
        Assert.Equal("logo_ChineseSimplified", Find<Image>(Start + "/sign").sprite.name);
        Assert.Equal("设置", Find<Text>(Panel + "/txt_title").text);
        AudioManager.instance.PlayVoice("allosaurus_name");
        Assert.True(Printed("Voice plays Audio/Chinese/allosaurus_name"));

        Click(Panel + "/btn_quit");
        // Once closed, the panel is found under GameManager again, and after the scene load it is
        // still that same object.
        Assert.False(Get("GameManager/GameSetting").activeSelf);
        Assert.True(AdsShown());
        Click(Start + "/Allgame/content/btn_infogame");
        Host.Wait(0.1f);
        Assert.Equal("chooselevel", Engine.ActiveScene);
        Assert.NotNull(Get("GameManager/GameSetting"));
        Assert.Same(GameSettingCon.instance.gameObject, Get("GameManager/GameSetting"));
    }

    [Fact]
    public void EyeCareShowsTheRestPageAfterPlayCountsItDownAndStartsPlayAgain()
    {
        ToReadyStartScreen();
        Click(Start + "/btn_parent");
        Click(Panel + "/keepeye/playtime/btn_15");
        Click(Panel + "/keepeye/relaxtime/btn_1");
        Click(Panel + "/btn_quit");
        // With a 15-minute play limit, the relax page is absent at 14 minutes and present by 15
        // minutes and 1 second.
        Host.Wait(14 * 60);
        Assert.Null(Get("Canvas/RelaxPage"));
        Host.Wait(61);
        Assert.NotNull(Get("Canvas/RelaxPage"));
        Assert.Equal("Close Now", Find<Text>("Canvas/RelaxPage/btn_setting/txt_setting").text);
        Host.Wait(30);
        // Thirty seconds into the one-minute rest the text reads about 0:30, with one second
        // allowed either way.
        Assert.Matches("^0:(29|30|31)$", Find<Text>("Canvas/RelaxPage/bg_time/txt_time").text);
        Host.Wait(31);
        Host.Wait(0.1f);
        // When the rest runs out the page closes, and the next play period again lasts 15 minutes.
        Assert.Null(Get("Canvas/RelaxPage"));
        Host.Wait(14 * 60);
        Assert.Null(Get("Canvas/RelaxPage"));
        Host.Wait(61);
        Assert.NotNull(Get("Canvas/RelaxPage"));

        Click("Canvas/RelaxPage/btn_setting");
        Assert.True(Get(Panel).activeSelf);
        // The page's settings button opens only the eye-care section, with the mode still on.
        Assert.False(Get(Panel + "/normal").activeSelf);
        Assert.True(Get(Panel + "/keepeye").activeSelf);
        Assert.True(Find<Toggle>(Panel + "/keepeye/toggle_keepeye").isOn);
        Host.Wait(20);
        Click(Panel + "/keepeye/playtime/btn_30");
        // Picking a new play time closes the relax page and restarts play, so the next page
        // appears only after 30 minutes.
        Assert.Null(Get("Canvas/RelaxPage"));
        Host.Wait(30 * 60 - 1);
        Assert.Null(Get("Canvas/RelaxPage"));
        Host.Wait(2);
        Assert.Matches("^(1:00|0:59)$", Find<Text>("Canvas/RelaxPage/bg_time/txt_time").text);
        Assert.True(Host.SetToggle(Panel + "/keepeye/toggle_keepeye", false));
        // Turning the mode off removes the relax page and clears the mode flag.
        Assert.Null(Get("Canvas/RelaxPage"));
        Assert.False(GameManager.instance.GetisOpenKeepEyeMode());
    }

    [Fact]
    public void RestTimeReadsMinutesAndPaddedSeconds()
    {
        ToStartScreen();
        var page = Object.Instantiate(Resources.Load("UIPrefab/RelaxPage") as GameObject);
        page.GetComponent<UI_relaxpage>().SetTime(125.7f);
        // 125.7 s is cut to 125, giving 2 minutes and 5 seconds, with the seconds padded to two
        // digits.
        Assert.Equal("2:05", page.transform.Find("bg_time/txt_time").GetComponent<Text>().text);
        page.GetComponent<UI_relaxpage>().SetTime(65);
        Assert.Equal("1:05", page.transform.Find("bg_time/txt_time").GetComponent<Text>().text);
    }

    [Fact]
    public void SettingPlayTimeOrTheModeRestartsTheTimers()
    {
        ToStartScreen();
        GameManager.instance.SetGameTime(60);
        GameManager.instance.SetRelaxTime(60);
        Host.Wait(50);
        // Setting the play time again at 50 s restarts the 60 s count, so the page is still absent
        // at 100 s and appears by 111 s.
        GameManager.instance.SetGameTime(60);
        Host.Wait(50);
        Assert.Null(Get("Canvas/RelaxPage"));
        Host.Wait(11);
        Assert.NotNull(Get("Canvas/RelaxPage"));
        Host.Wait(30);
        // Thirty seconds into the rest, the relax timer has passed 25.
        Assert.True(GameManager.instance.GetrelaxTimer() > 25);
        GameManager.instance.OpenKeepEyeModel(true);
        // Turning the mode on resets the relax timer to 0 and closes the page within a frame.
        Assert.Equal(0, GameManager.instance.GetrelaxTimer());
        Host.Wait(0.1f);
        Assert.Null(Get("Canvas/RelaxPage"));
    }
}
