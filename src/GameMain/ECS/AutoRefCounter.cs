/*
 * Tracks the owners holding an entity in a list. Each Retain appends its owner and each Release
 * removes one occurrence, so Count includes duplicates.
 */
using System.Collections.Generic;

namespace GameMain.ECS {
    
    public class AutoRefCounter : Node,IAutoRefCounter
    {
        private readonly IEntity _Entity;

        public int Count { get { return _Owners.Count; } }
        private List<object> _Owners = new List<object>();

        public AutoRefCounter(IEntity e) {
            _Entity = e;
        }

        public void Retain(object owner) {
            _Owners.Add(owner);
        }

        public void Release(object owner) {
            // Remove returns false for an owner that was never retained or is already released,
            // and that mismatch goes to the inherited Exception.
            if(!_Owners.Remove(owner)) {
                Exception("Entity AutoRefCounter Release exception");
            }
        }
    }
}
