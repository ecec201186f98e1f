/*
 * Contract for a native banner client keyed by placement id: load with JSON options, check
 * readiness, show inside an ATRect with string pairs, and remove.
 */
using System.Collections.Generic;
using AnyThinkAds.Api;

namespace AnyThinkAds.Common
{
    public interface IATNativeBannerAdClient
    {
        void loadAd(string placementId,string mapJson);

        bool adReady(string placementId);

        void setListener(ATNativeBannerAdListener listener);

        void showAd(string placementId,ATRect rect,Dictionary<string,string> pairs);

        void removeAd(string placementId);
    }
}
