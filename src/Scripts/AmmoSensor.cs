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
        /// Puts whether the soldier's WeaponComponent has ammo into its world state as IsHasAmmo.
        /// </summary>
        public override void UpdateSensor() {
            _DataProvider.GetWorldState()[AICond.IsHasAmmo] = GetComponent<WeaponComponent>().IsHasAmmo();
        }
    }
}
