/*
 * Receives banner events from the ad SDK and writes each one to the Unity log with the placement
 * id and, where the event carries it, the callback info serialized to JSON. Impression events are
 * also passed on to Android Java code, so that path needs the Android player. Failure events log
 * the code and message strings as they arrive.
 */
using UnityEngine;
using AnyThinkAds.Api;
using AnyThinkAds.ThirdParty;
using AnyThinkAds.ThirdParty.MiniJSON;
namespace Scripts.SDK
{
    // to monitor banner ad show / close / click callback and so on
    class BannerCallback : ATBannerAdListener
    {
        public void onAdAutoRefresh(string placementId, ATCallbackInfo callbackInfo)
        {
            Debug.Log ("ATSDK callback onAdAutoRefresh :" + placementId + "->" + Json.Serialize (callbackInfo.toDictionary()));
        }
        public void onAdAutoRefreshFail(string placementId, string code, string message)
        {
            Debug.Log ("ATSDK callback onAdAutoRefreshFail : " + placementId + "--code:" + code + "--msg:" + message);
        }
        public void onAdClick(string placementId, ATCallbackInfo callbackInfo){
            Debug.Log ("ATSDK callback onAdClick :" + placementId + "->" + Json.Serialize (callbackInfo.toDictionary()));
        }
        public void onAdClose(string placementId)
        {
            Debug.Log ("ATSDK callback onAdClose :" + placementId);
        }
        public void onAdCloseButtonTapped(string placementId, ATCallbackInfo callbackInfo)
        {
            Debug.Log ("ATSDK callback onAdCloseButtonTapped :" + placementId + "->" + Json.Serialize (callbackInfo.toDictionary()));
        }
        public void onAdImpress(string placementId, ATCallbackInfo callbackInfo)
        {
            // Serialized once and used both for the log line and for the Java call.
            string data = Json.Serialize (callbackInfo.toDictionary ());
            Debug.Log ("ATSDK callback onAdImpress :" + placementId + "->" + data);
            // Sends the serialized impression info to the Java class's nebulaEvent with the
            // current activity and event code 7. It needs the Android player; the Java proxies
            // made for each impression are disposed when it returns.
            using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using AndroidJavaObject jo = new AndroidJavaObject("com.cyrolin.MyJavaClass");
            using AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
            // Runs on every impression, so each one sends its own event.
            jo.Call("nebulaEvent",currentActivity,7,data);
        }
        public void onAdLoad(string placementId)
        {
            Debug.Log ("ATSDK callback onAdLoad :" + placementId);
        }
        public void onAdLoadFail(string placementId, string code, string message)
        {
            Debug.Log ("ATSDK callback onAdLoadFail : : " + placementId + "--code:" + code + "--msg:" + message);
        }
    }

}
