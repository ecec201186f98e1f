// Stand-in for UnityEngine's attributes (editor and serialization markers: they carry no behaviour here,
// except that Instantiate copies [SerializeField] fields) and the small sub-namespaces: Assertions,
// Serialization, Internal, UI, Rendering.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
}

namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
    }
}

namespace UnityEngine.Internal
{
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class DefaultValueAttribute : Attribute
    {
        public DefaultValueAttribute(string value) { }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Layout override of a UI element (no layout runs here).</summary>
    public class LayoutElement : Behaviour
    {
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { }
}
