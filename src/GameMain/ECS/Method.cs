/*
 * METHOD lists integer ids, while Method stores its owning container, a string id and a handler
 * that can be replaced.
 */
namespace GameMain.ECS
{
    public class METHOD
    {
        public const int None = 0;
        public const int OnBodyChanged = 1;
        public const int OnTransformChanged = 2;
        public const int OnWeaponChanged = 3;
        public const int OnAttachCapsuleCollider = 4;
    }

    /// <summary>
    /// A declared method of an IMethodContainer: its id and the handler chain called for it.
    /// </summary>
    public class Method : IMethod
    {
        private readonly IMethodContainer _Owner;
        private readonly string _Id;

        public IMethodContainer Owner { get { return _Owner; } }
        public string Id { get { return _Id; } }

        /// <summary>
        /// Handler has a public setter, so any caller can replace it directly instead of going
        /// through the container.
        /// </summary>
        public MethodHandler Handler { get; set; }

        public Method(IMethodContainer owner, string mId, MethodHandler m)
        {
            _Owner = owner;
            _Id = mId;
            Handler = m;
        }

        /// <summary>
        /// Only Handler becomes null; Owner and Id are readonly and stay as constructed.
        /// </summary>
        public void ClearAllHanlder()
        {
            Handler = null;
        }
    }
}
