using GameMain.ECS;
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class AmmoSensor : FPSSensor {
        public override void InitSensor() {
            base.InitSensor();
        }

        /// <summary>
        /// Changes no state; InitSensor only performs the base component lookups.
        /// </summary>
        public override void UpdateSensor() {
        }
    }
}
