using GameMain.ECS;
using UnityEngine;
using XLua;
namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class PlayerComponent : HumanComponent
    {
        #region
        FPSInputComponent _Input;
        //玩家的状态机
        StateHandler _StateIdle;//站立
        StateHandler _StateFire;//开枪
        StateHandler _StateReload;//装弹
        StateHandler _StateSwitch;//切枪
        StateHandler _StateDie;//死亡
        StateHandler _StateRun;//跑动
        #endregion

        public override void Awake()
        {
            base.Awake();
            //储存玩家是为了让敌人找到玩家
            Entry.Inst.AP(G_P.PlayerGameObject, gameObject);
            // Idle stays on the stack and is re-evaluated every frame; the checks may swap it for
            // Run (popping Idle first), so only one state stays on the stack.
            _StateIdle = (fsm, go) =>
            {
                ScriptLog.Inst.Log("StateIdle");
                _CheckIsAlive(fsm);
                _CheckIsRuning(fsm);
                _CheckIsFire(fsm);
            };

            _StateFire = (fsm, go) =>
            {
            };

            _StateReload = (fsm, go) =>
            {
            };

            _StateSwitch = (fsm, go) =>
            {
            };
            _StateDie = (fsm, go) =>
            {
            };
            // Run never pops itself here, so it stays on top until a check replaces it.
            _StateRun = (fsm, go) =>
            {
                _CheckIsAlive(fsm);
                _CheckIsFire(fsm);
            };

        }

        public void Start()
        {
            _Input = GetComponent<FPSInputComponent>();
            _CurAniComponent = GetComponentInChildren<IAnimatorComponent>();
            // Requires Awake to have built the state delegates and _Input to be set, since the
            // idle check reads _Input.Direction.
            _StateMachine.PushState(_StateIdle);
        }

        FPSFsm _StateMachine = new FPSFsm();//玩家的总控状态机 有自己的入栈出栈方法
        void Update()
        {
            _StateMachine.Update(gameObject);
        }

        #region States

        void _CheckIsFire(FPSFsm fsm)
        {
        }

        /// <summary>
        /// A threshold of 0.05 ignores tiny joystick drift; when it is exceeded, Idle is popped
        /// before Run is pushed so the stack depth stays the same.
        /// </summary>
        void _CheckIsRuning(FPSFsm fsm)
        {
            //状态已经变成了跑动  A但是传进来状态是站立
            //一般情况下 从站立 -跑动 -》站立
            if (Vector3.Distance(_Input.Direction, Vector3.zero) > 0.05f)
            {
                fsm.PopState();
                fsm.PushState(_StateRun);
            }
        }

        void _CheckIsAlive(FPSFsm fsm)
        {
        }
        #endregion
    }
}  
