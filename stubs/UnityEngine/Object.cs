// Stand-in for UnityEngine.Object, Component, Behaviour and MonoBehaviour: Unity's null-equality for
// destroyed objects, Destroy at the end of the frame (DestroyImmediate at once), Instantiate copying
// components and their fields, InvokeRepeating and coroutines (run by Host's frame loop).
using System.Collections;

namespace UnityEngine
{

    public class Object
    {
        static int _NextId = 0;
        readonly int _Id = --_NextId;
        string _Name = "";
        internal bool _Destroyed;

        public virtual string name { get { return _Name; } set { _Name = value; } }

        static bool IsNull(Object o) { return o is null || o._Destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object u ? this == u : o is null && IsNull(this); }
        public override int GetHashCode() { return _Id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Host.ScheduleDestroy(obj); }
        public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Host.Clone(original, parent, false, position, rotation); }
    }

    public class Component : Object
    {
        internal GameObject _Go;
        // Lifecycle state kept by Host (never copied by Instantiate).
        internal bool _Awoken, _Started, _EnableCalled;

        public GameObject gameObject { get { return _Go; } }
        public Transform transform { get { return _Go == null ? null : _Go.transform; } }
        public override string name { get { return _Go == null ? base.name : _Go.name; } set { if (_Go != null) _Go.name = value; } }
        public string tag { get { return _Go.tag; } set { _Go.tag = value; } }
        public bool CompareTag(string tag) { return _Go.CompareTag(tag); }

        public T GetComponent<T>() { return _Go.GetComponent<T>(); }
        public T[] GetComponents<T>() { return _Go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return _Go.GetComponentInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        bool _Enabled = true;
        public bool enabled
        {
            get { return _Enabled; }
            set { if (_Enabled != value) { _Enabled = value; Host.EnabledChanged(this); } }
        }
        public bool isActiveAndEnabled { get { return _Enabled && _Go != null && _Go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {


        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
    }
}
