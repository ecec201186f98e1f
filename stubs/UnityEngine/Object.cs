// Stand-in for UnityEngine.Object, Component, Behaviour and MonoBehaviour: Unity's null-equality for
// destroyed objects, Destroy at the end of the frame (DestroyImmediate at once), Instantiate copying
// components and their fields, Invoke/InvokeRepeating and coroutines (run by Host's frame loop).
using System;
using System.Collections;
using System.Collections.Generic;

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

        public static void Destroy(Object obj) { Host.ScheduleDestroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Host.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }

        public static Object Instantiate(Object original) { return Host.Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return Host.Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays) { return Host.Clone(original, parent, worldPositionStays, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, null, false, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Host.Clone(original, parent, false, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Host.Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Host.Clone(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Host.Clone(original, null, false, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Host.Clone(original, parent, false, position, rotation); }

        public static T FindObjectOfType<T>() where T : Object { T[] all = FindObjectsOfType<T>(); return all.Length > 0 ? all[0] : null; }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> list = new List<T>();
            foreach (GameObject go in Host.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (go is T g) list.Add(g);
                foreach (Component c in go._Components) if (c is T t && !c._Destroyed) list.Add(t);
            }
            return list.ToArray();
        }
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

        public Component GetComponent(Type type) { return _Go.GetComponent(type); }
        public Component GetComponent(string type) { return _Go.GetComponent(type); }
        public T GetComponent<T>() { return _Go.GetComponent<T>(); }
        public Component[] GetComponents(Type type) { return _Go.GetComponents(type); }
        public T[] GetComponents<T>() { return _Go.GetComponents<T>(); }
        public void GetComponents<T>(List<T> results) { _Go.GetComponents(results); }
        public T GetComponentInChildren<T>() { return _Go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) { return _Go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>() { return _Go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return _Go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return _Go.GetComponentInParent<T>(); }
        public void SendMessage(string methodName) { _Go.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { _Go.SendMessage(methodName, value); }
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


        public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Host.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return Host.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return Host.IsInvoking(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            object r = value == null ? Host.CallMethod(this, methodName) : Host.CallMethod(this, methodName, value);
            return r is IEnumerator e ? Host.StartCoroutine(this, e, methodName) : null;
        }
        public void StopCoroutine(Coroutine routine) { Host.StopCoroutines(this, c => c == routine); }
        public void StopCoroutine(IEnumerator routine) { Host.StopCoroutines(this, c => c._Stack.Count > 0 && c._Root == routine); }
        public void StopCoroutine(string methodName) { Host.StopCoroutines(this, c => c._Method == methodName); }
    }
}
