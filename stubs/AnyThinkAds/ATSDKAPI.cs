// Stand-in for the AnyThink ad SDK's set-up calls (ATSDKAPI, ATManager): there is no ad network
// here, so settings go nowhere; initialisation reports its outcome to its listener and, with
// debug logging on, every SDK call is logged.
using System.Collections.Generic;
using UnityEngine;

namespace AnyThinkAds.Api
{
    public class ATSDKAPI
    {
        internal static bool logDebug;

        internal static void Log(string call, string placementId)
        {
            if (logDebug)
                Debug.Log("AnyThink " + call + " " + placementId);
        }

        public static void setChannel(string channel)
        {
        }

        public static void setSubChannel(string subChannel)
        {
        }

        public static void initCustomMap(Dictionary<string, string> customMap)
        {
        }

        public static void setCustomDataForPlacementID(Dictionary<string, string> customData, string placementID)
        {
        }

        public static void setLogDebug(bool isDebug)
        {
            logDebug = isDebug;
        }

        /// <summary>
        /// Succeeds when both the app id and key are given. The listener's interface,
        /// ATSDKInitListener, lives in the game's assembly, which this one cannot see, so it is
        /// answered through that interface found by name.
        /// </summary>
        public static void initSDK(string appId, string appKey, object listener)
        {
            Log("initSDK", appId);
            bool ok = !string.IsNullOrEmpty(appId) && !string.IsNullOrEmpty(appKey);
            listener?.GetType().GetInterface("AnyThinkAds.Api.ATSDKInitListener")
                ?.GetMethod(ok ? "initSuccess" : "initFail")
                .Invoke(listener, ok ? null : new object[] { "app id and app key are required" });
        }
    }

    public class ATManager
    {
        /// <summary>
        /// The tool plugins live on the native side; there is none here.
        /// </summary>
        public static void loadToolsPlugins()
        {
        }
    }
}
