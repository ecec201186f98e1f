/*
 * Robot factory that declares ResourceSystem and context fields; its constructor body is empty.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts {
    public class RobotFactory {
        private ResourceSystem _System;
        private IContext _Context;

        public RobotFactory(ResourceSystem system, IContext context) {
            
        }
    }
}
