/*
 * Loads, shows, removes and checks native ads through the SDK's shared ATNativeAd instance,
 * passing the placement id and logging each call. As with the other formats, one static listener
 * is registered on the first load of any instance; this is the only format here whose listener
 * reports back to ATSDK.
 */
using System.Collections.Generic;
using UnityEngine;
using AnyThinkAds.Api;

namespace Scripts.SDK
{
    /// <summary>
    /// Native ad wrapper used by ATSDK. Load results are handed on to ATSDK.OnNativeLoaded and
    /// ATSDK.OnNativeLoadFail.
    /// </summary>
    public class AdNative : IAd
    {

        private static NativeCallback nativeCallback;

        public void load(string placementId)
        {
            Debug.Log("ATSDK AdNative load "+placementId);
            if(nativeCallback == null)
            {
                nativeCallback = new NativeCallback ();
                ATNativeAd.Instance.setListener (nativeCallback);
            }
            ATNativeAd.Instance.loadNativeAd (placementId, new Dictionary<string, object> ());
        }
        public void show(string placementId, string showingScenario = null)
        {
            Debug.Log("ATSDK showNativeAd...."+placementId);
            // Shown across the bottom of the screen, in pixels.
            ATRect atrect = new ATRect (0, Screen.height - 400, Screen.width, 400, true);
            // On a 1080×1920 screen the rect is x 0, y 1520, 1080 wide and 400 high; the height
            // stays 400 pixels on any screen.
            ATNativeAd.Instance.showNativeAd (placementId, atrect);
        }
        public void clean(string placementId)
        {
            Debug.Log("ATSDK cleanNativeAd...."+placementId);
            ATNativeAd.Instance.cleanAdView (placementId);
        }
        public bool isAdReady(string placementId)
        {
            return ATNativeAd.Instance.hasAdReady (placementId);
        }

        class NativeCallback : ATNativeAdListener
        {
            public void onAdLoad(string placementId)
            {
                Debug.Log ("ATSDK native onAdLoad :" + placementId);
                ATSDK.OnNativeLoaded(placementId);
            }
            public void onAdLoadFail(string placementId, string code, string message)
            {
                Debug.Log ("ATSDK native onAdLoadFail : " + placementId + "--code:" + code + "--msg:" + message);
                // Passes no placement id, code or message, so ATSDK cannot tell which placement
                // failed.
                ATSDK.OnNativeLoadFail();
            }
        }
    }

}
