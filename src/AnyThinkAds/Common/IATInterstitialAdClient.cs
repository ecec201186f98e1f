/*
 * Contract for an interstitial ad client keyed by placement id: load and show with JSON option
 * strings, check readiness or status, set a listener, and clear cache.
 */
using AnyThinkAds.Api;

namespace AnyThinkAds.Common
{
    public interface IATInterstitialAdClient
    {
        void loadInterstitialAd(string placementId, string mapJson);

        void setListener(ATInterstitialAdListener listener);

        bool hasInterstitialAdReady(string placementId);

        string checkAdStatus(string placementId);

        void showInterstitialAd(string placementId,string mapJson);

        void cleanCache(string placementId);
    }
}
