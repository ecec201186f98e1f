/*
 * Entity component marker that declares no fields or methods of its own.
 */
using GameMain.ECS;
using UnityEngine;
using UnityEngine.AI;
using Telvatra;

namespace Scripts {
    public class ActionDamageComponent : EntityComponent {
    }
}
