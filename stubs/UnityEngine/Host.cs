// The stand-in's host loop (not Unity API): it plays the engine's part around the project's components.
// It keeps the live objects, runs the lifecycle (Awake and OnEnable at once, Start before the first
// Update, OnDisable, OnDestroy) found by name via reflection whatever the visibility, and runs frames:
// Start, FixedUpdate (fixed step), Update, async operations, invokes, coroutines, navigation, LateUpdate,
// OnGUI, end-of-frame coroutines, end-of-frame destroys, time advance. A callback that throws is logged
// through Debug.LogException and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Host
    {
        static string _DataPath, _PersistentDataPath;
        static readonly List<GameObject> _Objects = new List<GameObject>();
        static readonly List<Component> _Behaviours = new List<Component>();
        static readonly List<Coroutine> _Coroutines = new List<Coroutine>();
        static readonly List<AsyncOperation> _Pending = new List<AsyncOperation>();
        static readonly List<Object> _Destroys = new List<Object>();
        sealed class InvokeEntry { public MonoBehaviour Target; public string Method; public float Due, Repeat; }
        static readonly List<InvokeEntry> _Invokes = new List<InvokeEntry>();
        static readonly Dictionary<(Type, string, int), MethodInfo> _Methods = new Dictionary<(Type, string, int), MethodInfo>();
        static float _FixedAccum;
        static int _Suspend;
        static bool _QuitSent;

        /// <summary>Application.dataPath: env UNITY_DATA_PATH, else &lt;repo&gt;/src/Assets.</summary>
        public static string DataPath
        {
            // Unlike Unity, where the player or editor fixes this path, it comes from
            // UNITY_DATA_PATH or from the repository search, and the setter can replace it.
            get { return _DataPath ?? (_DataPath = Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? Path.Combine(Repo(), "src", "Assets")); }
            set { _DataPath = value; }
        }
        /// <summary>Application.persistentDataPath: env UNITY_PERSISTENT_DATA_PATH, else &lt;repo&gt;/Sandbox; created on demand.</summary>
        public static string PersistentDataPath
        {
            get
            {
                if (_PersistentDataPath == null)
                    _PersistentDataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Repo(), "Sandbox");
                Directory.CreateDirectory(_PersistentDataPath);
                return _PersistentDataPath;
            }
            set { _PersistentDataPath = value; }
        }
        public static RuntimePlatform Platform { get; set; } =
            Environment.GetEnvironmentVariable("UNITY_PLATFORM") == "Android" ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        public static float FrameTime { get; set; } = 1f / 60f;
        /// <summary>Set while a component's constructor runs, where Unity forbids reading the screen size.</summary>
        internal static bool Constructing { get; private set; }
        public static bool QuitRequested { get; internal set; }

        /// <summary>The first ancestor holding src/Assets of the program's folder, else of the current
        /// directory, else of this file's own build-time location (builds placed outside the repo).</summary>
        static string Repo([CallerFilePath] string source = "")
        {
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory(), Path.GetDirectoryName(source) })
                for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "src", "Assets"))) return d.FullName;
            return Directory.GetCurrentDirectory();
        }

        internal static Component Construct(Type type)
        {
            Constructing = true;
            try { return (Component)Activator.CreateInstance(type, true); }
            finally { Constructing = false; }
        }

        /// <summary>Destroys every object at once and clears invokes, coroutines, async operations, input, time and quit.</summary>
        public static void Reset()
        {
            foreach (GameObject go in _Objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            _Objects.Clear(); _Behaviours.Clear(); _Coroutines.Clear(); _Pending.Clear(); _Destroys.Clear(); _Invokes.Clear();
            Input.Clear();
            Time.Clear();
            _FixedAccum = 0f;
            QuitRequested = _QuitSent = false;
            PlayerPrefs.Unload();
        }

        public static void Frames(int n) { for (int i = 0; i < n; ++i) Frame(); }

        public static void Frame()
        {
            Input.BeginFrame();
            // deltaTime here is always FrameTime times timeScale, whereas Unity measures the real
            // time each frame took.
            Time.deltaTime = FrameTime * Time.timeScale;
            // Start for every component that has not started yet (those started here may add more).
            for (int guard = 0; guard < 100; ++guard)
            {
                bool any = false;
                foreach (Component c in _Behaviours.ToArray())
                    if (!c._Started && Runs(c)) { c._Started = true; any = true; CallMethod(c, "Start"); }
                if (!any) break;
            }
            _FixedAccum += Time.deltaTime;
            float dt = Time.deltaTime;
            Time.deltaTime = Time.fixedDeltaTime;
            // No cap applies here: Unity limits catch-up through Time.maximumDeltaTime, while this
            // loop runs every whole fixed step the accumulator holds.
            while (_FixedAccum >= Time.fixedDeltaTime)
            {
                _FixedAccum -= Time.fixedDeltaTime;
                Each("FixedUpdate");
            }
            Time.deltaTime = dt;
            Each("Update");
            // Every pending operation completes on the first frame after it was queued, all at
            // once, whereas Unity completes it only when its work is finished, often frames later.
            foreach (AsyncOperation op in _Pending.ToArray())
            {
                _Pending.Remove(op);
                Guard(op.Complete);
            }
            RunInvokes();
            RunCoroutines(false);
            foreach (Component c in _Behaviours.ToArray())
                if (c is AI.NavMeshAgent agent && Runs(c)) Guard(() => agent.Step(Time.deltaTime));
            Each("LateUpdate");
            // OnGUI runs once per frame here, whereas Unity calls it once per GUI event, several
            // times a frame; a click set through Click is seen only in this pass, then cleared.
            Each("OnGUI");
            GUILayout._Clicked = null;
            RunCoroutines(true);
            Object[] destroys = _Destroys.ToArray();
            _Destroys.Clear();
            foreach (Object d in destroys) DestroyNow(d);
            // The quit is only signalled: OnApplicationQuit goes out once and later frames keep
            // running, whereas a Unity player stops.
            if (QuitRequested && !_QuitSent) { _QuitSent = true; Each("OnApplicationQuit"); }
            Input.EndFrame();
            Time.EndFrame(FrameTime);
        }

        /// <summary>Tells every running component OnApplicationPause(paused), as Unity does on pause/resume.</summary>
        public static void Pause(bool paused) { Each("OnApplicationPause", paused); }

        /// <summary>Presses a key (KeyCode name) or a button ("Jump", "Fire1"): down during the next frame.</summary>
        public static void PressKey(string name) { Input.Press(name); }
        /// <summary>Clicks the GUILayout button with this text during the next frame's OnGUI.</summary>
        public static void Click(string text) { GUILayout._Clicked = text; }
        public static void SetAxis(string name, float value) { Input.SetAxis(name, value); }

        // ---- objects and lifecycle ----
        internal static void Register(GameObject go) { _Objects.Add(go); }
        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in _Objects.ToArray()) if (!go._Destroyed) yield return go;
        }
        static bool Runs(Component c) { return !c._Destroyed && c is Behaviour b && b.enabled && c._Go.activeInHierarchy && c._Awoken; }
        static void Each(string method, params object[] args)
        {
            foreach (Component c in _Behaviours.ToArray())
                if (Runs(c) && (c._Started || !(c is MonoBehaviour))) CallMethod(c, method, args);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour || c is AI.NavMeshAgent) _Behaviours.Add(c);
            if (_Suspend == 0 && c._Go.activeInHierarchy) Wake(c);
        }
        static void Wake(Component c)
        {
            if (c._Destroyed) return;
            if (!c._Awoken) { c._Awoken = true; CallMethod(c, "Awake"); }
            if (!c._Destroyed && !c._EnableCalled && c is Behaviour b && b.enabled && c._Go.activeInHierarchy)
            {
                c._EnableCalled = true;
                CallMethod(c, "OnEnable");
            }
        }
        static void Sleep(Component c)
        {
            if (!c._EnableCalled) return;
            c._EnableCalled = false;
            CallMethod(c, "OnDisable");
        }
        internal static void EnabledChanged(Behaviour b)
        {
            if (b._Go == null || !b._Go.activeInHierarchy) return;
            if (b.enabled) Wake(b); else Sleep(b);
        }
        /// <summary>Runs Awake/OnEnable (or OnDisable) over a subtree whose activeInHierarchy changed.</summary>
        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (_Suspend > 0) return;
            List<GameObject> tree = new List<GameObject>();
            Tree(go, tree);
            foreach (GameObject g in tree)
            {
                if (g.activeInHierarchy != nowActive) continue;
                foreach (Component c in g.Live())
                {
                    if (nowActive) { Wake(c); continue; }
                    Sleep(c);
                    if (c is MonoBehaviour mb) StopCoroutines(mb, co => true);
                }
            }
        }
        static void Tree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform t in go.transform._Children.ToArray()) Tree(t.gameObject, list);
        }

        internal static void ScheduleDestroy(Object obj)
        {
            if (obj is null) return;
            _Destroys.Add(obj);
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj._Destroyed) return;
            if (obj is GameObject go)
            {
                List<GameObject> tree = new List<GameObject>();
                Tree(go, tree);
                foreach (GameObject g in tree) foreach (Component c in g.Live()) Sleep(c);
                foreach (GameObject g in tree)
                    foreach (Component c in g.Live())
                        if (!(c is Transform)) DestroyComponent(c);
                if (go.transform.parent != null) go.transform.parent._Children.Remove(go.transform);
                foreach (GameObject g in tree) { _Objects.RemoveAll(o => ReferenceEquals(o, g)); g.transform._Destroyed = true; g._Destroyed = true; }
            }
            else if (obj is Component c && !(obj is Transform))
            {
                Sleep(c);
                c._Go._Components.RemoveAll(x => ReferenceEquals(x, c));
                DestroyComponent(c);
            }
            else if (!(obj is Transform)) obj._Destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c._Awoken) CallMethod(c, "OnDestroy");
            _Behaviours.RemoveAll(x => ReferenceEquals(x, c));
            c._Destroyed = true;
            _Invokes.RemoveAll(i => i.Target == c);
            _Coroutines.RemoveAll(co => co._Owner == c);
        }

        // ---- reflection calls ----
        static MethodInfo Find(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (_Methods.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(Component); t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length == argc && !mi.ContainsGenericParameters) { m = mi; break; }
            _Methods[key] = m;
            return m;
        }
        /// <summary>Calls a method by name (any visibility, base classes too); an exception is logged; an IEnumerator result runs as a coroutine.</summary>
        internal static object CallMethod(Component c, string name, params object[] args)
        {
            MethodInfo m = Find(c.GetType(), name, args.Length);
            if (m == null) return null;
            object r = null;
            try { r = m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
            if (r is IEnumerator routine && (name == "Start" || name == "Awake" || name == "OnEnable") && c is MonoBehaviour mb)
                StartCoroutine(mb, routine);
            return r;
        }
        static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float delay, float repeat)
        {
            _Invokes.Add(new InvokeEntry { Target = mb, Method = method, Due = Time.time + delay, Repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string method) { _Invokes.RemoveAll(i => i.Target == mb && i.Method == method); }
        static void RunInvokes()
        {
            foreach (InvokeEntry i in _Invokes.ToArray())
            {
                if (i.Due > Time.time || !_Invokes.Contains(i)) continue;
                if (i.Repeat > 0f) i.Due += i.Repeat; else _Invokes.Remove(i);
                // A method the target lacks is skipped without any log, whereas Unity reports that
                // the invoked method couldn't be called.
                CallMethod(i.Target, i.Method);
            }
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { _Owner = mb };
            co._Stack.Push(routine);
            _Coroutines.Add(co);
            Step(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour mb, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in _Coroutines.ToArray())
                if (co._Owner == mb && which(co)) { co._Done = true; _Coroutines.Remove(co); }
        }
        static void Step(Coroutine co)
        {
            while (co._Stack.Count > 0 && !co._Done)
            {
                IEnumerator e = co._Stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); break; }
                if (!moved) { co._Stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { co._Stack.Push(nested); continue; }
                co._Wait = y;
                co._WaitFrame = Time.frameCount;
                return;
            }
            co._Done = true;
            _Coroutines.Remove(co);
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in _Coroutines.ToArray())
            {
                if (co._Done) continue;
                if (co._Owner._Destroyed || !co._Owner.gameObject.activeInHierarchy) { co._Done = true; _Coroutines.Remove(co); continue; }
                object w = co._Wait;
                bool ready;
                if (w is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame) ready = false;
                else if (w is AsyncOperation op) ready = op.isDone;
                else if (w is CustomYieldInstruction cy) ready = !cy.keepWaiting;
                else if (w is Coroutine other) ready = other._Done;
                else ready = Time.frameCount > co._WaitFrame;
                if (ready) Step(co);
            }
        }

        // ---- async operations ----
        internal static void AddPending(AsyncOperation op) { _Pending.Add(op); }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (!(original is GameObject) && !(original is Component))
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                // Every field is copied here, including private and non-serialized ones, whereas
                // Unity's Instantiate copies through serialization and leaves non-serialized
                // fields as the constructor set them.
                CopyFields(original, copy, original.GetType(), null, true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<(Component, Component)> pairs = new List<(Component, Component)>();
            _Suspend++;
            GameObject root;
            try
            {
                root = CloneTree(src, map, pairs);
                root.name = src.name + "(Clone)";
                if (parent != null) root.transform.SetParent(parent, worldStays);
            }
            finally { _Suspend--; }
            if (pos.HasValue) root.transform.position = pos.Value;
            if (rot.HasValue) root.transform.rotation = rot.Value;
            foreach (var (from, to) in pairs) CopyFields(from, to, from.GetType(), map, false);
            if (root.activeInHierarchy) ActiveChanged(root, true);
            return map[original];
        }
        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go._ActiveSelf = src.activeSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            // Components are created first without their lifecycle; Awake/OnEnable run once all fields are copied.
            foreach (Component c in src.Live())
            {
                if (c is Transform) continue;
                Component n = Construct(c.GetType());
                n._Go = go;
                go._Components.Add(n);
                if (n is MonoBehaviour || n is AI.NavMeshAgent) _Behaviours.Add(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform child in src.transform._Children.ToArray())
                CloneTree(child.gameObject, map, pairs).transform.SetParent(go.transform, false);
            return go;
        }
        /// <summary>Copies serialized fields (public or [SerializeField]; every field the stand-ins declare).</summary>
        static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map, bool all)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (all || t.Assembly == typeof(Host).Assembly || Serialized(f))
                        f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
        }
        static bool Serialized(FieldInfo f)
        {
            return (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly;
        }
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null || depth > 7) return v;
            if (v is Object o) return map != null && map.TryGetValue(o, out Object m) ? m : o;
            Type t = v.GetType();
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; ++i) copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) copy.Add(CopyValue(e, map, depth + 1));
                return copy;
            }
            // Dictionaries are copied here even though Unity does not serialize them, so in a
            // Unity clone such a field keeps only what the constructor gave it.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary copy = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in (IDictionary)v) copy[e.Key] = CopyValue(e.Value, map, depth + 1);
                return copy;
            }
            if (t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(t);
                for (Type b = t; b != null && b != typeof(object); b = b.BaseType)
                    foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (Serialized(f)) f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
                return copy;
            }
            // Any other value, such as a delegate or an instance of a class without
            // [Serializable], is shared by reference with the original, whereas Unity's clone
            // would not carry it over.
            return v;
        }
    }
}
