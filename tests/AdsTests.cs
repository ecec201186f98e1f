/*
 * Runs the game's ad, login and pay SDK code (ATSDK, AdBanner, SDKListener and Entry) on the test
 * host and checks the log messages it writes. Each test gets a reset host and a new temporary
 * persistent-data folder from the constructor. Log lines are collected through
 * Application.logMessageReceived, and the checks look for substrings in them. Tests that go
 * through Lua build a LuaEnv whose script registers handler functions on ATSDK; these record their
 * arguments in globals, which the test reads back with GetInPath. Dispose puts the static flags,
 * the handlers and the folder back, so one test's state does not carry into the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AnyThinkAds.Api;
using Scripts;
using Scripts.SDK;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    public class AdsTests : IDisposable
    {
        /// <summary>
        /// Holds every log message raised during the test, in order. Logged matches substrings, so
        /// a check for "loadInterstitialAd" also matches lines that carry a placement id after it.
        /// </summary>
        readonly List<string> logs = new List<string>();
        /// <summary>
        /// The folder is unique to this test instance. It stays across Host.Reset within a test,
        /// which is how the later run in the Init test finds the saved prefs; Dispose deletes it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "adstests-" + Guid.NewGuid().ToString("N"));

        public AdsTests()
        {
            Host.Reset();
            Host.PersistentDataPath = Directory.CreateDirectory(dir).FullName;
            // These are static, so each test sets them itself before it starts.
            AppConst.isAdvertising = false;
            Entry.LoginTime = 0;
            ATSDKAPI.setLogDebug(true);
            // The event is static, so Dispose has to remove this handler; otherwise later tests
            // would keep adding lines to this instance's list.
            Application.logMessageReceived += OnLog;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            AppConst.isAdvertising = false;
            // The handlers set by NewLua call functions of a LuaEnv that the test has already
            // disposed, so they are cleared here.
            ATSDK.SetRewardVideoAction(null, null);
            ATSDK.setLoginHandle(null);
            ATSDK.setPayHandle(null);
            Host.Reset();
            Host.PersistentDataPath = null;
            Directory.Delete(dir, true);
        }

        void OnLog(string condition, string stackTrace, LogType type)
        {
            logs.Add(condition);
        }

        bool Logged(string part)
        {
            return logs.Exists(l => l.Contains(part));
        }

        // The Lua side of the handlers: each records what it was called with in a global.
        static LuaEnv NewLua()
        {
            LuaEnv env = new LuaEnv();
            // fail starts as nil, so a null read shows the failure handler was never called;
            // tostring turns its boolean argument into the text "false".
            env.DoString(@"
                suc = 0
                local ATSDK = CS.Scripts.SDK.ATSDK
                ATSDK.SetRewardVideoAction(function() suc = suc + 1 end, function(closed) fail = tostring(closed) end)
                ATSDK.setLoginHandle(function(data) login = data end)
                ATSDK.setPayHandle(function(data) pay = data end)");
            return env;
        }

        [Fact]
        public void Init_FirstRunPreloadsAndSetsFlag_LaterRunLoadsSplash()
        {
            // Init on an empty prefs folder is the first run: it preloads the interstitials and
            // the rewarded video, loads no splash, and saves the userId.
            ATSDK.Init(true);
            Assert.True(Logged("ATSDK initSuccess"));
            Assert.True(Logged("loadInterstitialAd YOUR_INTERSTITIAL_PLACEMENT_ID_1"));
            Assert.True(Logged("loadInterstitialAd YOUR_INTERSTITIAL_PLACEMENT_ID_2"));
            Assert.True(Logged("loadVideoAd YOUR_REWARDED_VIDEO_PLACEMENT_ID"));
            Assert.True(Logged("rewardvideo onAdLoadFail : YOUR_REWARDED_VIDEO_PLACEMENT_ID--code:-1"));
            Assert.False(Logged("loadSplashAd"));
            Assert.Equal("11", PlayerPrefs.GetString("userId"));

            // A later run: the flag is read back from the saved prefs.
            Host.Reset();
            logs.Clear();
            ATSDK.Init(true);
            Assert.True(Logged("ATSDK InitSplashAd"));
            Assert.True(Logged("loadSplashAd"));
            Assert.False(Logged("loadInterstitialAd"));

            // With isAdvertising the SDK is never set up.
            AppConst.isAdvertising = true;
            logs.Clear();
            ATSDK.Init(true);
            // No log line at all is allowed here, not only no SDK call.
            Assert.Empty(logs);
        }

        [Fact]
        public void RewardedVideo_NotReadyStartsLoad_OnVideoFinishReachesHandlers()
        {
            using (LuaEnv env = NewLua())
            {
                // No rewarded video is ready yet, so showing one starts a load instead, and the
                // success handler is not called.
                env.DoString("CS.Scripts.SDK.ATSDK.ShowRewardVideoAd('rv')");
                Assert.True(Logged("loadVideoAd rv"));
                Assert.False(Logged("showAd rv"));
                Assert.Equal(0, env.Global.GetInPath<int>("suc"));

                SDKListener listener = new GameObject("SDK").AddComponent<SDKListener>();
                // A result of "1" runs the success handler once; "0" runs the failure handler with
                // false and leaves suc at 1.
                listener.OnVideoFinish("1");
                Assert.Equal(1, env.Global.GetInPath<int>("suc"));
                Assert.Null(env.Global.GetInPath<string>("fail"));

                listener.OnVideoFinish("0");
                Assert.Equal("false", env.Global.GetInPath<string>("fail"));
                Assert.Equal(1, env.Global.GetInPath<int>("suc"));
            }
        }

        [Fact]
        public void RewardedVideo_WhenAdvertising_SucceedsAtOnceWithoutLoad()
        {
            // The flag is set before the call, so the success handler runs at once and nothing is
            // loaded.
            AppConst.isAdvertising = true;
            using (LuaEnv env = NewLua())
            {
                env.DoString("CS.Scripts.SDK.ATSDK.ShowRewardVideoAd('rv')");
                Assert.Equal(1, env.Global.GetInPath<int>("suc"));
                Assert.False(Logged("loadVideoAd"));
            }
        }

        [Fact]
        public void NativeAd_NotReadyStartsLoad_LoadedShowsOnlyUntilCleaned()
        {
            // The log shows the load failing at once, so the ad stays unshown until the test calls
            // OnNativeLoaded itself.
            ATSDK.ShowNativeAd("n1");
            Assert.True(Logged("loadNativeAd n1"));
            Assert.True(Logged("native onAdLoadFail : n1--code:-1--msg:no ad network"));
            Assert.False(Logged("showNativeAd n1"));

            // A load result arriving while the ad is wanted shows it; after a clean it does not.
            ATSDK.OnNativeLoaded("n1");
            Assert.True(Logged("showNativeAd n1"));
            logs.Clear();
            ATSDK.CleanNativeAd("n1");
            Assert.True(Logged("cleanAdView n1"));
            ATSDK.OnNativeLoaded("n1");
            Assert.False(Logged("showNativeAd"));
        }

        [Fact]
        public void Interstitial_NotReadyStartsLoadAndKeepsLoginTime()
        {
            // A non-zero LoginTime checks that a request which only starts a load leaves the value
            // as it was.
            Entry.LoginTime = 3;
            ATSDK.ShowInteractionAd("i1");
            Assert.True(Logged("loadInterstitialAd i1"));
            Assert.True(Logged("interstitial onAdLoadFail : i1"));
            Assert.False(Logged("showInterstitialAd"));
            Assert.Equal(3, Entry.LoginTime);

            ATSDK.CleanInteractionAd("i1");
            Assert.True(Logged("cleanCache i1"));
        }

        [Fact]
        public void LoginAndPay_ReachTheirLuaHandlers()
        {
            using (LuaEnv env = NewLua())
            {
                SDKListener listener = new GameObject("SDK").AddComponent<SDKListener>();
                listener.OnLogin("user-1");
                listener.OnPay("order-9");
                Assert.Equal("user-1", env.Global.GetInPath<string>("login"));
                Assert.Equal("order-9", env.Global.GetInPath<string>("pay"));
            }
        }

        [Fact]
        public void Banner_CallsReachSdk_CallbackLogsLoadResult()
        {
            ATSDK.LoadBannerAd("b1");
            Assert.True(Logged("loadBannerAd b1"));
            Assert.True(Logged("ATSDK callback onAdLoadFail : : b1--code:-1--msg:no ad network"));

            ATSDK.ShowBannerAd("b1");
            Assert.True(Logged("showBannerAd bottom b1"));
            ATSDK.HideBannerAd("b1");
            Assert.True(Logged("hideBannerAd b1"));
            // The banner is cleaned through AdBanner directly, not through ATSDK.
            new AdBanner().clean("b1");
            Assert.True(Logged("cleanBannerAd b1"));

            // show and reshow stop at isAdvertising; hide does not.
            AppConst.isAdvertising = true;
            logs.Clear();
            ATSDK.ShowBannerAd("b1");
            ATSDK.ReShowBanner("b1");
            ATSDK.HideBannerAd("b1");
            Assert.False(Logged("showBannerAd"));
            Assert.True(Logged("hideBannerAd b1"));
        }

        [Fact]
        public void Entry_PauseCountsLoginTime_ResumeAsksForInterstitial()
        {
            new GameObject("PanleMgr");
            new GameObject("Main").AddComponent<Entry>();
            // Three host frames let Entry start up and write its umEvent log line.
            Host.Frames(3);
            Assert.True(Logged("SDKAssist umEvent args:Loading2,null,"));
            // Start-up may change LoginTime, so it is set to 0 here and the count below starts
            // from zero.
            Entry.LoginTime = 0;

            // A resume with no pause before it asks for nothing.
            logs.Clear();
            Host.Pause(false);
            Assert.False(Logged("loadInterstitialAd"));

            // A pause adds one to LoginTime. The resume that follows requests an interstitial and
            // leaves the count unchanged.
            Host.Pause(true);
            Assert.Equal(1, Entry.LoginTime);
            Host.Pause(false);
            Assert.True(Logged("loadInterstitialAd YOUR_INTERACTION_AD_PLACEMENT_ID"));
            Assert.Equal(1, Entry.LoginTime);
        }
    }
}
