/*
 * Implements IAd for banners by passing placement ids to the SDK's banner singleton and logging
 * each step. load registers one shared BannerCallback listener the first time it runs, then
 * requests an adaptive portrait banner. show, reshow, hide and clean act on a placement that was
 * loaded. show and reshow do nothing while AppConst.isAdvertising is set.
 */
using System.Collections.Generic;
using UnityEngine;
using AnyThinkAds.Api;
using AnyThinkAds.ThirdParty;
using AnyThinkAds.ThirdParty.MiniJSON;

namespace Scripts.SDK
{
    public class AdBanner : IAd
    {

        /// <summary>
        /// Static, so every AdBanner shares one listener and setListener runs only on the first
        /// load.
        /// </summary>
        private static BannerCallback bannerCallback;

        public void load(string placementId)
        {
            Debug.Log("ATSDK AdBanner load "+placementId);
            if(bannerCallback == null)
            {
                bannerCallback = new BannerCallback ();
                ATBannerAd.Instance.setListener (bannerCallback);
            }

            Dictionary<string, object> mapExtra = new Dictionary<string, object> ();
            ATSize sizeAdaptive = new ATSize (320, 50, false);
            // The adaptive 960x150 size is the one sent, and its width is also passed as the
            // adaptive width.
            sizeAdaptive = new ATSize (960, 150, true);
            mapExtra.Add (ATBannerAdLoadingExtra.kATBannerAdLoadingExtraBannerAdSizeStruct, sizeAdaptive);
            mapExtra.Add (ATBannerAdLoadingExtra.kATBannerAdLoadingExtraAdaptiveWidth, sizeAdaptive.width);
            mapExtra.Add (ATBannerAdLoadingExtra.kATBannerAdLoadingExtraAdaptiveOrientation,
                ATBannerAdLoadingExtra.kATBannerAdLoadingExtraAdaptiveOrientationPortrait);
            ATBannerAd.Instance.loadBannerAd (placementId, mapExtra);
        }
        public void show(string placementId, string showingScenario = null)
        {
            if(AppConst.isAdvertising)
            {
                return;
            }
            Debug.Log("ATSDK showBannerAd...."+placementId);
            // Places the banner at the bottom of the screen.
            ATBannerAd.Instance.showBannerAd (placementId,ATBannerAdLoadingExtra.kATBannerAdShowingPisitionBottom);
        }
        public void showRect(string placementId, int x, int y, int w, int h)
        {
            Debug.Log("ATSDK showBannerAd Rect...."+placementId);
            // Shows the banner in the given rectangle instead of the bottom position.
            ATRect atrect = new ATRect (x, y, w, h, true);
            ATBannerAd.Instance.showBannerAd (placementId, atrect);
        }
        public void clean(string placementId)
        {
            Debug.Log("ATSDK cleanBannerAd...."+placementId);
            ATBannerAd.Instance.cleanBannerAd (placementId);
        }
        public bool isAdReady(string placementId)
        {
            // Reports ready for any placement id.
            return true;
        }
        public void hide(string placementId)
        {
            Debug.Log("ATSDK hideBannerAd...."+placementId);
            ATBannerAd.Instance.hideBannerAd(placementId);
        }
        public void reshow(string placementId)
        {
            if(AppConst.isAdvertising)
            {
                return;
            }
            Debug.Log("ATSDK reshowBannerAd...."+placementId);
            // Shows the banner again without a position argument, unlike show.
            ATBannerAd.Instance.showBannerAd(placementId);
        }
    }

}
