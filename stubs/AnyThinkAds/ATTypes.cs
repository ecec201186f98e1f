// Stand-in for the AnyThink ad SDK's value types (ATSize, ATRect, ATBannerAdLoadingExtra keys,
// ATCallbackInfo) and its bundled MiniJSON, which hands the work to System.Text.Json.
using System.Collections.Generic;

namespace AnyThinkAds.Api
{
    public class ATSize
    {
        public int width;

        public ATSize(int width, int height, bool usesPixel)
        {
            this.width = width;
        }
    }

    public class ATRect
    {
        public ATRect(int x, int y, int width, int height, bool usesPixel)
        {
        }
    }

    public class ATBannerAdLoadingExtra
    {
        public const string kATBannerAdLoadingExtraBannerAdSizeStruct = "banner_ad_size_struct";
        public const string kATBannerAdLoadingExtraAdaptiveWidth = "adaptive_width";
        public const string kATBannerAdLoadingExtraAdaptiveOrientation = "adaptive_orientation";
        public const int kATBannerAdLoadingExtraAdaptiveOrientationPortrait = 1;
        public const string kATBannerAdShowingPisitionBottom = "bottom";
    }

    /// <summary>
    /// What the SDK tells about a shown ad.
    /// </summary>
    public class ATCallbackInfo
    {
        public Dictionary<string, object> toDictionary()
        {
            return new Dictionary<string, object>();
        }
    }
}

namespace AnyThinkAds.ThirdParty.MiniJSON
{
    public static class Json
    {
        public static string Serialize(object obj)
        {
            return System.Text.Json.JsonSerializer.Serialize(obj);
        }
    }
}
