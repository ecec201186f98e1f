/*
 * Sensor that, on init, fetches the context group of entities that have a PlayerComponent; its
 * UpdateSensor writes nothing.
 */
using GameMain.ECS;
using UnityEngine;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class PositionSensor : FPSSensor {
        private IGroup _PlayerGroup;

        public override void InitSensor() {
            base.InitSensor();
            _PlayerGroup = GameContext.Instance.GetGroup(Matcher.AllOf(typeof(PlayerComponent).FullName));
        }

        public override void UpdateSensor() {
        }
    }
}
