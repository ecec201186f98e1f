/*
 * Abstract base for the procedures that ProcedureManager runs. Each override only calls the
 * FSMState version, so a procedure behaves like a plain state until a subclass overrides these
 * hooks.
 */
namespace GameMain.ECS
{
    public abstract class Procedure : FSMState
    {
        public override void OnInit(IFSM procedureOwner)
        {
            base.OnInit(procedureOwner);
        }

        public override void OnPrepare()
        {
            base.OnPrepare();
        }

        public override void OnActive()
        {
            base.OnActive();
        }

        public override void OnEnter()
        {
            base.OnEnter();
        }

        public override void OnExit()
        {
            base.OnExit();
        }

        public override void OnUpdate(float elapseDelta, float realElapseDelta)
        {
            base.OnUpdate(elapseDelta, realElapseDelta);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

    }
}
