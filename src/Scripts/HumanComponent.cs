/*
 * Routes crossfade, death and rebirth events to the IAnimatorComponent found among its children in
 * Start. The handlers are registered in Awake, so events arriving before Start would reach an
 * unset reference.
 */
using GameMain.ECS;
using XLua;

namespace Scripts {
    [LuaCallCSharp(GenFlag.No)]
    public class HumanComponent : EntityComponent {
        protected IAnimatorComponent _CurAniComponent;
        public override void Awake() {
            base.Awake();

            DeclareMethod(E_EVT.OnCrossFade, delegate(object[] arguments) {
                var name = (string) arguments[0];
                _CurAniComponent.CrossFade(name);
                return null;
            });

            AttachMethod(E_EVT.OnNpcDie, delegate(object[] arguments) {
                // Argument 0 is the dead flag; an optional argument 1 carries the force direction.
                if (arguments.Length > 1)
                    _CurAniComponent.ForceDirection = (UnityEngine.Vector3) arguments[1];

                _CurAniComponent.IsDead = (bool) arguments[0];
                return null;
            });

            AttachMethod(E_EVT.OnReBorn, delegate(object[] arguments) {
                // IsDead is set to true and then false, ending false; the object is then
                // reactivated and Idle plays.
                _CurAniComponent.IsDead = true;
                _CurAniComponent.IsDead = false;
                gameObject.SetActive(true);
                _CurAniComponent.CrossFade("Idle");
                return null;
            });
        }

        private void Start() {
            _CurAniComponent = GetComponentInChildren<IAnimatorComponent>();
        }
    }
}
