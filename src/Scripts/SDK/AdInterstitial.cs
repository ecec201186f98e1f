/*
 * Loads, shows, clears and checks interstitial ads by passing the placement id to the SDK's shared
 * ATInterstitialAd instance, logging each call first. The first load from any instance registers
 * one static listener, which only logs load results and passes nothing on, so callers learn that
 * an ad has loaded only by polling isAdReady.
 */
using System.Collections.Generic;
using UnityEngine;
using AnyThinkAds.Api;

namespace Scripts.SDK
{
    /// <summary>
    /// Interstitial wrapper used by ATSDK for every interstitial placement.
    /// </summary>
    public class AdInterstitial : IAd
    {

        private static InterstitialCallback interstitialCallback;

        public void load(string placementId)
        {
            Debug.Log("ATSDK AdInterstitial load "+placementId);
            // The listener field is static, so it is created and registered once, on the first
            // load of any instance, and it serves every placement.
            if(interstitialCallback == null)
            {
                interstitialCallback = new InterstitialCallback ();
                ATInterstitialAd.Instance.setListener (interstitialCallback);
            }
            // The empty dictionary sends no extra load settings; the outcome comes later through
            // the listener, not as a return value.
            ATInterstitialAd.Instance.loadInterstitialAd (placementId, new Dictionary<string, object> ());
        }
        public void show(string placementId, string showingScenario = null)
        {
            Debug.Log("ATSDK showInterstitialAd...."+placementId);
            ATInterstitialAd.Instance.showInterstitialAd (placementId);
        }
        public void clean(string placementId)
        {
            Debug.Log("ATSDK cleanInterstitialAd...."+placementId);
            ATInterstitialAd.Instance.cleanCache (placementId);
        }
        public bool isAdReady(string placementId)
        {
            return ATInterstitialAd.Instance.hasInterstitialAdReady (placementId);
        }

        class InterstitialCallback : ATInterstitialAdListener
        {
            public void onAdLoad(string placementId)
            {
                Debug.Log ("ATSDK interstitial onAdLoad :" + placementId);
            }
            public void onAdLoadFail(string placementId, string code, string message)
            {
                Debug.Log ("ATSDK interstitial onAdLoadFail : " + placementId + "--code:" + code + "--msg:" + message);
            }
        }
    }

}
