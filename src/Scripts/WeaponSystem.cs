/*
 * An ECS system that, on Initialize, keeps the group of entities carrying a CampComponent.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts
{
    public class WeaponSystem : EcsSystem
    {
        private IGroup _WeaponGroup;
        public override void Initialize()
        {
            base.Initialize();
            _WeaponGroup = _Context.GetGroup(Matcher.AllOf(typeof(CampComponent).FullName));
        }
    }
}
