/*
 * A lazily created singleton that forwards ad requests to AdAdapter, but only when the player runs
 * on iPhone or Android. On any other platform the show, hide and close calls do nothing, the
 * yes/no queries return false and the amount getters return 0. No ad state is kept here: each call
 * reaches AdAdapter.getInstance() again, and all results come straight from it. Rect arguments are
 * converted to whole numbers before they are passed on. A reward ad is shown only after AdAdapter
 * reports that one is available for the same event type.
 */
using UnityEngine;

public class ADManager
{
    /// <summary>
    /// Stays null until the instance getter is first read.
    /// </summary>
    static ADManager _instance;
    public static ADManager instance
    {
        get
        {
            // The first read creates the object, and every later read returns that same object, so
            // callers never need a scene object for ads.
            if (_instance == null)
            {
                _instance = new ADManager();
            }

            return _instance;
        }
    }

    public void ShowNativeIconAD(Rect rect)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // The casts truncate toward zero. For example, a rect at (10.7, 20.2) of size 100.9 x
            // 50.5 is sent as 10, 20, 100, 50.
            AdAdapter.getInstance().showNativeIconAd("icon", (int)rect.position.x, (int)rect.position.y, (int)rect.width, (int)rect.height);
        }
    }

    public void HideNativeIconAD()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            AdAdapter.getInstance().hideNativeIconAd();
        }
    }

    public void Showbanner()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // The banner position and event name are fixed here, so callers cannot choose where
            // the banner appears.
            AdAdapter.getInstance().showBanner(AdAdapter.POSITION.TOP, "main");
        }
    }

    public void Hidebanner()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            AdAdapter.getInstance().hideBanner();
        }
    }

    //视频广告(奖励机制)


    public bool HasRewardAd(string eventType = "free")
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // Any ad type other than NONE counts as available, so callers learn only that some
            // reward ad exists, not which kind.
            if (AdAdapter.getInstance().hasRewardAd(eventType) != AdAdapter.AdType.NONE)
            {
                return true;
            }
            else
                return false;
        }
        else
            return false;
    }

    public void showRewardAd(string eventType = "free")
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // The availability check is repeated here, so calling this with nothing loaded does
            // nothing, and the same eventType goes to both calls.
            if (AdAdapter.getInstance().hasRewardAd(eventType) != AdAdapter.AdType.NONE)
            {
                AdAdapter.getInstance().showRewardAd(eventType);
            }
        }

    }

    //插屏广告//视频
    public void showInterstitial(string eventType = "main")
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            
            // Unlike showRewardAd, no availability check is made before the request is forwarded.
            AdAdapter.getInstance().showInterstitial(eventType);
        }

    }


    void DG()
    {

    }

    public bool IncludeAd()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {

            return AdAdapter.getInstance().includeAd();
        }

        // In the editor and on desktop builds this reports false, so code that depends on it acts
        // as if no ads are included.
        return false;
    }

    public bool AdRemoved()
    {

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            return AdAdapter.getInstance().adRemoved();
        }

        return false;
    }

    public bool ShowAdTip()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            return AdAdapter.getInstance().showAdTip();
        }
        return false;
    }
    public float GetNoAdAmount()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            return AdAdapter.getInstance().getNoAdAmount();
        }
        // Off-device the amount is 0f, not a value read from AdAdapter.
        return 0f;
    }

    public float GetPayAmount()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            return AdAdapter.getInstance().getPayAmount();
        }
        return 0f;
    }


    //原生广告
    public void ShowNativeAd(string eventType)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            AdAdapter.getInstance().showNativeAd(eventType);
        }

    }
    public void ShowNativeAd2(string eventType, Rect rect)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // The rect is truncated in the same way as in ShowNativeIconAD before it is forwarded.
            AdAdapter.getInstance().showNativeAd2(eventType, (int)rect.position.x, (int)rect.position.y, (int)rect.width, (int)rect.height);
        }

    }
    public void ShowNativeAd3(string eventType)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            AdAdapter.getInstance().showNativeAd3(eventType);
        }

    }

    public void HideNativeAd()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            AdAdapter.getInstance().hideNativeAd();
        }

    }

    public void ShowInterstitialVideoAd(string eventType = "main")
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            AdAdapter.getInstance().showInterstitialVideoAd(eventType);
        }
    }

    public void CloseAd(string eventType)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            AdAdapter.getInstance().closeAd(eventType);
        }
    }

    public void SetNativeAdSize(int w, int h)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // Width and height are passed through unchanged, with no range check.
            AdAdapter.getInstance().setNativeAdSize(w,h);
        }
    }

}
