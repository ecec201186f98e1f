/*
 * Boots the game as the host does and checks what the start leaves behind: Entry and its managers,
 * the MyConsole window and log file, LoadingPanel progress, FairyGUI packages, sound settings,
 * release-mode extraction and Lua script lookup. The constructor resets Host, points its
 * persistent data path at a fresh temporary sandbox and collects every error or exception log into
 * _Exceptions, which most tests expect to stay empty. Dispose unhooks the handler and restores the
 * debug flag and the app version. Boot is the shared start for most tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FairyGUI;
using GameMain.ECS;
using Scripts;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start as the host runs it: Entry's boot, the console, the loading panel, sound and Lua.
    /// </summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// Read once, before any test changes it, so Dispose can put AppConst.AppVersion back.
        /// </summary>
        static readonly string _Version = AppConst.AppVersion;
        readonly List<string> _Exceptions = new List<string>();
        /// <summary>
        /// A new directory per instance, so the extracted files and saved settings of one test are
        /// never seen by another.
        /// </summary>
        readonly string _Sandbox = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));

        public StartTests()
        {
            Host.Reset();
            Host.PersistentDataPath = _Sandbox;
            AppConst.IsDebugMode = true;
            Application.logMessageReceived += _OnLog;
        }

        public void Dispose()
        {
            Application.logMessageReceived -= _OnLog;
            AppConst.IsDebugMode = true;
            AppConst.AppVersion = _Version;
            Host.Reset();
        }

        void _OnLog(string message, string stackTrace, LogType type)
        {
            // Warnings and plain logs are ignored. Only errors and exceptions count against a
            // test.
            if (type == LogType.Exception || type == LogType.Error)
                _Exceptions.Add(message);
        }

        static void Boot()
        {
            // Cleared so a test can tell that Lua's Main ran during this boot: ExitCall is set
            // again.
            Entry.ExitCall = null;
            new GameObject("PanleMgr");
            new GameObject("Main").AddComponent<Entry>();
            // After these three frames the loading panel is expected to read 100 already.
            Host.Frames(3);
        }

        static float Progress()
        {
            return (float)LoadingPanel.Inst.View.GetChild("progress").asProgress.value;
        }

        [Fact]
        public void Boot_ShowsLoadingRunsLuaMainAndQuitsOnEscape()
        {
            Boot();
            Assert.Same(Entry.Inst.gameObject, GameContext.Instance.Root);
            Assert.NotNull(Entry.LuaHelper);
            Assert.NotNull(Entry.PlannerMgr);
            Assert.NotNull(Entry.ExitCall);
            // Progress is full right after boot and stays at 100 for sixty more frames.
            Assert.Equal(100, Progress());
            Host.Frames(60);
            Assert.Equal(100, Progress());
            Assert.Empty(_Exceptions);

            Host.PressKey("Escape");
            Host.Frame();
            Assert.True(Host.QuitRequested);
        }

        [Fact]
        public void Console_CapturesLogsToFileAndHtml()
        {
            // With no log yet, paging and following have no page to go to.
            MyConsole empty = new GameObject("Console").AddComponent<MyConsole>();
            empty.Visible = true;
            // Clicked on a console with no logs yet. The only requirement is that nothing is
            // logged as an error.
            foreach (string button in new[] { "下页", "跟随" })
            {
                Host.Click(button);
                Host.Frame();
            }
            Assert.Empty(_Exceptions);
            GameObject.Destroy(empty.gameObject);

            Boot();
            Entry.Inst.IsOpenDebugView = true;
            // Logs of one frame all reach the file, in the order they came.
            Debug.LogWarning("<b>hp</b> low");
            Debug.Log("hp 2");
            Host.Frame();
            // FileShare.ReadWrite lets the test read the log file while the console keeps it open
            // for writing.
            using (var reader = new StreamReader(new FileStream(MyConsole._OutLogPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                string text = reader.ReadToEnd();
                // A lower bound of 0 requires the warning to be present, with its rich-text tags
                // still in place, and to come before 'hp 2'.
                Assert.InRange(text.IndexOf("hp</b> low"), 0, text.IndexOf("hp 2"));
            }
            // The window pages the logs as they arrive, across several page boundaries.
            for (int i = 0; i < 45; i++)
            {
                // The first 25 logs are made with stack traces on and the last 20 with them off,
                // so paging meets both kinds.
                Entry.Console.IsOpenStackTrace = i < 25;
                Debug.Log("line " + i);
                Host.Frame();
            }
            // Stack traces on (10 a page), page 5 of the 60 or so logs, then 40 a page.
            foreach (string button in new[] { "堆栈", "尾页", "首页", "上页", "下页", "下页", "下页", "下页", "下页", "堆栈", "关闭" })
            {
                Host.Click(button);
                Host.Frame();
            }
            // The last button closes the window and clears IsOpenDebugView.
            Assert.False(Entry.Inst.IsOpenDebugView);
            Assert.Empty(_Exceptions);

            Debug.Log("dup");
            Debug.Log("dup");
            string html = Entry.Console.GetHtmlForLog();
            Assert.Contains("hp low", html);
            Assert.DoesNotContain("<b>", html);
            // Two pieces means one occurrence: the two identical consecutive logs appear once in
            // the HTML, and tags such as <b> are stripped.
            Assert.Equal(2, html.Split("] dup").Length);
        }

        [Fact]
        public void LoadingPanel_KeepsHighestPerSlotAndShowsTitle()
        {
            Boot();
            LoadingPanel panel = LoadingPanel.Inst;
            panel.LoadingAt(50);
            float first = Progress();
            // Slot 1 at 20 leaves the bar where LoadingAt(50) put it, while slot 2 at 40 raises
            // it.
            panel.LoadingAt(20, 1);
            Assert.Equal(first, Progress());
            panel.LoadingAt(40, 2);
            Assert.True(Progress() > first);
            panel.LoadingAt100();
            Assert.Equal(100, Progress());

            panel.SetLoadingTitle("资源");
            Assert.Equal("资源", ((GRichTextField)panel.View.GetChild("title")).text);
            panel.ClosePanel();
            Assert.False(panel.View.visible);
            panel.ShowPanel();
            Assert.True(panel.View.visible);
            GameContext.Instance.CreateEntity(new GameObject("cover")).AddComponent<CoverPanel>().ShowPanel();
        }

        [Fact]
        public void ExitGameView_IsBuiltOnceTheCoverPackageIsAdded()
        {
            Boot();
            // Until the Cover package is added, CreateObject finds no ExitGameView and returns
            // null.
            Assert.Null(UIPackage.CreateObject("Cover", "ExitGameView"));
            // One frame lets the asynchronous load finish before its assetBundle is read.
            AssetBundleCreateRequest req = AssetBundle.LoadFromFileAsync(Assist.InPkgPath + "cover.unity3d");
            Host.Frame();
            UIPackage.AddPackage(req.assetBundle);
            // The view type is found by name in Entry's assembly and added as a component, which
            // places its view under GRoot.
            Type view = typeof(Entry).Assembly.GetType("Assets.Scripts.Panels.ExitPanel.ExitGameView");
            var panel = (PanelComponent)GameContext.Instance.CreateEntity(new GameObject("exit")).AddComponent(view);
            Assert.Contains(panel.View, GRoot.inst._children);
            panel.ClosePanel();
            Assert.False(panel.View.visible);
        }

        [Fact]
        public void Sound_PlaysPackagedMusicAndKeepsSwitches()
        {
            Boot();
            bool loaded = false;
            Entry.SoundMgr.LoadBundle(() => loaded = true);
            Host.Frames(3);
            Assert.True(loaded);
            Entry.SoundMgr.PlayBgMusic();
            AudioSource music = Entry.Inst.GetComponent<AudioSource>();
            Assert.True(music.isPlaying);
            Assert.True(music.loop);

            // Turning background music off stops the playing source at once.
            Entry.SoundMgr.bgmEnable = false;
            Entry.SoundMgr.soundVolumeRatio = 0.5f;
            Assert.False(music.isPlaying);
            // Reset and boot again on the same sandbox. Both settings are expected to have been
            // saved there and read back.
            Host.Reset();
            Host.PersistentDataPath = _Sandbox;
            Boot();
            Assert.False(Entry.SoundMgr.bgmEnable);
            Assert.Equal(0.5f, Entry.SoundMgr.soundVolumeRatio);
        }

        [Fact]
        public void LoadAssetBundleAsync_HandsOverNullForMissingBundle()
        {
            Boot();
            // A non-null placeholder, so the Null assert proves the callback ran and handed over
            // null.
            object bundle = "unset";
            float progress = 0;
            Assist.LoadAssetBundleAsync(Assist.SandBoxPath + "missing.unity3d", (p, f, s) => progress = f, (p, b, u) => bundle = b, null);
            Host.Frames(2);
            // The progress callback still reaches 1 for a file that does not exist.
            Assert.Equal(1, progress);
            Assert.Null(bundle);
        }

        [Fact]
        public void Release_ExtractsPackagedFilesOnceThenRunsMainFromBundle()
        {
            // With debug mode off, the start is expected to extract the packaged files into the
            // sandbox, lua/Main.lua and files.txt among them, before running Main.
            AppConst.IsDebugMode = false;
            // Lua state from the constructor's reset is dropped so that Main must be found and run
            // again.
            LuaHelper.Dispose();
            LuaMgr.LuaEnv.DoString("package.loaded.Main = nil Main = nil", "reset");
            Boot();
            Host.Frames(4);
            Assert.True(File.Exists(Path.Combine(_Sandbox, "lua", "Main.lua")));
            string marker = Path.Combine(_Sandbox, "files.txt");
            Assert.True(File.Exists(marker));
            Assert.NotNull(Entry.ExitCall);
            Assert.Equal(100, Progress());

            // The mark survives only if the second start leaves the extracted files alone.
            File.AppendAllText(marker, "kept\n");
            LuaMgr.LuaEnv.DoString("package.loaded.Main = nil Main = nil", "reset");
            Entry.ExitCall = null;
            Assist.BuildMainObject(new GameObject("Main2"));
            Host.Frames(4);
            Assert.EndsWith("kept\n", File.ReadAllText(marker));
            Assert.NotNull(Entry.ExitCall);

            // A newer app version extracts the packaged files again.
            AppConst.AppVersion = "99.0";
            LuaMgr.LuaEnv.DoString("package.loaded.Main = nil Main = nil", "reset");
            Assist.BuildMainObject(new GameObject("Main3"));
            Host.Frames(4);
            // The mark is gone, so the files list was written again for the newer version.
            Assert.DoesNotContain("kept", File.ReadAllText(marker));
            Assert.Empty(_Exceptions);

            // A package without its files list is found out, and nothing is extracted.
            string pkg = Path.Combine(_Sandbox, "pkg", "StreamingAssets");
            Directory.CreateDirectory(pkg);
            // Every packaged file except files.txt is copied into a fake package, which
            // Host.DataPath then points at.
            foreach (string f in Directory.GetFiles(Application.streamingAssetsPath))
                if (Path.GetFileName(f) != "files.txt") File.Copy(f, Path.Combine(pkg, Path.GetFileName(f)));
            File.Delete(marker);
            Host.DataPath = Path.GetDirectoryName(pkg);
            try
            {
                Assist.BuildMainObject(new GameObject("Main4"));
                Host.Frames(4);
                // The start logs this message as an error, so it appears among the collected
                // errors.
                Assert.Contains("安卓平台:资源文件不存在，无法运行", _Exceptions);
                Assert.False(File.Exists(marker));
            }
            finally
            {
                // Restored in finally so a failed assert does not leave later code reading the
                // fake package.
                Host.DataPath = null;
            }
        }

        [Fact]
        public void LuaMgr_CallsFunctionsAndReadsVariables()
        {
            Boot();
            LuaMgr.LuaEnv.DoString("function Twice(x) return x * 2 end Answer = 42", "defs");
            // Convert.ToInt64 compares the value 42 whatever numeric type the result is boxed as.
            Assert.Equal(42L, Convert.ToInt64(Entry.LuaMgr.CallFunction("Twice", 21)[0]));
            Assert.Equal(42, Entry.LuaMgr.GetVariable<int>("Answer"));
            // An undefined function gives an empty array rather than throwing.
            Assert.Empty(Entry.LuaMgr.CallFunction("NoSuchFunction"));
        }

        [Fact]
        public void LuaMain_FirstSearchPathWins_AndAMissingMainRunsNothing()
        {
            Boot();
            string dir = Path.Combine(_Sandbox, "lua");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Main.lua"), "Loaded = true");
            // The second argument puts the sandbox directory first, so its Main.lua, which only
            // sets Loaded, wins and ExitCall stays null.
            LuaHelper.AddSearchPath(dir + "/?", true);
            const string reset = "package.loaded.Main = nil Main = nil";
            try
            {
                LuaMgr.LuaEnv.DoString(reset, "reset");
                Entry.ExitCall = null;
                Entry.LuaMgr.LuaMain(LuaMgr.LuaEnv.Global);
                Assert.True(LuaMgr.LuaEnv.Global.GetInPath<bool>("Loaded"));
                Assert.Null(Entry.ExitCall);
            }
            finally
            {
                LuaHelper.RemoveSearchPath(dir + "/?");
                LuaMgr.LuaEnv.DoString(reset, "reset");
            }
        }

        [Fact]
        public void LuaComponent_RunsScriptAwakeUpdateAndDestroy()
        {
            // Awake stores the GameObject's name, Update counts calls and Destroy sets a flag, so
            // the asserts can see each hook ran.
            LuaMgr.LuaEnv.DoString(@"Enemy = { n = 0 }
                function Enemy.Awake(self, go) Enemy.go = go.name end
                function Enemy.Update() Enemy.n = Enemy.n + 1 end
                function Enemy.Destroy() Enemy.dead = true end", "Enemy");
            LuaComponent component = LuaCreator.CreateLuaComponent("Enemy");
            Host.Frames(3);
            component.OnDispose();
            Assert.Empty(_Exceptions);
            Assert.Equal("Enemy", LuaMgr.LuaEnv.Global.GetInPath<string>("Enemy.go"));
            // Three frames give three Update calls, and OnDispose runs the script's Destroy.
            Assert.Equal(3, LuaMgr.LuaEnv.Global.GetInPath<int>("Enemy.n"));
            Assert.True(LuaMgr.LuaEnv.Global.GetInPath<bool>("Enemy.dead"));
        }

        [Fact]
        public void LuaHelper_SearchesPathsInOrderLuaBeforeBytes()
        {
            string a = Path.Combine(_Sandbox, "a"), b = Path.Combine(_Sandbox, "b");
            Directory.CreateDirectory(Path.Combine(a, "ui"));
            Directory.CreateDirectory(b);
            File.WriteAllText(Path.Combine(a, "x.bytes"), "return 1");
            File.WriteAllText(Path.Combine(b, "x.lua"), "return 2");
            File.WriteAllText(Path.Combine(a, "ui", "main.lua"), "return 3");
            // Dispose empties the search paths, so the package path holds only the two added here.
            LuaHelper.Dispose();
            try
            {
                // b is added first, a is put in front, and adding b again fails as a duplicate,
                // which gives ;a/?;b/?;.
                Assert.True(LuaHelper.AddSearchPath(b + "/?"));
                Assert.True(LuaHelper.AddSearchPath(a + "/?", true));
                Assert.False(LuaHelper.AddSearchPath(b + "/?", true));
                Assert.Equal(";" + a + "/?;" + b + "/?;", LuaHelper.GetPackagePath());

                // b's x.lua wins over a's x.bytes even though a is searched first, so .lua is
                // tried on every path before .bytes. The dot in ui.main becomes a directory
                // separator.
                Assert.Equal(b + "/x.lua", LuaHelper.FindFile("x"));
                Assert.Equal(a + "/ui/main.lua", LuaHelper.FindFile("ui.main"));
                File.Delete(Path.Combine(b, "x.lua"));
                Assert.Equal(a + "/x.bytes", LuaHelper.FindFile("x"));
                // An empty name comes back empty, and a name found nowhere gives null.
                Assert.Equal(string.Empty, LuaHelper.FindFile(string.Empty));
                Assert.Null(LuaHelper.FindFile("nowhere"));
                // On Android each path is a request, found only once it is done without error.
                Host.Platform = RuntimePlatform.Android;
                Assert.Equal(a + "/x.bytes", LuaHelper.FindFile("x"));
                // The Android error names each path tried, with the extension dropped, and the
                // bundle lua_ui.unity3d.
                Assert.Contains("no file '" + a + "/ui/main'", LuaHelper.FindFileError("ui/main.lua"));
                Assert.Contains("in lua_ui.unity3d", LuaHelper.FindFileError("ui/main.lua"));

                // Removal succeeds only while the path is present.
                Assert.True(LuaHelper.RemoveSearchPath(a + "/?"));
                Assert.False(LuaHelper.RemoveSearchPath(a + "/?"));
            }
            finally
            {
                // The platform and search paths are restored even when an assert fails.
                Host.Platform = RuntimePlatform.LinuxPlayer;
                LuaHelper.Dispose();
            }
        }
    }
}
