/*
 * Empty entity component with no fields or methods of its own.
 */
using GameMain.ECS;
using UnityEngine;

namespace Scripts
{
    public class HudComponent : EntityComponent {
    }
}
