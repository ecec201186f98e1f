/*
 * Starts the game. In Awake it caps the frame rate, makes sure the sandbox directory exists, adds
 * the console, sound, property, event and Assist components, routes storage reads and writes to
 * Assist, and sets up FairyGUI. It then loads the "load" bundle asynchronously. Only when that
 * bundle completes does it add the UI package, initialize GameContext, set its Root, create the
 * loading panel and build the main Lua object. Update ticks GameContext every frame.
 */
using FairyGUI;
using GameMain.ECS;
using Scripts.SDK;
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using XLua;
namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class Entry : GlobalComponent
    {
        void StartLoading()
        {
            // This repeats every 0.1 s, and it uses LoadingPanel.Inst, which _InitPanels sets once
            // the bundle has loaded.
            ScriptLog.Inst.LuaLog("loop={0}", DateTime.Now.Second);
            LoadingPanel.Inst.LoadingAt0();
        }
        private AssetBundle _AssetBundleLoading;

        public static Entry Inst;
        public static MyConsole Console;
        public static LuaHelper LuaHelper;
        public static LuaMgr LuaMgr;
        public static PlannerMgr PlannerMgr;
        public static SoundMgr SoundMgr;
        /// <summary>
        /// Escape in Update calls this, so it must be assigned before the first key press.
        /// </summary>
        public static LuaFunction ExitCall;

        public bool IsGameRunning;
        public IVariable P_ShootCounter;
        public IVariable P_DefeatCounter;
        public IVariable P_BlueDeadCounter;
        public IVariable P_RedDeadCounter;

        public Entry()
        {
            Inst = this;

        }

        #region 调试代码
        /// <summary>
        /// Console is assigned in Awake, so this can only be used after Awake has run.
        /// </summary>
        public bool IsOpenDebugView
        {
            get
            {
                return Console.Visible;
            }
            set
            {
                Console.Visible = value;
            }
        }
        #endregion
        public Font myFont;
        public override void Awake()
        {
            //sdk注册

            SDKAssist.umEvent("Loading1", "null");
            Application.targetFrameRate = 60;


            // GetDirectoryName removes the last segment, so this is the sandbox path itself. For
            // example, "X/yzz" gives "X".
            string directoryPath = Path.GetDirectoryName(Assist.SandBoxPath + "/" + AppConst.AppName);
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
            Console = gameObject.AddComponent<MyConsole>();
            // Updates the loading screen every 0.1 s until the Lua Main cancels it.
            InvokeRepeating("StartLoading", 0, 0.1f);
           
            gameObject.AddComponent<PropertyComponent>();
            gameObject.AddComponent<EventComponent>();
            Assist.Instance = gameObject.AddComponent<Assist>();
            SoundMgr = gameObject.AddComponent<SoundMgr>();

            SoundMgr.Init();
            //注册Client存储对应的静态方法  
            StorageAdapter.WriteObjectHandler += Assist.Instance.WritePrefsData;
            StorageAdapter.ReadObjectHandler += Assist.Instance.GetPrefsData;
            StorageAdapter.DeleteObjectHandler += Assist.Instance.DeletePrefsData;

            // The base Awake runs after the property and event components have been added.
            base.Awake();

            _InitFairyGUI();
           AssetBundleCreateRequest req = AssetBundle.LoadFromFileAsync(Assist.InPkgPath + "load.unity3d");
            req.completed += (AsyncOperation opt) =>
            {
                // Everything that needs the UI package or the context Root waits until the bundle
                // is loaded. The ammo and line helpers use Root.transform, so they cannot run
                // before this point.
                if (opt.isDone)
                {
                    _AssetBundleLoading = req.assetBundle;
                    UIPackage.AddPackage(_AssetBundleLoading);
                    GameContext.Instance.Initialize();
                    // Root is set after Initialize.
                    GameContext.Instance.Root = gameObject;

                    _InitPanels();

                    //lua重启
                    Assist.BuildMainObject(this.gameObject);
                    FontManager.RegisterFont(new DynamicFont("ziti", myFont), null);
                }
            };

            //后台程序持续运作
            Application.runInBackground = true;
            //休眠时间
            Screen.sleepTimeout = 0;
            ATSDK.Init(true);
           
        }

        public static int  LoginTime;
        /// <summary>
        /// LoginTime counts how many times the app has gone to the background. It stays at zero
        /// until the first pause, so a resume before any pause shows no ad.
        /// </summary>
        void OnApplicationPause(bool pause)
        {
            if (pause)
            {
                LoginTime++;
               ScriptLog.Inst.Log("后台关闭{0}",LoginTime);
            }
            else
            {
                ScriptLog.Inst.Log("后台开启{0}", LoginTime);
                if (LoginTime > 0)
                {
                  ATSDK.ShowInteractionAd("YOUR_INTERACTION_AD_PLACEMENT_ID");
                }
            }
        }
        IEnumerator LoadAss()
        {
            AssetBundleCreateRequest req = AssetBundle.LoadFromFileAsync(Assist.InPkgPath + "load.unity3d");
            yield return req;
            _AssetBundleLoading = req.assetBundle;
            FairyGUI.UIPackage.AddPackage(_AssetBundleLoading);
            GameContext.Instance.Initialize();

            _InitPanels();
        GameContext.Instance.Root = gameObject;

            FontManager.RegisterFont(new DynamicFont("ziti", myFont), null);
        }

        public void Start()
        {
        }
        void _InitPanels()
        {
            // The panel entity wraps the scene object named "PanleMgr", so that object must exist
            // in the scene.
            IEntity entity = GameContext.Instance.CreateEntity(GameObject.Find("PanleMgr"));
            LoadingPanel.Inst = entity.AddComponent<LoadingPanel>();
            entity.Load();
        }

        void _InitFairyGUI()
        {
            float initWidth = AppConst.ScreenWidth;
            float initHeight = AppConst.ScreenHeight;

            // The design size keeps its aspect ratio on the axis that fits. For a 1080×2400
            // screen, which is taller than 1334/750, the height becomes floor(750/1080×2400) =
            // 1666 and the width stays 750. For a 1536×2048 screen, the width becomes
            // floor(1334/2048×1536) = 1000 and the height stays 1334.
            if ((float)Screen.height / Screen.width > initHeight / initWidth)
            {
                float calcHeight = Mathf.Floor(initWidth / Screen.width * Screen.height);
                initHeight = calcHeight;//计算出相同比例的实际高度  用来自适应宽度
            }
            else
            {
                float calcWidth = Mathf.Floor(initHeight / Screen.height * Screen.width);
                initWidth = calcWidth;//计算出相同比例的实际宽度 用来自适应高度
            }
            Stage.inst.SortWorldSpacePanelsByZOrder(100);
            GRoot.inst.SetContentScaleFactor((int)initWidth, (int)initHeight, UIContentScaler.ScreenMatchMode.MatchWidthOrHeight);
            UIConfig.enhancedTextOutlineEffect = true;
            UIConfig.buttonSoundVolumeScale = 1;
        }


        //退出游戏
        public void Update()
        {
            // Every ECS system runs here once per frame, in the order that GameContext registered
            // them.
            GameContext.Instance.OnUpdate();
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ExitCall.Call();
            }
        }
    }
}
