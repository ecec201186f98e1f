using System.Collections.Generic;
using UnityEngine;
using AnyThinkAds.Api;

namespace Scripts.SDK
{
    /// <summary>
    /// Rewarded video wrapper used by ATSDK. The reward itself comes from the Android side through
    /// SDKListener.OnVideoFinish, not from this listener.
    /// </summary>
    public class AdRewardVideo : IAd
    {

        private static RewardVideoCallback rewardVideoCallback;

        public void load(string placementId)
        {
            Debug.Log("ATSDK AdRewardVideo load "+placementId);
            if(rewardVideoCallback == null)
            {
                rewardVideoCallback = new RewardVideoCallback ();
                ATRewardedVideo.Instance.setListener (rewardVideoCallback);
            }
            ATRewardedVideo.Instance.loadVideoAd (placementId, new Dictionary<string, object> ());
        }
        public void show(string placementId, string showingScenario = null)
        {
            Debug.Log("ATSDK showRewardVideoAd...."+placementId);
            ATRewardedVideo.Instance.showAd (placementId);
        }
        public void clean(string placementId)
        {
            // A rewarded video is released by the SDK once shown; there is nothing to clean.
            Debug.Log("ATSDK cleanRewardVideoAd...."+placementId);
        }
        public bool isAdReady(string placementId)
        {
            return ATRewardedVideo.Instance.hasAdReady (placementId);
        }

        class RewardVideoCallback : ATRewardedVideoListener
        {
            public void onAdLoad(string placementId)
            {
                Debug.Log ("ATSDK rewardvideo onAdLoad :" + placementId);
            }
            public void onAdLoadFail(string placementId, string code, string message)
            {
                Debug.Log ("ATSDK rewardvideo onAdLoadFail : " + placementId + "--code:" + code + "--msg:" + message);
            }
        }
    }

}
