using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test launches the game through the example host, as a fresh process would: the game's
/// static singletons are cleared and the loading scene boots with its own data folder.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Engine.Quiet = true;
        Application.systemLanguage = SystemLanguage.English;
        Launch();
    }

    protected void Launch()
    {
        foreach (var type in typeof(GameManager).Assembly.GetTypes())
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!field.IsLiteral && !field.IsInitOnly && !type.IsGenericTypeDefinition) field.SetValue(null, null);
        IapManager.instance.SetBoughtForTest(false);
        AdAdapter.getInstance().SetRewardAdReady(true);
        PluginManager.Instance.OnPurchaseSuccessEvent = null;
        PluginManagerAD.Instance.OnAdVideoRewardEvent = null;
        PluginManagerAD.Instance.OnAdIntersitialRewardEvent = null;
        Host.Boot(data);
    }

    /// <summary>Launch to the start screen, 3 s in.</summary>
    protected void ToStartScreen()
    {
        Host.Wait(3.2f);
        Assert.Equal("startscene", Engine.ActiveScene);
    }

    protected const string Start = "Canvas/UI_startscene";
    protected const string Chooser = "Canvas/UI_choosegame";

    /// <summary>Launch to the start screen and let its first-visit intro finish.</summary>
    protected void ToReadyStartScreen()
    {
        ToStartScreen();
        Host.Wait(4);
        Assert.True(Get(Start + "/btn_shop").activeSelf);
    }

    /// <summary>From the start screen, a game button of the list, then a dinosaur in the chooser.</summary>
    protected void Play(string gameButton, string dinosaur)
    {
        Click(Start + "/Allgame/content/" + gameButton);
        Host.Wait(0.1f);
        Assert.Equal("chooselevel", Engine.ActiveScene);
        Click(Chooser + "/Alllevel/content/btn_" + dinosaur);
        Host.Wait(0.1f);
    }

    /// <summary>From the start screen to the chooser and back: one more start-screen visit.</summary>
    protected static void Revisit()
    {
        Click(Start + "/Allgame/content/btn_infogame");
        Host.Wait(0.1f);
        Click(Chooser + "/btn_quit");
        Host.Wait(0.1f);
    }

    protected static Vector3 ScreenOf(string path) => Camera.main.WorldToScreenPoint(Get(path).transform.position);

    /// <summary>Types a birth year on the parental gate at path and checks it.</summary>
    protected static void EnterYear(string gate, string digits)
    {
        foreach (char d in digits) Click(gate + "/number/btn_" + d);
        Click(gate + "/number/btn_check");
    }

    /// <summary>Whether the banner is up: the ad SDK's last banner call showed it.</summary>
    protected static bool AdsShown() => Engine.Printed.LastIndexOf("[ad] showBanner TOP main") > Engine.Printed.LastIndexOf("[ad] hideBanner");

    protected static GameObject Get(string path) => Host.Get(path);
    /// <summary>The object at path as a script looks it up: any missing object on the path appears.</summary>
    protected static GameObject Look(string path)
    {
        int slash = path.IndexOf('/');
        return Get(path.Substring(0, slash)).transform.Find(path.Substring(slash + 1)).gameObject;
    }
    protected static T Find<T>(string path) where T : Component => Host.Find<T>(path);
    protected static void Click(string path) => Assert.True(Host.Click(path), "could not click " + path);
    protected static bool Printed(string text) => Engine.Printed.Any(l => l.Contains(text));
    protected static int CountPrinted(string text) => Engine.Printed.Count(l => l.Contains(text));

    public virtual void Dispose()
    {
        Assert.Empty(Engine.Errors);
        if (Directory.Exists(data)) Directory.Delete(data, true);
    }
}
