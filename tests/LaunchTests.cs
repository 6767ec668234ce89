/*
 * Checks the loading scene on first boot and how the saved launch counter controls the tips flag
 * across relaunches. Each Launch boots again into the same data folder, so the GameTime value in
 * PlayerPrefs carries over from one launch to the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void LaunchCountsOpensTheEggShowsTipsThreeTimesAndLoadsTheStartScreen()
    {
        Assert.Equal(1, PlayerPrefs.GetInt("GameTime"));
        Assert.True(TipsManager.instance.GetisShowTips());
        Assert.False(Get("Canvas/UI_loading/egg_up").activeSelf);
        Host.Wait(1.1f);
        // The egg halves appear only after about a second of loading.
        Assert.True(Get("Canvas/UI_loading/egg_up").activeSelf);
        Assert.True(Get("Canvas/UI_loading/egg_down").activeSelf);
        Assert.Equal("Settings", Find<Text>("GameManager/GameSetting/txt_title").text);
        Assert.False(Get("GameManager/GameSetting").activeSelf);
        Host.Wait(1.8f);
        Assert.Equal("loading", Engine.ActiveScene);
        ToStartScreen();

        for (int launch = 2; launch <= 3; launch++)
        {
            Launch();
            Assert.Equal(launch, PlayerPrefs.GetInt("GameTime"));
            Assert.True(TipsManager.instance.GetisShowTips());
        }
        Launch();
        // The fourth launch leaves GameTime at 3 and turns tips off: the counter stops at 3.
        Assert.Equal(3, PlayerPrefs.GetInt("GameTime"));
        Assert.False(TipsManager.instance.GetisShowTips());
    }
}
