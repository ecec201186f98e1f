/*
 * Empty class with no base type, fields or methods.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts.Components.Collider
{
    public class ColliderHeadComponent {
        
    }
}
