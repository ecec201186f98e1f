/*
 * Owns the shared static XLua environment and starts the Lua code. Awake builds a script table
 * whose missing keys fall back to Lua globals and then installs a loader. In debug mode, modules
 * are read through LuaHelper from the sandbox search path and Main runs at once; otherwise they
 * come from the lua asset bundle. In release, a newer app version with resources already extracted
 * has its sandbox files.txt deleted, so the extract check fails and a coroutine first copies the
 * package contents to the sandbox. Only then is the bundle loaded asynchronously and Main required
 * and called.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using UnityEngine;
using XLua;

namespace Scripts {
    [LuaCallCSharp(GenFlag.No)]
    public class LuaMgr : GlobalComponent{
        /// <summary>
        /// Static, so every LuaMgr shares one environment; Close disposes it for all of them.
        /// </summary>
        public static LuaEnv LuaEnv = new LuaEnv();
        private LuaTable _ScriptTable;

        public override void Awake(){
            base.Awake();
            _ScriptTable = LuaEnv.NewTable();
            LuaTable meta = LuaEnv.NewTable();
            // With __index pointing at the globals, reads of missing keys on the script table fall
            // through to Lua globals, which lets LuaMain find a global Main function through this
            // table.
            meta.Set("__index", LuaEnv.Global);
            _ScriptTable.SetMetaTable(meta);
            // Only the C# reference is released; the metatable stays attached on the Lua side.
            meta.Dispose();

            // Exposes this component to Lua code that reads the table's self key.
            _ScriptTable.Set("self", this);
            if (AppConst.IsDebugMode){
                // The trailing ? is the placeholder that Lua search patterns replace with the
                // module name.
                string luaPath = Assist.LuaPathOnSandBox + "?";
                ScriptLog.Inst.LuaLog("自定义已经解压后的查找路线：" + luaPath);
                LuaHelper.AddSearchPath(luaPath, true);

                // xLua passes the required module name by ref; the loader returns whatever bytes
                // LuaHelper.ReadFile reads for it.
                LuaEnv.AddLoader((ref string filePath) => {
                    string orgPath = filePath;
                    ScriptLog.Inst.LuaLog("orgPath={0}", orgPath);
                    ScriptLog.Inst.LuaLog("filePath={0}", filePath);
                    return LuaHelper.Inst.ReadFile(ref filePath);
                });
                LuaMain(_ScriptTable);
            } else{
                LuaEnv.AddLoader((ref string filePath) => {
                    // Module names get the bundle asset folder as a prefix, so require 'Main' asks
                    // ReadInnerFile for Assets/Res/LuaBytes/Main under the name lua.
                    filePath = "Assets/Res/LuaBytes/" + filePath;
                    return LuaHelper.Inst.ReadInnerFile("lua", ref filePath);
                });
                // Deleting files.txt after a version rise makes the next CheckIsExtractResource
                // false, which forces a fresh copy from the package.
                if (CheckIsVersionUpdate() && CheckIsExtractResource())
                    File.Delete(Assist.SandBoxPath + "files.txt");
                // Resources already extracted go straight to the sandbox bundle; otherwise the
                // copy coroutine loads the bundle once it finishes.
                if (CheckIsExtractResource()){
                    ScriptLog.Inst.LuaLog("StartLuaMain()");
                    LoadScriptAssetBundle(_ScriptTable);
                } else
                    ReadAssetBundleInPkg();
            }
        }

        public void Start(){ }

        private void OnDestroy(){
        }

        /// <summary>
        /// Returns true when no version is stored yet, or when AppConst.AppVersion is greater:
        /// stored 1.0.2 against app 1.0.10 counts as an update, because System.Version compares
        /// each part as a number. A stored string that System.Version cannot parse throws.
        /// </summary>
        public static bool CheckIsVersionUpdate(){
            string sandBoxVersion = PlayerPrefs.GetString("AppVersion");
            if (sandBoxVersion.Length > 0){
                Version sandBoxAppVersion = new Version(sandBoxVersion);
                Version newVersion = new Version(AppConst.AppVersion);
                return (newVersion > sandBoxAppVersion);
            }
            return true;
        }

        public static bool CheckIsExtractResource(){
            // Extraction counts as done only when the sandbox folder, its Lua folder and the
            // sandbox files.txt all exist; debug mode always reports true.
            bool resExists = Directory.Exists(Assist.SandBoxPath) && Directory.Exists(Assist.LuaPathOnSandBox) && File.Exists(Assist.SandBoxPath + "files.txt");

            return resExists || AppConst.IsDebugMode;
        }

        /// <summary>
        /// 加载脚本文件资源包
        /// </summary>
        public void LoadScriptAssetBundle(LuaTable scriptTable){
            AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(Assist.SandBoxPath + "lua.unity3d");
            // Main runs only from the completion callback, after the bundle has been registered as
            // the lua search bundle.
            request.completed += (opt) => {
                if (opt.isDone) {
                    // Registering the bundle before require lets the release loader find scripts
                    // inside it.
                    LuaHelper.AddSearchBundle("lua", request.assetBundle);
                    LuaMain(scriptTable);
                }
            };
        }

        public void LuaMain(LuaTable scriptTable) {
            string luaMain = "Main";
            if (AppConst.IsDebugMode) {
                luaMain = "Main";
            }
            // require runs the Main module once; a repeated require reuses the module cached in
            // package.loaded.
            LuaEnv.DoString(string.Format("require '{0}'",luaMain), "Main");
            // The lookup goes through the script table, so a global Main is found through the
            // __index fallback; if no function is found, nothing is called.
            LuaFunction mainFunction = scriptTable.GetInPath<LuaFunction>("Main");
            if (mainFunction != null) {
                mainFunction.Call();
                mainFunction.Dispose();
                mainFunction = null;
            }
        }

        /// <summary>
        /// 调用lua中的方法
        /// </summary>
        /// <param name="funcName"></param>
        /// <param name="args"></param>
        /// <returns>返回值</returns>
        public object[] CallFunction(string funcName, params object[] args){
            // Stays empty when the function is not found, so callers get an empty array rather
            // than null in that case.
            object[] objs = new object[0];
            if (args.Length > 0) {
                // funcName may be a dotted path, because GetInPath resolves each segment through
                // the script table and its global fallback.
                LuaFunction luaFunction = _ScriptTable.GetInPath<LuaFunction>(funcName);
                if (luaFunction != null) {
                    objs = luaFunction.Call(args);
                    luaFunction.Dispose();
                    luaFunction = null;
                }
            }
            else{
                LuaFunction luaFunction = _ScriptTable.GetInPath<LuaFunction>(funcName);
                if (luaFunction != null) {
                    objs = luaFunction.Call();
                    luaFunction.Dispose();
                    luaFunction = null;
                }
            }
            return objs;
        }

        /// <summary>
        /// 获取lua中的变量
        /// </summary>
        /// <param name="funcName"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetVariable<T>(string funcName){
            // Reads from the Lua globals directly, not from the script table, so keys set only on
            // the script table, such as self, are not visible here.
            return LuaEnv.Global.GetInPath<T>(funcName);
        }

        /// <summary>
        /// 安卓包使用,将App包目录内容复制到沙盒
        /// </summary>
        private void ReadAssetBundleInPkg(){
            // Prefers the packaged files.txt and falls back to empty.txt; if
            // LuaHelper.RequestError reports an error for both, the method logs and returns, and
            // Lua never starts.
            string path = Assist.InPkgPath + "files.txt";
            string error = LuaHelper.RequestError(path);
            if (!string.IsNullOrEmpty(error)){
                Debug.LogError("安卓平台:files.txt not exist:" + path);
                path = Assist.InPkgPath + "empty.txt";
                error = LuaHelper.RequestError(path);
                if (!string.IsNullOrEmpty(error)){
                    Debug.LogError("安卓平台:empty.txt not exist:" + path);
                    Debug.LogError("安卓平台:资源文件不存在，无法运行");
                    return;
                }
            }
            // Runs as a coroutine because the Android branch waits on WWW requests with yield.
            StartCoroutine(OnReadFileInPkg(path));
        }

        private IEnumerator OnReadFileInPkg(string pathInPkg){
            ScriptLog.Inst.LuaLog("OnReadFileInPkg path=" + pathInPkg);
            MemoryStream memory=null;
            // Android package paths are read with WWW; other platforms read the file directly.
            if (Application.platform == RuntimePlatform.Android){
                WWW www = new WWW(pathInPkg);
                yield return www;
                // If the request is not done, memory stays null and the check below ends the
                // coroutine.
                if (www.isDone){
                    memory = new MemoryStream(www.bytes);
                }
            }
            else{
                byte[] data = File.ReadAllBytes(pathInPkg);
                memory = new MemoryStream(data);
            }

            if (null == memory){
                Debug.LogError("读取错误,不存在该路径:" + pathInPkg);
                yield break;
            }

            StreamReader reader = new StreamReader(memory, Encoding.UTF8);
            string line = string.Empty;
            // Each line is a |-separated record whose first field is a path relative to both
            // roots: a line starting lua.unity3d| copies InPkgPath + lua.unity3d to SandBoxPath +
            // lua.unity3d.
            while ((line = reader.ReadLine()) != null){
                string[] data = line.Split('|');
                string inpkgFileFullPath = Assist.InPkgPath + data[0];
                string fileInSandBox = Assist.SandBoxPath + data[0];
                // Missing parent folders are created so that nested paths can be written.
                string dir = Path.GetDirectoryName(fileInSandBox);
                if (!Directory.Exists(dir)){
                    Directory.CreateDirectory(dir);
                }
                if (Application.platform == RuntimePlatform.Android){
                    WWW www = new WWW(inpkgFileFullPath);
                    yield return www;
                    if (www.isDone){
                        File.WriteAllBytes(fileInSandBox, www.bytes);

                        www.Dispose();
                    }
                }
                else{
                    // Overwrites any existing sandbox file.
                    File.Copy(inpkgFileFullPath, fileInSandBox, true);
                }
            }
            // The list itself is written to the sandbox last, so CheckIsExtractResource reports
            // success only after every listed file has been copied; when empty.txt was used, its
            // contents become the sandbox files.txt.
            string md5DestFile = Assist.SandBoxPath + "files.txt";
            if (Application.platform == RuntimePlatform.Android){
                // MemoryStream.ToArray returns the whole buffer whatever the position, so the
                // reader having consumed it does not matter.
                File.WriteAllBytes(md5DestFile, memory.ToArray());
            }
            else{
                File.Copy(pathInPkg, md5DestFile, true);
            }
            // Storing the app version makes CheckIsVersionUpdate false on later launches until
            // AppConst.AppVersion rises.
            PlayerPrefs.SetString("AppVersion", AppConst.AppVersion);
            reader.Dispose();
            memory.Dispose();
            yield return new WaitForEndOfFrame();
            LoadScriptAssetBundle(_ScriptTable);
        }


        /// <summary>
        /// 垃圾回收
        /// </summary>
        public void LuaGC(){
            // Runs a full Lua garbage collection on the shared environment.
            LuaEnv.FullGc();
        }

        public void Close(){
            // Disposes the static environment that every LuaMgr shares, so no Lua call should
            // follow.
            LuaEnv.Dispose();
        }
    }
}
