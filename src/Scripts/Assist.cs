using System;
using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;
using XLua;

namespace Scripts
{
    /// <summary>
    /// Paths, local storage, bundle loading and the start of Lua for the main object.
    /// </summary>
    [LuaCallCSharp(GenFlag.No)]
    public class Assist : MonoBehaviour
    {
        public static Assist Instance;

        /// <summary>
        /// The writable sandbox. Debug mode works on the project's own asset folder, the player on
        /// the persistent data folder that packaged files are extracted to.
        /// </summary>
        public static string SandBoxPath
        {
            get
            {
                if (AppConst.IsDebugMode)
                    return Application.dataPath + "/" + AppConst.AssetDir + "/";
                return Application.persistentDataPath + "/";
            }
        }

        /// <summary>
        /// 包内资源目录
        /// </summary>
        public static string InPkgPath
        {
            get { return Application.streamingAssetsPath + "/"; }
        }

        public static string LuaPathOnSandBox
        {
            get { return SandBoxPath + AppConst.LuaTempDir; }
        }

        public void WritePrefsData(string key, object value)
        {
            PlayerPrefs.SetString(key, value == null ? string.Empty : value.ToString());
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Null for a key never written, so the variable keeps its own value.
        /// </summary>
        public object GetPrefsData(string key)
        {
            if (!PlayerPrefs.HasKey(key))
                return null;
            return PlayerPrefs.GetString(key);
        }

        public void DeletePrefsData(string key)
        {
            PlayerPrefs.DeleteKey(key);
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Reports the progress every frame while the bundle loads, then hands it over (null when
        /// the file is missing).
        /// </summary>
        public static void LoadAssetBundleAsync(string path, Action<string, float, string> onProgress,
            Action<string, object, object> onComplete, object user)
        {
            Instance.StartCoroutine(_LoadAssetBundle(path, onProgress, onComplete, user));
        }

        static IEnumerator _LoadAssetBundle(string path, Action<string, float, string> onProgress,
            Action<string, object, object> onComplete, object user)
        {
            AssetBundleCreateRequest req = AssetBundle.LoadFromFileAsync(path);
            while (!req.isDone)
            {
                onProgress?.Invoke(path, req.progress, string.Empty);
                yield return null;
            }
            onProgress?.Invoke(path, 1, string.Empty);
            onComplete?.Invoke(path, req.assetBundle, user);
        }

        /// <summary>
        /// Lua重启: LuaHelper first, since LuaMgr's Awake reads LuaHelper.Inst.
        /// </summary>
        public static void BuildMainObject(GameObject main)
        {
            Entry.LuaHelper = main.AddComponent<LuaHelper>();
            Entry.PlannerMgr = main.AddComponent<PlannerMgr>();
            Entry.LuaMgr = main.AddComponent<LuaMgr>();
        }

        public static string ToRGBHex(Color c)
        {
            Color32 c32 = c;
            return string.Format("#{0:X2}{1:X2}{2:X2}", c32.r, c32.g, c32.b);
        }

        public static string StripHTML(string text)
        {
            return text == null ? string.Empty : Regex.Replace(text, "<[^>]*>", string.Empty);
        }
    }
}
