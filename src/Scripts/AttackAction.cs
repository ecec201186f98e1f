/*
 * MovementActuator subclass that overrides nothing, so it behaves exactly as its base.
 */
using GameMain.ECS;
using UnityEngine;
using UnityEngine.AI;
using Telvatra;
namespace Scripts
{
    public class AttackAction : MovementActuator {
    }
}
