/*
 * Finds and reads Lua source for the XLua runtime, using a list of search-path patterns and a set
 * of registered asset bundles. Each search path holds a "?" that FindFile replaces with the module
 * name turned into a relative path. It tries a .lua name across every path before it tries a
 * .bytes name. On Android and WebGL a candidate counts as present when a WWW request to it
 * finishes without error; elsewhere it counts when the file exists. ReadFile reads the bytes of
 * the file found this way, while _ReadZipFile loads a .bytes TextAsset from a bundle added by
 * AddSearchBundle. Both collections are static and shared, and Dispose empties them and unloads
 * the bundles.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp]
    public class LuaHelper : MonoBehaviour
    {
        /// <summary>
        /// Set by the constructor, so it refers to the most recently created component.
        /// </summary>
        public static LuaHelper Inst = null;
        public static bool IsZip = true;
        /// <summary>
        /// Ordered patterns such as "/data/lua/?"; FindFile tries them from index 0 upward, so the
        /// order decides which match wins.
        /// </summary>
        protected static List<string> searchPaths = new List<string>();
        /// <summary>
        /// Bundles keyed by the name that _ReadZipFile receives as zipName.
        /// </summary>
        protected static Dictionary<string, AssetBundle> zipMap = new Dictionary<string, AssetBundle>();

        public LuaHelper()
        {
            Inst = this;
        }

        public static void Dispose()
        {
            searchPaths.Clear();
            foreach (KeyValuePair<string, AssetBundle> kv in zipMap)
            {
                // Unload(true) also destroys objects already loaded from the bundle; bytes copied
                // out earlier stay valid.
                kv.Value.Unload(true);
            }
            zipMap.Clear();
        }

        /// <summary>
        /// 添加搜索目录
        /// </summary>
        /// <param name="path">绝对路径</param>
        /// <param name="front">查到首部还是尾部</param>
        public static bool AddSearchPath(string path, bool front = false)
        {
            // A path that is already present stays where it is and the method returns false, so
            // adding it again with front=true does not move it forward.
            if (searchPaths.IndexOf(path) >= 0) {
                return false;
            }
            if (front) {
                searchPaths.Insert(0, path);
            } else {
                searchPaths.Add(path);
            }
            return true;
        }

        public static bool RemoveSearchPath(string path)
        {
            int index = searchPaths.IndexOf(path);
            if (index >= 0) {
                searchPaths.RemoveAt(index);
                return true;
            }
            return false;
        }

        public static string GetPackagePath()
        {
            // Joins the paths into a Lua-style package string with a separator before and after
            // each one: "a/?" and "b/?" give ";a/?;b/?;", and an empty list gives ";".
            StringBuilder package = new StringBuilder();
            package.Append(';');
            for (int i = 0;i < searchPaths.Count;++i) {
                package.Append(searchPaths[i]);
                package.Append(';');
            }
            return package.ToString();
        }

        public static void AddSearchBundle(string name, AssetBundle bundle)
        {
            // A second bundle under the same name replaces the first in the map without unloading
            // it.
            zipMap[name] = bundle;
        }

        public static string FindFile(string fileName)
        {
            // An empty name returns an empty string, while a name with no match reaches the null
            // at the end.
            if (fileName == string.Empty)
                return string.Empty;
            //兼容C#的风格文件包名，替换点为斜杠
            fileName = fileName.Replace(".", "/");
            string fileNameFull = fileName;
            // Every dot became a slash above, so ".lua" is appended: "ui.main" becomes
            // "ui/main.lua", and with the path "/data/lua/?" the first candidate is
            // "/data/lua/ui/main.lua".
            if (!fileName.EndsWith(".lua"))
                fileName += ".lua";
            string path = string.Empty;

            for (int i = 0; i < searchPaths.Count; ++i) {
                path = searchPaths[i].Replace("?", fileName);
                // On Android and WebGL the path is read as a URL through WWW, waiting until the
                // request is done; one with no error counts as found. Other platforms check the
                // file system.
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WebGLPlayer) {
                    string error = RequestError(path);
                    if (!string.IsNullOrEmpty(error))
                        ScriptLog.Inst.Log("LuaHelper FindFile req.Error={0}", error);
                    else
                        return path;
                } else if (File.Exists(path))
                    return path;
            }
            //bytes方式
            if (!fileNameFull.EndsWith(".bytes"))
                fileNameFull += ".bytes";

            // The second pass uses the name as it was before ".lua" was added, so "ui.main" is
            // tried as "ui/main.bytes" in each search path.
            for (int i = 0; i < searchPaths.Count; ++i) {
                path = searchPaths[i].Replace("?", fileNameFull);
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WebGLPlayer) {
                    string error = RequestError(path);
                    if (!string.IsNullOrEmpty(error))
                        ScriptLog.Inst.Log("LuaHelper FindFile req.Error={0}", error);
                    else
                        return path;
                } else if (File.Exists(path))
                    return path;
            }
            // Reached when neither name matched in any path.
            return null;
        }

        /// <summary>
        /// Waits for the request to finish, as its error is known only then.
        /// </summary>
        internal static string RequestError(string path)
        {
            // Polls every 10 ms on the calling thread, so the caller blocks until the request
            // ends; the using block disposes the request on return.
            using (WWW req = new WWW(path)) {
                while (!req.isDone)
                    System.Threading.Thread.Sleep(10);
                return req.error;
            }
        }

        public static string GetFitPath(string fileName)
        {
            return FindFile(fileName);
        }

        /// <summary>
        /// Reads from the bundle registered as zipName; fileName is not changed.
        /// </summary>
        public byte[] ReadInnerFile(string zipName, ref string fileName)
        {
            return _ReadZipFile(zipName, fileName);
        }

        public byte[] ReadFile(ref string fileName)
        {
            // path is null when FindFile finds nothing; fileName is overwritten with it at the end
            // so the caller learns which file was read.
            string path = FindFile(fileName);
            byte[] buffer = null;
            // On these platforms the bytes come from a WWW request polled every 10 ms. The loop
            // stops early once an error appears, and in that case buffer stays null.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WebGLPlayer) {
                WWW req = new WWW(path);
                do {
                    System.Threading.Thread.Sleep(10);
                    if (!string.IsNullOrEmpty(req.error)) {
                        ScriptLog.Inst.Error("LuaHelper ReadFile path={0} error={1}", path, req.error);
                        break;
                    }
                }
                while (!req.isDone);
                if (string.IsNullOrEmpty(req.error))
                    buffer = req.bytes;
                req.Dispose();
            } else if (!string.IsNullOrEmpty(path) && File.Exists(path)) {
                buffer = File.ReadAllBytes(path);
            }
            fileName = path;
            return buffer;
        }

        /// <summary>
        /// Coroutine form of the read that checks the request once per frame. It passes the bytes
        /// to callback when the request is done; on error it logs and ends without calling
        /// callback.
        /// </summary>
        IEnumerator _ReadLuaFile(string path, Action<byte[]> callback)
        {
            WWW www = new WWW(path);
            while (true) {
                if (!string.IsNullOrEmpty(www.error)) {
                    ScriptLog.Inst.Error("LuaHelper ReadFile path={0} error={1}", path, www.error);
                    yield break;
                } else if (www.isDone) {
                    callback(www.bytes);
                    yield break;
                }
                yield return new WaitForEndOfFrame();
            }
        }

        public static string FindFileError(string fileName)
        {
            // A rooted name is returned unchanged, with no list of tried paths.
            if (Path.IsPathRooted(fileName))
                return fileName;
            StringBuilder errmsg = new StringBuilder();
            if (fileName.EndsWith(".lua"))
                fileName = fileName.Substring(0, fileName.Length - 4);
            for (int i = 0; i < searchPaths.Count; ++i) {
                errmsg.AppendFormat("\n\tno file '{0}'", searchPaths[i]);
            }
            // Replace works on the whole message, filling each path's "?" with the name minus
            // ".lua": "ui/main.lua" with the path "/lua/?" gives "no file '/lua/ui/main'".
            errmsg = errmsg.Replace("?", fileName);

            if (IsZip) {
                // The bundle name comes from the folder part: "ui/battle/main" gives
                // "lua_ui_battle.unity3d". A name with no slash, or with its only slash at index
                // 0, gives "lua.unity3d".
                int pos = fileName.LastIndexOf('/');
                string outerName = "";
                if (pos > 0) {
                    outerName = fileName.Substring(0, pos);
                    outerName = outerName.Replace('/', '_');
                    outerName = string.Format("lua_{0}.unity3d", outerName);
                } else {
                    outerName = "lua.unity3d";
                }

                errmsg.AppendFormat("\n\tno file '{0}' in {1}", fileName, outerName);
            }
            return errmsg.ToString();
        }

        static byte[] _ReadZipFile(string zipName, string fileName)
        {
            AssetBundle zipFile = null;
            byte[] buffer = null;

            // Only a name without a .lua ending is looked up, and any other name returns null;
            // "ui.main" becomes the asset name "ui/main.bytes".
            if (!fileName.EndsWith(".lua")) {//文本格式
                fileName = fileName.Replace(".", "/");
                fileName += ".bytes";

                zipMap.TryGetValue(zipName, out zipFile);

                if (zipFile != null) {
                    var asset = zipFile.LoadAsset<TextAsset>(fileName);
                    if (asset != null) {
                        buffer = asset.bytes;
                        // The bytes are copied out first, then the TextAsset is unloaded so it
                        // does not stay in memory.
                        Resources.UnloadAsset(asset);
                    } else {
                        ScriptLog.Inst.Error("_ReadZipFile fileName={0}", fileName);
                        ScriptLog.Inst.Error("FindFileError fileName={0}", FindFileError(fileName));
                    }
                  }
            }
            return buffer;
        }
    }

}
