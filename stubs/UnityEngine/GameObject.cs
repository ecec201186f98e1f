// Stand-in for UnityEngine.GameObject: components (several of one type allowed, looked up by type,
// interface, full or short type name), activation with Awake/OnEnable/OnDisable, tags, layers, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> _Components = new List<Component>();
        readonly Transform _Transform;
        internal bool _ActiveSelf = true;
        /// <summary>
        /// Any string can be assigned here, whereas Unity throws when a tag not defined in the
        /// project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // A RectTransform among the components takes the place of the Transform, as in Unity.
            _Transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            _Transform._Go = this;
            _Components.Add(_Transform);
            Host.Register(this);
            foreach (Type t in components) if (t != typeof(RectTransform)) AddComponent(t);
        }

        public Transform transform { get { return _Transform; } }
        public bool activeSelf { get { return _ActiveSelf; } }
        public bool activeInHierarchy
        {
            get { return _ActiveSelf && !_Destroyed && (_Transform.parent == null || _Transform.parent.gameObject.activeInHierarchy); }
        }
        /// <summary>
        /// A tag the project never defined just compares unequal here, whereas Unity also logs an
        /// error for it.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        public void SetActive(bool value)
        {
            if (_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            _ActiveSelf = value;
            if (was != activeInHierarchy) Host.ActiveChanged(this, !was);
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
            {
                Debug.LogError("AddComponent failed: cannot add " + componentType.FullName + " to " + name);
                return null;
            }
            Component c = Host.Construct(componentType);
            c._Go = this;
            _Components.Add(c);
            Host.Added(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal IEnumerable<Component> Live()
        {
            foreach (Component c in _Components.ToArray()) if (!c._Destroyed) yield return c;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in Live()) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        /// <summary>By the type's full name first, then by its short name.</summary>
        public Component GetComponent(string type)
        {
            foreach (Component c in Live()) if (c.GetType().FullName == type) return c;
            foreach (Component c in Live()) if (c.GetType().Name == type) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component[] GetComponents(Type type)
        {
            List<Component> list = new List<Component>();
            foreach (Component c in Live()) if (type.IsInstanceOfType(c)) list.Add(c);
            return list.ToArray();
        }
        public T[] GetComponents<T>() { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)(object)c); }
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

        void Collect<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in Live())
            {
                if (c is T t) { list.Add(t); return; }
            }
            foreach (Transform child in _Transform._Children.ToArray())
            {
                child.gameObject.Collect(list, includeInactive);
                if (list.Count > 0) return;
            }
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(list, includeInactive);
            return list.Count > 0 ? list[0] : default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        /// <summary>
        /// A method name that no live MonoBehaviour defines is silently ignored here, whereas
        /// Unity's default send options log an error for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in Live())
                if (c is MonoBehaviour) { if (value == null) Host.CallMethod(c, methodName); else Host.CallMethod(c, methodName, value); }
        }

        /// <summary>An active object by name, or by a path of names separated by '/'.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (GameObject go in Host.LiveObjects())
            {
                if (!go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
                Transform t = go.transform;
                bool ok = true;
                for (int i = path.Length - 2; i >= 0 && ok; --i)
                {
                    t = t.parent;
                    ok = t != null && t.name == path[i];
                }
                if (ok && (!name.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }
    }

    public struct LayerMask
    {
        // The built-in layers and the user layers the project names.
        static readonly string[] _Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Humans" };
        public int value;
        /// <summary>
        /// Only int converts implicitly to LayerMask here; Unity also converts a LayerMask back to
        /// int.
        /// </summary>
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        public static int NameToLayer(string layerName) { return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(_Names, layerName); }
    }
}
