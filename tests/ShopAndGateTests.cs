/*
 * These tests drive the shop, the age gate and the ad hooks through the shared GameTest helpers,
 * which start the game, click paths and check printed log lines. The gate is one object at Gate
 * that reports where a check leads through a private confirmType. A year entered on its keypad
 * either closes it and starts that follow-up, or clears the entry and plays the wrong sound. The
 * rate prompt is driven by visit counts and by the PlayerPrefs keys EvaluteTime and Evalute.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopAndGateTests : GameTest
{
    const string Gate = "Canvas/UI_confirm";
    /// <summary>
    /// Gives the birth year of someone the given number of years old. In year Y, YearsAgo(30) is
    /// the string for Y-30, so the tests don't depend on the current date.
    /// </summary>
    static string YearsAgo(int years) => (DateTime.Now.Year - years).ToString();
    /// <summary>
    /// Reads the private instance field currentType by reflection. If that field is renamed,
    /// GetField returns null and the GetValue call throws.
    /// </summary>
    static UI_confirmBox.confirmType GateType() =>
        (UI_confirmBox.confirmType)typeof(UI_confirmBox).GetField("currentType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Find<UI_confirmBox>(Gate));

    [Fact]
    public void ShopBuysThroughTheGateAndTheUnpaidStore()
    {
        ToReadyStartScreen();
        Click(Start + "/btn_shop");
        Assert.NotNull(Get("Canvas/UI_shop"));
        // The bought marker starts hidden, because the store reports no purchase.
        Assert.False(Get("Canvas/UI_shop/buyImg").activeSelf);
        Click("Canvas/UI_shop/btn_buy");
        Assert.True(Get(Gate).activeInHierarchy);
        Assert.Equal("Are you a grown-up?", Find<Text>(Gate + "/number/txt_msg1").text);
        // An adult year passes the gate, and the shop's buy goes to the store, which logs that it
        // is not paid. After that, both the shop and the gate are destroyed.
        EnterYear(Gate, YearsAgo(30));
        Assert.True(Printed("[store] BuyFullVersion: not paid"));
        Assert.False(IapManager.instance.isBuyFullversion());
        Assert.Null(Get("Canvas/UI_shop"));
        Assert.Null(Get(Gate));
    }

    [Fact]
    public void ShopQuitShowsTheInterstitialAndAPurchaseClosesItOnce()
    {
        ToReadyStartScreen();
        Click(Start + "/btn_shop");
        Click("Canvas/UI_shop/btn_quit");
        Assert.True(Printed("[ad] showInterstitial shop"));
        Assert.Null(Get("Canvas/UI_shop"));
        Click(Start + "/btn_shop");
        PluginManager.Instance.OnPurchaseSuccessEvent("IAPID_FULLVERSION");
        // One purchase event must be handled exactly once, even while the shop is open.
        Assert.Equal(1, CountPrinted("payProp"));
        // The shop is deactivated at once and destroyed only after a short wait, so both states
        // are checked.
        Assert.False(Get("Canvas/UI_shop").activeSelf);
        Host.Wait(0.1f);
        Assert.Null(Get("Canvas/UI_shop"));
    }

    [Fact]
    public void GateQuitClosesItAndTellsTheShop()
    {
        ToReadyStartScreen();
        Click(Start + "/btn_shop");
        Click("Canvas/UI_shop/btn_buy");
        Click(Gate + "/number/btn_quit");
        // Quitting the gate before entering a year never reaches the store.
        Assert.False(Printed("BuyFullVersion"));
        Assert.Null(Get("Canvas/UI_shop"));
        Assert.Null(Get(Gate));
    }

    [Fact]
    public void GateTakesFourDigitsDeletesAndPassesOnlySixteenToOneHundredYears()
    {
        ToReadyStartScreen();
        Click(Start + "/btn_evalute");
        Assert.Equal(UI_confirmBox.confirmType.evalution, GateType());
        // The keypad accepts at most four digits, so the fifth digit is ignored: "19845" shows as
        // "1984".
        foreach (var d in "19845") Click(Gate + "/number/btn_" + d);
        Assert.Equal("1984", Find<Text>(Gate + "/number/txt_date").text);
        Click(Gate + "/number/btn_delete");
        Assert.Equal("198", Find<Text>(Gate + "/number/txt_date").text);

        // Ages 15 and 101 and an empty entry fail, while ages 16 and 100 pass, so both ends of the
        // range are inclusive.
        foreach (var (entry, passes) in new[] { (YearsAgo(15), false), (YearsAgo(101), false), ("", false), (YearsAgo(16), true), (YearsAgo(100), true) })
        {
            // Hiding and reshowing the gate must clear its entry, as the next assert checks.
            Get(Gate).SetActive(false);
            Get(Gate).SetActive(true);
            Assert.Equal("", Find<Text>(Gate + "/number/txt_date").text);
            int wrong = CountPrinted("Audio/Sound/wrong");
            EnterYear(Gate, entry);
            Assert.Equal(!passes, Get(Gate).activeSelf);
            // A failed entry plays the wrong sound exactly once and clears the text. A passing
            // entry keeps its digits.
            Assert.Equal(passes ? wrong : wrong + 1, CountPrinted("Audio/Sound/wrong"));
            Assert.Equal(passes ? entry : "", Find<Text>(Gate + "/number/txt_date").text);
        }
    }

    [Fact]
    public void AStoreGateOpensItsStorePage()
    {
        ToReadyStartScreen();
        var gate = UIManager.instance.ShowParentalGate(Get("Canvas").transform);
        ((UI_confirmBox)gate).SetCurrentType(UI_confirmBox.confirmType.bg3);
        Host.Wait(0.1f);
        EnterYear(Gate, YearsAgo(35));
        Assert.True(Printed("[OpenURL] https://itunes.apple.com/cn/app/id1456242514?mt=8"));
    }

    [Fact]
    public void TheRatePromptShowsOnTheFifthVisitOnceADayAndNeverAfterEvalute()
    {
        ToReadyStartScreen();
        // Across visits 2 to 10, the prompt shows only on visit 5 and is then quit. Moving
        // EvaluteTime two days back makes the next visit show it again.
        for (int visit = 2; visit <= 10; visit++)
        {
            Revisit();
            Assert.Equal(visit == 5, Get(Gate) != null);
            if (visit == 5)
            {
                Assert.Equal(UI_confirmBox.confirmType.evalution, GateType());
                Click(Gate + "/number/btn_quit");
            }
        }
        PlayerPrefs.SetString("EvaluteTime", DateTime.Now.AddDays(-2).ToString("yyyy/MM/dd HH:mm:ss"));
        Revisit();
        Assert.NotNull(Get(Gate));

        // After a fresh launch with Evalute set to 1, the prompt never shows on later visits.
        Launch();
        PlayerPrefs.SetInt("Evalute", 1);
        ToReadyStartScreen();
        for (int visit = 2; visit <= 6; visit++)
        {
            Revisit();
            Assert.Null(Get(Gate));
        }
    }

    [Fact]
    public void AdsForwardToTheSdkOnPhonesOnly()
    {
        ToReadyStartScreen();
        // Ads show on the start screen, hide in the parent settings and return when those settings
        // close.
        Assert.True(AdsShown());
        Click(Start + "/btn_parent");
        Assert.False(AdsShown());
        Click("Canvas/GameSetting/btn_quit");
        Assert.True(AdsShown());
        // On the editor platform, ads stay shown in the settings and no reward ad is reported. The
        // finally block restores Android so that later tests still run as on a phone.
        Application.platform = RuntimePlatform.WindowsEditor;
        try
        {
            Click(Start + "/btn_parent");
            Assert.True(AdsShown());
            Assert.False(ADManager.instance.HasRewardAd());
        }
        finally { Application.platform = RuntimePlatform.Android; }
    }
}
