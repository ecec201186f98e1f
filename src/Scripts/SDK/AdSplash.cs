/*
 * Loads, shows and checks splash ads through the SDK's shared ATSplashAd instance, passing the
 * placement id and logging each call. The first load from any instance registers one static
 * listener, which only logs load results, so callers learn readiness by polling isAdReady.
 */
using System.Collections.Generic;
using UnityEngine;
using AnyThinkAds.Api;

namespace Scripts.SDK
{
    /// <summary>
    /// Splash wrapper used by ATSDK.
    /// </summary>
    public class AdSplash : IAd
    {

        private static SplashCallback splashCallback;

        public void load(string placementId)
        {
            Debug.Log("ATSDK AdSplash load "+placementId);
            if(splashCallback == null)
            {
                splashCallback = new SplashCallback ();
                ATSplashAd.Instance.setListener (splashCallback);
            }
            // Sends no extra load settings; whether the load worked is only logged by the
            // listener.
            ATSplashAd.Instance.loadSplashAd (placementId, new Dictionary<string, object> ());
        }
        /// <summary>
        /// showingScenario is not used; the ad is shown by placement id alone.
        /// </summary>
        public void show(string placementId, string showingScenario = null)
        {
            Debug.Log("ATSDK showSplashAd...."+placementId);
            ATSplashAd.Instance.showSplashAd (placementId);
        }
        public void clean(string placementId)
        {
            // A splash closes itself; there is nothing to clean.
            Debug.Log("ATSDK cleanSplashAd...."+placementId);
        }
        public bool isAdReady(string placementId)
        {
            return ATSplashAd.Instance.hasSplashAdReady (placementId);
        }

        class SplashCallback : ATSplashAdListener
        {
            public void onAdLoad(string placementId)
            {
                Debug.Log ("ATSDK splash onAdLoad :" + placementId);
            }
            public void onAdLoadFail(string placementId, string code, string message)
            {
                Debug.Log ("ATSDK splash onAdLoadFail : " + placementId + "--code:" + code + "--msg:" + message);
            }
        }
    }

}
