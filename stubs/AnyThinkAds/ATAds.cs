// Stand-in for the AnyThink ad SDK's ad formats (banner, interstitial, rewarded video, native,
// splash): with no ad network here no ad is ever ready, every load reports failure to the
// listener that was set, and showing an ad that is not ready shows nothing.
using System.Collections.Generic;

namespace AnyThinkAds.Api
{
    /// <summary>
    /// Load results of one ad format.
    /// </summary>
    public interface ATAdLoadListener
    {
        void onAdLoadFail(string placementId, string code, string message);
    }

    public interface ATBannerAdListener : ATAdLoadListener { }
    public interface ATInterstitialAdListener : ATAdLoadListener { }
    public interface ATRewardedVideoListener : ATAdLoadListener { }
    public interface ATNativeAdListener : ATAdLoadListener { }
    public interface ATSplashAdListener : ATAdLoadListener { }
    public interface ATNativeBannerAdListener : ATAdLoadListener { }

    /// <summary>
    /// What every format shares: its listener, loads that fail, and readiness.
    /// </summary>
    public class ATAdFormat<TListener> where TListener : class, ATAdLoadListener
    {
        protected TListener listener;

        public void setListener(TListener listener)
        {
            this.listener = listener;
        }

        protected void Load(string call, string placementId)
        {
            ATSDKAPI.Log(call, placementId);
            // In this stub the failure reaches the listener during the load call itself, with code
            // "-1", so a listener set after loading never hears of it. The real SDK reports load
            // results later and asynchronously.
            listener?.onAdLoadFail(placementId, "-1", "no ad network");
        }

        protected bool Ready(string call, string placementId)
        {
            ATSDKAPI.Log(call, placementId);
            return false;
        }
    }

    public class ATBannerAd : ATAdFormat<ATBannerAdListener>
    {
        public static readonly ATBannerAd Instance = new ATBannerAd();

        public void loadBannerAd(string placementId, Dictionary<string, object> pairs) { Load("loadBannerAd", placementId); }
        public void showBannerAd(string placementId, string position) { ATSDKAPI.Log("showBannerAd " + position, placementId); }
        public void showBannerAd(string placementId, ATRect rect) { ATSDKAPI.Log("showBannerAd rect", placementId); }
        public void showBannerAd(string placementId) { ATSDKAPI.Log("showBannerAd", placementId); }
        public void hideBannerAd(string placementId) { ATSDKAPI.Log("hideBannerAd", placementId); }
        public void cleanBannerAd(string placementId) { ATSDKAPI.Log("cleanBannerAd", placementId); }
    }

    public class ATInterstitialAd : ATAdFormat<ATInterstitialAdListener>
    {
        public static readonly ATInterstitialAd Instance = new ATInterstitialAd();

        public void loadInterstitialAd(string placementId, Dictionary<string, object> pairs) { Load("loadInterstitialAd", placementId); }
        public bool hasInterstitialAdReady(string placementId) { return Ready("hasInterstitialAdReady", placementId); }
        public void showInterstitialAd(string placementId) { ATSDKAPI.Log("showInterstitialAd", placementId); }
        public void cleanCache(string placementId) { ATSDKAPI.Log("cleanCache", placementId); }
    }

    public class ATRewardedVideo : ATAdFormat<ATRewardedVideoListener>
    {
        public static readonly ATRewardedVideo Instance = new ATRewardedVideo();

        public void loadVideoAd(string placementId, Dictionary<string, object> pairs) { Load("loadVideoAd", placementId); }
        public bool hasAdReady(string placementId) { return Ready("hasAdReady", placementId); }
        public void showAd(string placementId) { ATSDKAPI.Log("showAd", placementId); }
    }

    public class ATNativeAd : ATAdFormat<ATNativeAdListener>
    {
        public static readonly ATNativeAd Instance = new ATNativeAd();

        public void loadNativeAd(string placementId, Dictionary<string, object> pairs) { Load("loadNativeAd", placementId); }
        public bool hasAdReady(string placementId) { return Ready("hasAdReady", placementId); }
        public void showNativeAd(string placementId, ATRect rect) { ATSDKAPI.Log("showNativeAd", placementId); }
        public void cleanAdView(string placementId) { ATSDKAPI.Log("cleanAdView", placementId); }
    }

    public class ATSplashAd : ATAdFormat<ATSplashAdListener>
    {
        public static readonly ATSplashAd Instance = new ATSplashAd();

        public void loadSplashAd(string placementId, Dictionary<string, object> pairs) { Load("loadSplashAd", placementId); }
        public bool hasSplashAdReady(string placementId) { return Ready("hasSplashAdReady", placementId); }
        public void showSplashAd(string placementId) { ATSDKAPI.Log("showSplashAd", placementId); }
    }
}
