// Stand-ins for the phone SDK behind ads, billing, analytics and native plug-ins (global
// namespace). Each call prints what it was asked. The store answers unpaid: nothing but a test's
// own call sets the purchase.
using System;
using System.IO;
using UnityEngine;

public class AdAdapter
{
    public enum POSITION { TOP, BOTTOM }
    public enum AdType { NONE, VIDEO, INTERSTITIAL }

    static AdAdapter instance;
    public static AdAdapter getInstance() => instance ??= new AdAdapter();

    bool rewardReady = true;
    /// <summary>For a test's or the host's call: whether a rewarded video is ready.</summary>
    public void SetRewardAdReady(bool ready) { rewardReady = ready; }

    static void Say(string what) => Engine.Print("[ad] " + what);

    public void showNativeIconAd(string type, int x, int y, int w, int h) => Say($"showNativeIconAd {type} {x} {y} {w} {h}");
    public void hideNativeIconAd() => Say("hideNativeIconAd");
    public void showBanner(POSITION position, string type) => Say($"showBanner {position} {type}");
    public void hideBanner() => Say("hideBanner");
    public AdType hasRewardAd(string type) { Say("hasRewardAd " + type); return rewardReady ? AdType.VIDEO : AdType.NONE; }
    public void showRewardAd(string type)
    {
        Say("showRewardAd " + type);
        PluginManagerAD.Instance.OnAdVideoRewardEvent?.Invoke();
    }
    public void showInterstitial(string type) => Say("showInterstitial " + type);
    public bool includeAd() => true;
    public bool adRemoved() => false;
    public bool showAdTip() => false;
    public float getNoAdAmount() => 0;
    public float getPayAmount() => 0;
    public void showNativeAd(string type) => Say("showNativeAd " + type);
    public void showNativeAd2(string type, int x, int y, int w, int h) => Say($"showNativeAd2 {type} {x} {y} {w} {h}");
    public void showNativeAd3(string type) => Say("showNativeAd3 " + type);
    public void hideNativeAd() => Say("hideNativeAd");
    public void showInterstitialVideoAd(string type) => Say("showInterstitialVideoAd " + type);
    public void closeAd(string type) => Say("closeAd " + type);
    public void setNativeAdSize(int w, int h) => Say($"setNativeAdSize {w} {h}");
}

public class PluginManagerAD
{
    public static PluginManagerAD Instance { get; } = new PluginManagerAD();
    public Action OnAdVideoRewardEvent;
    public Action OnAdIntersitialRewardEvent;
}

public class PluginManager
{
    public static PluginManager Instance { get; } = new PluginManager();
    public Action<string> OnPurchaseSuccessEvent;
    public Action<bool> OnPermissionAction;
    public SharePlugin sharePlugin { get; } = new SharePlugin();

    /// <summary>The device grants it.</summary>
    public void RequestPermission()
    {
        Engine.Print("[plugin] RequestPermission");
        OnPermissionAction?.Invoke(true);
    }
    public void ShowNativeIconAd() => Engine.Print("[plugin] ShowNativeIconAd");
    public void ShowHint(string text) => Engine.Print("[plugin] ShowHint " + text);

    public class SharePlugin
    {
        /// <summary>Writes name.png into the photo folder under persistentDataPath.</summary>
        public void SaveImage(string name, byte[] bytes, int length)
        {
            string folder = Path.Combine(Application.persistentDataPath, "photos");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name + ".png");
            using (var f = File.Create(file)) f.Write(bytes, 0, length);
            Engine.Print("[plugin] SaveImage " + file);
        }
    }
}

public class InternalAdapter
{
    static InternalAdapter instance;
    public static InternalAdapter getInstance() => instance ??= new InternalAdapter();
    public void sendEmailAndFilePic(string to, string subject, string file) => Engine.Print("[internal] sendEmailAndFilePic");
}

public class AnalyAdapter
{
    static AnalyAdapter instance;
    public static AnalyAdapter getInstance() => instance ??= new AnalyAdapter();
    public void payProp(int amount, string iapid, int count, int price) => Engine.Print($"[analytics] payProp {amount} {iapid} {count} {price}");
}

/// <summary>The store: unpaid. BuyFullVersion and Restore buy and restore nothing.</summary>
public class IapManager
{
    public static IapManager instance { get; } = new IapManager();
    bool bought;

    /// <summary>For a test's own call only.</summary>
    public void SetBoughtForTest(bool value) { bought = value; }

    public bool isBuyFullversion() => bought;
    public void BuyFullVersion() => Engine.Print("[store] BuyFullVersion: not paid");
    public void Restore() => Engine.Print("[store] Restore: nothing to restore");
    public string GetIAPPrice(string iapid) => string.Empty;
    /// <summary>The switches are on.</summary>
    public bool SwitchState(string name) => true;
    public void CheckIAP() => Engine.Print("[store] CheckIAP");
}
