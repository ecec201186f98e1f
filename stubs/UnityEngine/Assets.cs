// Stand-in for UnityEngine's assets and their loading: AssetBundle (here a zip archive whose entry
// names are the asset names), AssetBundleCreateRequest, TextAsset, AudioClip, Resources, WWW of local
// files, and the plain asset types (Material, Shader, Font).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] _Bytes;
        internal TextAsset(string name, byte[] bytes) { this.name = name; _Bytes = bytes; }
        public byte[] bytes { get { return _Bytes; } }
        public string text { get { return Encoding.UTF8.GetString(_Bytes); } }
        public override string ToString() { return text; }
    }

    public sealed class AudioClip : Object
    {
    }

    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> _Entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Reads a bundle file (a zip archive); the request's assetBundle is null when the file is missing or unreadable.</summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return new AssetBundleCreateRequest { _Bundle = LoadFromFile(path) };
        }
        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path))
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            return FromStream(File.OpenRead(path), Path.GetFileName(path));
        }
        static AssetBundle FromStream(Stream s, string name)
        {
            AssetBundle b = new AssetBundle { name = name };
            try
            {
                using (ZipArchive zip = new ZipArchive(s, ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        using (Stream es = e.Open())
                        using (MemoryStream ms = new MemoryStream())
                        {
                            es.CopyTo(ms);
                            b._Entries[e.FullName] = ms.ToArray();
                        }
                    }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to read data for the AssetBundle '" + name + "'.");
                return null;
            }
            return b;
        }

        public string[] GetAllAssetNames() { return new List<string>(_Entries.Keys).ToArray(); }
        /// <summary>The full entry name (case-insensitive), else the entry whose file name without extension is name.</summary>
        string Key(string name)
        {
            if (_Entries.ContainsKey(name)) return name;
            foreach (string k in _Entries.Keys)
                if (string.Equals(Path.GetFileNameWithoutExtension(k), name, StringComparison.OrdinalIgnoreCase)) return k;
            return null;
        }
        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        public Object LoadAsset(string name, Type type)
        {
            string key = Key(name);
            if (key == null) return null;
            byte[] data = _Entries[key];
            string ext = Path.GetExtension(key).ToLowerInvariant();
            bool audio = ext == ".mp3" || ext == ".wav" || ext == ".ogg";
            string assetName = Path.GetFileNameWithoutExtension(key);
            if (type == typeof(AudioClip) || (type == typeof(Object) && audio))
                return new AudioClip { name = assetName };
            if (type == typeof(TextAsset) || type == typeof(Object))
                return new TextAsset(assetName, data);
            return null;
        }
        public void Unload(bool unloadAllLoadedObjects) { _Entries.Clear(); _Destroyed = true; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle _Bundle;
        public AssetBundle assetBundle { get { return _Bundle; } }
    }

    public static class Resources
    {
        public static void UnloadAsset(Object assetToUnload) { }
    }

    /// <summary>Reads a local path or file:// URL at once; a missing file (or any other URL) gives a non-empty error.</summary>
    /// <summary>A request is not done when made: the file is read the first time isDone is asked, and
    /// error and bytes are empty until then.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly string _Url;
        bool _Done;
        byte[] _Bytes;
        public WWW(string url) { _Url = url; }
        public string error { get; private set; }
        public bool isDone
        {
            get
            {
                if (_Done) return true;
                _Done = true;
                string path = _Url.StartsWith("file://") ? _Url.Substring(7) : _Url;
                try
                {
                    if (path.Contains("://")) error = "Unsupported URL: " + _Url;
                    else _Bytes = File.ReadAllBytes(path);
                }
                catch (Exception e) { error = e.Message; }
                return true;
            }
        }
        public byte[] bytes { get { return _Bytes ?? new byte[0]; } }
        public override bool keepWaiting { get { return !isDone; } }
        public void Dispose() { }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }
    public class Material : Object
    {
        readonly Dictionary<string, Color> _Colors = new Dictionary<string, Color>();
        public Material(Shader shader) { }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string name, Color value) { _Colors[name] = value; }
        public Color GetColor(string name) { return _Colors.TryGetValue(name, out Color c) ? c : Color.white; }
        public bool SetPass(int pass) { return true; }
    }
    public class Font : Object
    {
    }
}
