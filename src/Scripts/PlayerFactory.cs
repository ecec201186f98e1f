/*
 * Player factory that keeps the ResourceSystem and the ECS context passed to its constructor.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts {
//玩家工厂
    public class PlayerFactory {
        private ResourceSystem _System;
        private IContext _Context;

        public PlayerFactory(ResourceSystem system, IContext context) {
            _System = system;
            _Context = context;
        }
    }
}
