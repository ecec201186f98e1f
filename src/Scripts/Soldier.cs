/*
 * Concrete robot that takes its goals from the brain and clears IsReloading when a reload
 * finishes. On rebirth it re-seeds the world state through Init, and after a tick it aborts the
 * agent's FSM when NeedAbort is set.
 */
using System;
using GameMain.ECS;
using Scripts;
using UnityEngine;
using XLua;
namespace Scripts
{
    [Serializable][XLua.LuaCallCSharp(GenFlag.No)]
    public class Soldier : Robot {
        public bool NeedAbort = false;

        public override void Awake() {
            base.Awake();

            AttachMethod(E_EVT.OnReloadFinished, delegate(object[] arguments) {
                AddData(AICond.IsReloading, false);
                return null;
            });

            AttachMethod(E_EVT.OnReBorn, delegate(object[] arguments) {
                Init();
                return null;
            });
        }

        public override void Init() {
            base.Init();
        }

        public override AIStringBoolDictionary CreateGoalState() {
            return Brain.NextGoal();
        }

        public override void Tick() {
            base.Tick();
            if (NeedAbort) {
                // The flag is cleared after aborting, so each request causes exactly one abort.
                Agent.AbortFsm();
                NeedAbort = false;
            }
        }
    }
}
