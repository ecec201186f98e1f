/*
 * Base for sensors. InitSensor caches the IBlackBoard and IGoap found on the same GameObject,
 * which subclasses' UpdateSensor then writes to, so InitSensor must run first.
 */
using GameMain.ECS;
using XLua;
using UnityEngine;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class FPSSensor : EntityComponent, IFPSSensor {
        protected IBlackBoard _BlackBoard;
        protected IGoap _DataProvider;

        public virtual void InitSensor() {
            _BlackBoard = GetComponent<IBlackBoard>();
            _DataProvider = GetComponent<IGoap>();
        }

        public virtual void UpdateSensor() {
        }
    }
}
