// Stand-in for UnityEngine's Application, Screen, Time, Debug and PlayerPrefs: paths and platform come
// from Host; logs print to stdout and reach Application.logMessageReceived with their LogType;
// PlayerPrefs live in a file in the persistent data path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, WebGLPlayer = 17 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        public static RuntimePlatform platform { get { return Host.Platform; } }
        public static string dataPath { get { return Host.DataPath; } }
        public static string persistentDataPath { get { return Host.PersistentDataPath; } }
        public static string streamingAssetsPath { get { return Host.DataPath + "/StreamingAssets"; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        /// <summary>
        /// Only sets Host.QuitRequested and returns, whereas Unity's player closes the application.
        /// </summary>
        public static void Quit() { Host.QuitRequested = true; }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }

    /// <summary>A portrait phone by default.</summary>
    public static class Screen
    {
        static int _Width = 1080, _Height = 1920;
        /// <summary>
        /// Width and height can be set here, unlike Unity, where they are read-only and report the
        /// actual window or display.
        /// </summary>
        public static int width { get { return Read(_Width); } set { _Width = value; } }
        public static int height { get { return Read(_Height); } set { _Height = value; } }
        static int Read(int value)
        {
            if (Host.Constructing) throw new InvalidOperationException("The screen size cannot be read in a component's constructor; read it in Awake or Start.");
            return value;
        }
        public static int sleepTimeout { get; set; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 1f / 60f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
        internal static void EndFrame(float frame)
        {
            time += frame * timeScale;
            frameCount++;
        }
        internal static void Clear()
        {
            time = 0f;
            frameCount = 0;
            timeScale = 1f;
            deltaTime = Host.FrameTime;
        }
    }

    public static class Debug
    {
        static readonly object _Lock = new object();
        static bool _Raising;

        static void Write(LogType type, object message, string stackTrace)
        {
            string text = message == null ? "Null" : message.ToString();
            lock (_Lock)
            {
                Console.Out.WriteLine(type == LogType.Log ? text : "[" + type + "] " + text);
                if (_Raising) return;
                _Raising = true;
                try { Application.RaiseLog(text, stackTrace ?? new System.Diagnostics.StackTrace(2, true).ToString(), type); }
                finally { _Raising = false; }
            }
        }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? ""); }
    }

    /// <summary>Int, float and string preferences, written through to PlayerPrefs.txt in the persistent
    /// data path and read again when that path changes (or after Host.Reset).</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> _Values;
        static string _File;

        static Dictionary<string, object> Values
        {
            get
            {
                string file = Path.Combine(Host.PersistentDataPath, "PlayerPrefs.txt");
                if (_Values != null && file == _File) return _Values;
                _File = file;
                _Values = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string key = Uri.UnescapeDataString(p[1]), val = Uri.UnescapeDataString(p[2]);
                        if (p[0] == "i") _Values[key] = int.Parse(val, CultureInfo.InvariantCulture);
                        else if (p[0] == "f") _Values[key] = float.Parse(val, CultureInfo.InvariantCulture);
                        else _Values[key] = val;
                    }
                return _Values;
            }
        }
        internal static void Unload() { _Values = null; }

        /// <summary>
        /// Every set rewrites the whole file at once, unlike Unity, which keeps changes in memory
        /// until Save or quit.
        /// </summary>
        static void Set(string key, object value) { Values[key] = value; Save(); }
        static T Get<T>(string key, T defaultValue) { return Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Values)
            {
                string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string val = Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(kind).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(val)).Append('\n');
            }
            File.WriteAllText(_File, sb.ToString(), Encoding.UTF8);
        }
    }
}
