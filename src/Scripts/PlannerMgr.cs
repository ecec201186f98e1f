/*
 * AI planner manager exposed to Lua, configured through inspector fields for a planner setting,
 * worker threads and warm-up counts for A* nodes and AI states. The lifecycle hooks and OnDonePlan
 * have empty bodies, and Plan ignores its arguments and returns default(Work), so every caller
 * receives the default Work value.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Telvatra;
using UnityEngine;
using XLua;

namespace Scripts {
    /// <summary>
    /// AI规划器管理类
    /// </summary>

    [LuaCallCSharp(GenFlag.No)]
    public class PlannerMgr : GlobalComponent,IPlannerMgr {
        public PlannerSetting PlannerSetting;
        /// <summary>
        /// 是否使用工作线程
        /// </summary>
        public bool MultiThread;
        /// <summary>
        /// 工作线程数
        /// </summary>
        public int ThreadsCount = 1;
        /// <summary>
        /// A* 节点预热数
        /// </summary>
        public int NodeWarmUpCount = 1000;
        /// <summary>
        /// AI状态预热数
        /// </summary>
        public int BehaviorWarmUpCount = 10000;

        private List<PlannerThread> _ListPlaner;
        private List<Work> _DoneWorks;
        public List<Thread> _ListThread;

        public override void Awake(){
            base.Awake();
        }

        public void Start(){ }

        public virtual void OnDestroy(){ }

        public virtual void Update(){ }

        //线程规划
        public Work Plan(IBrain brain, IGoal blackListGoal, Queue<ActuatorState> currentPlan, Action<IGoal> callback){
            return default(Work);
        }

        //完成规划
        private void OnDonePlan(PlannerThread plannerThread, Work work,IGoal newGoal){ }
    }
}
