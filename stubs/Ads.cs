// Stands in for the ad plugin (AdMob, Unity Ads, Heyzap, Vungle and Facebook behind one manager).
// Ad services are not rebuilt: each call logs one line saying what was asked and shows nothing.
// "Removeads" in PlayerPrefs is the paid ad removal; nothing here sets it.
using UnityEngine;

public class AdsManager
{
    public static string AdmobBannerIdTop, AdmobBannerIdBottom, AdmobBannerIdLeft, AdmobBannerIdRight;
    public static string AdmobInterstitialId, AdmobNativeExpressIdAtBottomLeft, AdmobNativeExpressIdAtBottomRight, AdmobrewardBasedVideoId;
    public static string FacebookInterstitialId, FacebookBannerId;

    public static readonly AdsManager Instance = new AdsManager();

    static void Asked(string what) => Debug.Log("Ads: " + what + " (stand-in, nothing shown)");

    public void LoadAdmobInterstitial() => Asked("load AdMob interstitial " + AdmobInterstitialId);
    public void LoadAdmobRewardBasedVideo() => Asked("load AdMob rewarded video " + AdmobrewardBasedVideoId);
    public void InitUnityadd(string id) => Asked("init Unity Ads " + id);
    public void InitHeyzapAds(string id) => Asked("init Heyzap " + id);
    public void LoadVungleDefault() => Asked("load Vungle");
    public void LoadFacebookInterstitial() => Asked("load Facebook interstitial " + FacebookInterstitialId);
    public void ShowLevelPauseCompleteQuitAds(string placement) => Asked("show pause/complete/quit ad as " + placement);
    public void ShowLevelFailedAds() => Asked("show level failed ad");
    public void ShowAdmobSmallBannerTopLeft() => Asked("show banner top left " + AdmobBannerIdLeft);
    public void ShowAdmobSmallBannerTopRight() => Asked("show banner top right " + AdmobBannerIdRight);
    public void HideAdmobSmallBannerAtTopLeft() => Asked("hide banner top left");
    public void HideAdmobSmallBannerAtTopRight() => Asked("hide banner top right");
}

public static class AdsTypeAndDefaultSetting
{
    // The ad shown at a pause or a level's end.
    public static string Pause;

    public static void ClassDefaultSetting()
    {
        Pause = "interstitial";
        Debug.Log("Ads: default placements set (stand-in)");
    }
}

public class NativeAdTest_Left : MonoBehaviour
{
    public static string FacebookNativeIdLeft;
}

public class NativeAdTest_Right : MonoBehaviour
{
    public static string FacebookNativeIdRight;
}

// The game imports Unity's ad namespace but calls nothing of it.
namespace UnityEngine.Advertisements { }
