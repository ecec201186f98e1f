/*
 * Holds the string keys under which AI conditions and blackboard data are stored and looked up.
 * Keys shared by all entities are static read-only fields read through the type, while per-entity
 * data keys are instance fields of tData, reached through the single static Data instance.
 */
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class AICond
    {
        /// <summary>
        /// Created once when the type is first used, so every caller reads the same tData key
        /// strings.
        /// </summary>
        public static AICond.tData Data = new AICond.tData();
        
        // 共用
        public static readonly string IsAttacking = "IsAttacking";
        public static readonly string IsReloading = "IsReloading";
        public static readonly string IsHasAmmo = "IsHasAmmo"; // 有子弹
        public static readonly string IsTargetLiving = "IsTargetLiving";
        public static readonly string IsHasTarget = "IsHasTarget"; // 实体感知到的是重要的，不管是通过 警觉 还是 视野 等

        public static readonly string IsCruising = "IsCruising";
        public static readonly string IsCruiseDone = "IsCruiseDone"; // 移动到目的地了
        public static readonly string IsLiving = "IsLiving";
        public static readonly string IsIdling = "IsIdling"; // 巡航的时待机

        public static readonly string IsCloseToTarget = "IsCloseToTarget";
        public static readonly string IsFaceToTarget = "IsFaceToTarget";

        // 私有的
        public class tData
        {
            /// <summary>
            /// These keys are instance fields, so they are read as AICond.Data.Name and not as
            /// AICond.Name like the shared keys above.
            /// </summary>
            public readonly string RespawnTransform_1 = "RespawnTransform_1";
            public readonly string RespawnTransform_2 = "RespawnTransform_2";
            public readonly string CruiseAreaTransform = "CruiseAreaTransform";
            public readonly string TargetInViewRadius = "TargetInViewRadius";
            public readonly string CruiseAreaRadius = "CruiseAreaRadius";
            
            public readonly string TargetObject = "TargetObject";
            public readonly string FieldOfView = "FieldOfView";
            public readonly string TargeInFireRange = "TargeInFireRange";
            }
    }
}
