/*
 * Component deriving from EntityComponent that adds no members of its own.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts.Components
{
    public class ColliderBodyComponent : EntityComponent
    {
        
    }
}
