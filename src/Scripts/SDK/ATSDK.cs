/*
 * Static facade over the ad SDK that Lua can call. Init sets the channel, custom data and debug
 * logging, then starts the SDK. The Load, Show and Clean methods pass placement ids to one shared
 * wrapper per ad format. A Show method displays an ad that its wrapper reports ready; otherwise it
 * starts a load so a later call can show it. Rewarded-video, login and payment results go back to
 * Lua through LuaFunction handlers, which the setters store and the On... methods invoke. When
 * AppConst.isAdvertising is set, Init does nothing and ShowRewardVideoAd reports success at once.
 */
using System.Collections.Generic;
using UnityEngine;
using XLua;
using AnyThinkAds.Api;
using AnyThinkAds.ThirdParty;
using AnyThinkAds.ThirdParty.MiniJSON;

namespace Scripts.SDK
{
    [LuaCallCSharp]
    public class ATSDK
    {
        private static string AppID = "YOUR_APP_ID";
        private static string AppKey = "YOUR_APP_KEY";
        
        /// <summary>
        /// One wrapper per ad format, created once and shared by every call.
        /// </summary>
        private static AdNative adNative = new AdNative();
        private static AdRewardVideo adRewardVideo = new AdRewardVideo();
        private static AdInterstitial adInterstitial = new AdInterstitial();
        private static AdBanner adBanner = new AdBanner();
        private static AdSplash adSplash = new AdSplash();

        /// <summary>
        /// Handlers set from Lua; each stays null, and its On... method does nothing, until its
        /// setter runs.
        /// </summary>
        private static LuaFunction rewardvideoSucAct;
        private static LuaFunction rewardvideoFailAct;
        private static LuaFunction loginHandle;
        private static LuaFunction payHandle;

        /// <summary>
        /// Read by OnNativeLoaded to decide whether a native ad that has finished loading should be
        /// shown.
        /// </summary>
        private static bool isNativeShowing=false;
        private static bool isRewardVideoShowing=false;
        private static bool isInterstitialShowing=false;
        private static bool isBannerShowing=false;
        private static bool isSplashShowing=false;

        public static void Init(bool isSplashAd){
            // Returns before any SDK setup, so with this flag set no listener is registered and no
            // ad is loaded.
            if(AppConst.isAdvertising)return;

            ATManager.loadToolsPlugins();
            ATSDKAPI.setChannel("unity3d_test_channel");
            ATSDKAPI.setSubChannel("unity3d_test_Subchannel");
            // Custom data
            Dictionary<string,string> customMap = new Dictionary<string, string>();
            customMap.Add("unity3d_data","test_data");
            // Custom key/value data is given to the SDK before initSDK, and separately for one
            // placement id below.
            ATSDKAPI.initCustomMap(customMap);

            Dictionary<string,string> customMap_placement = new Dictionary<string, string>();
            customMap_placement.Add("unity3d_data_pl","test_data_pl");

            ATSDKAPI.setCustomDataForPlacementID(customMap_placement,"YOUR_CUSTOM_DATA_PLACEMENT_ID");

            ATSDKAPI.setLogDebug(true);
            // InitListener only logs the outcome, and the splash step below does not wait for it.
            ATSDKAPI.initSDK(AppID, AppKey,new InitListener());

            // Splash ad
            if(isSplashAd)InitSplashAd();
        }
        // splash ad
        public static void InitSplashAd()
        {
            // On a run where the stored "userId" is not yet "11", the two interstitials and the
            // rewarded video are preloaded, the value is stored, and no splash load happens; later
            // runs load the splash instead.
            if(PlayerPrefs.GetString("userId")!="11")
            {
                LoadInteractionAd("YOUR_INTERSTITIAL_PLACEMENT_ID_1");
                LoadRewardVideoAd("YOUR_REWARDED_VIDEO_PLACEMENT_ID");
                LoadInteractionAd("YOUR_INTERSTITIAL_PLACEMENT_ID_2");
                PlayerPrefs.SetString("userId","11");
                return;
            }

            Debug.Log("ATSDK InitSplashAd");
            adSplash.load("");
        }
        public static bool HasSplashAd()
        {
            return false;
        }
        public static void LoadSplashAd()
        {
        }
        public static void ShowSplash()
        {
        }
        public static void OnSplashFinish()
        {
            Debug.Log("ATSDK OnSplashFinish ================ ");
            LoadInteractionAd("YOUR_INTERSTITIAL_PLACEMENT_ID_1");
            LoadRewardVideoAd("YOUR_REWARDED_VIDEO_PLACEMENT_ID");
            LoadInteractionAd("YOUR_INTERSTITIAL_PLACEMENT_ID_2");
        }

        // banner ad
        public static void  LoadBannerAd(string AdId_Banner)
        {
            adBanner.load(AdId_Banner);
        }
        public static void ShowBannerAd(string AdId_Banner)
        {
            adBanner.show(AdId_Banner);
        }
        public static void ReShowBanner(string ADId_Banner)
        {
            adBanner.reshow(ADId_Banner);
        }
        public static void HideBannerAd(string AdId_Banner)
        {
            adBanner.hide(AdId_Banner);
        }

        public static void LoadInteractionAd(string AdId_Inter)
        {
            adInterstitial.load(AdId_Inter);
        }
        public static void ShowInteractionAd(string AdId_Inter)
        {
            if(adInterstitial.isAdReady(AdId_Inter))
            {
                adInterstitial.show(AdId_Inter);
                // Entry.LoginTime is set to -1 only when an ad is actually shown, not when a load
                // is started instead.
                Scripts.Entry.LoginTime=-1;
            }
            else
            {
                adInterstitial.load(AdId_Inter);
            }
            // Set whether the ad was shown or only loading; CleanInteractionAd clears it.
            isInterstitialShowing = true;
        }
        public static void CleanInteractionAd(string AdId_Inter)
        {
            adInterstitial.clean(AdId_Inter);
            isInterstitialShowing = false;
        }

        public static void LoadRewardVideoAd(string AdId_RewardVideo)
        {
            adRewardVideo.load(AdId_RewardVideo);
        }
        public static void ShowRewardVideoAd(string AdId_RewardVideo)
        {
            if(AppConst.isAdvertising)
            {
                // Skips the SDK entirely and calls the Lua success handler directly.
                OnRewardVideoSuc();
                return;
            }

            if(adRewardVideo.isAdReady(AdId_RewardVideo))
            {
                adRewardVideo.show(AdId_RewardVideo);
                Scripts.Entry.LoginTime=-1;
            }
            else
            {
                LoadRewardVideoAd(AdId_RewardVideo);
            }
            isRewardVideoShowing = true;
        }
        public static void SetRewardVideoAction(LuaFunction sucAct,LuaFunction failAct)
        {
            rewardvideoSucAct = sucAct;
            rewardvideoFailAct = failAct;
        }
        public static void setLoginHandle(LuaFunction handle)
        {
            loginHandle=handle;
        }
        public static void setPayHandle(LuaFunction handle)
        {
            payHandle=handle;
        }
        public static void OnRewardVideoSuc()
        {
            if(rewardvideoSucAct!=null)
            {
                rewardvideoSucAct.Call();
            }
        }
        public static void OnRewardVideoFail(bool isclose=false)
        {
            if(rewardvideoFailAct!=null)
            {
                // isclose is passed on to the Lua handler and defaults to false.
                rewardvideoFailAct.Call(isclose);
            }
        }
        
        public static void LoadNativeAd(string AdId_Native)
        {
            adNative.load(AdId_Native);
        }
        public static void ShowNativeAd(string AdId_Native)
        {
            if(adNative.isAdReady(AdId_Native))
            {
                adNative.show(AdId_Native);
            }
            else
            {
                LoadNativeAd(AdId_Native);
            }
            // Set even when only a load was started, so OnNativeLoaded shows the ad once it
            // arrives; CleanNativeAd clears the flag.
            isNativeShowing = true;
        }
        public static void CleanNativeAd(string AdId_Native)
        {
            adNative.clean(AdId_Native);
            isNativeShowing = false;
        }
        public static void OnNativeLoaded(string AdId_Native)
        {
            if(isNativeShowing)
            {
                adNative.show(AdId_Native);
            }
        }
        public static void OnNativeLoadFail()
        {

        }
        public static void OnLogin(string data)
        {
            if(loginHandle!=null)
            {
                // The data string goes to Lua unchanged; with no handler set it is dropped.
                loginHandle.Call(data);
            }
        }
        public static void OnPay(string data)
        {
            if(payHandle!=null)
            {
                payHandle.Call(data);
            }
        }

        /// <summary>
        /// Only logs success or the failure message.
        /// </summary>
        private class InitListener : ATSDKInitListener
        {
            public void initSuccess()
            {
                Debug.Log("ATSDK initSuccess");
            }
            public void initFail(string msg)
            {
                Debug.Log("ATSDK initFail:" + msg);
            }
        }
    }
}
