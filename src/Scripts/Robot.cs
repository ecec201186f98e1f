/*
 * Abstract base for planning agents that owns a boolean world-state dictionary, reads a BlackBoard
 * and drives an IBrain. Start fetches the BlackBoard and, when no Brain was assigned, falls back
 * to the FPSBrain on the GameObject; it then calls Init to seed eleven world-state keys and the
 * blackboard defaults. After that, Tick and Release delegate to the brain, and MoveAgent lets the
 * next action move the agent.
 */
using GameMain.ECS;
using System;
using XLua;
using Telvatra;
using UnityEngine.AI;

using UnityEngine;

namespace Scripts {
    [Serializable][XLua.LuaCallCSharp(GenFlag.No)]
    public abstract class Robot : EntityComponent, IGoap {
        public float moveSpeed = 3.5f;
        public bool EnableLog = false;

        private IGroup _PlayerGroup;
        public IAgent Agent { get; set; }
        public IBrain Brain { get; set; }
        public AIStringBoolDictionary WorldData = new AIStringBoolDictionary();
        private BlackBoard _BlackBoard;

        public abstract AIStringBoolDictionary CreateGoalState();

        public override void Awake() {
            base.Awake();

            _PlayerGroup = GameContext.Instance.GetGroup(Matcher.AllOf(typeof(PlayerComponent).FullName));
        }

        private void Start() {
            _BlackBoard = GetComponent<BlackBoard>();
            // An injected Brain is used as is, and Init is not called on it here.
            if (Brain == null) {
                Brain = gameObject.GetComponent<FPSBrain>();
                Brain.Init();
            }

            // Init runs after the BlackBoard lookup because it writes blackboard defaults.
            Init();
        }

        public virtual void Init() {
            AddData(AICond.IsTargetLiving, false);
            AddData(AICond.IsHasTarget, false);
            AddData(AICond.IsLiving, true);
            AddData(AICond.IsFaceToTarget, false);
            AddData(AICond.IsCloseToTarget, false);
            AddData(AICond.IsCruising, false);
            AddData(AICond.IsCruiseDone, false);
            AddData(AICond.IsIdling, false);
            AddData(AICond.IsReloading, false);
            AddData(AICond.IsAttacking, false);
            AddData(AICond.IsHasAmmo, true);
            _BlackBoard.AddData(AICond.IsTargetLiving, false);
            // The fire range of 18 matches EnemySensor's default AlertRadius of 18.
            _BlackBoard.AddData(AICond.Data.TargeInFireRange, 18f);
            _BlackBoard.AddData(AICond.Data.FieldOfView, 30f);
        }

        public void AddData(string key, bool val) {
            // Works as an upsert: a new key is added and an existing one is overwritten.
            if (!WorldData.ContainsKey(key))
                WorldData.Add(key, val);
            else
                WorldData[key] = val;
        }

        public AIStringBoolDictionary GetWorldState() {
            // Returns the live dictionary, so sensors that write to it change this robot's state
            // directly.
            return WorldData;
        }

        public BlackBoard GetBlackBoard() {
            return _BlackBoard;
        }

        public bool MoveAgent(FPSAction nextAction, GameObject gameObj, BlackBoard bb) {
            ScriptLog.Inst.Log("MoveAgent:{0}", nextAction.GetType().FullName);

            if (nextAction.MoveAgent(gameObj, bb)) {
                // Only a successful move marks the action as in range.
                nextAction.SetInRange(true);
                return true;
            }

            return false;
        }

        public virtual void Tick() {
            Brain.Tick(this);
        }

        public virtual void Release() {
            Brain.Release();
        }
    }
}
