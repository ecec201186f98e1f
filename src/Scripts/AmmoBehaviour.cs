/*
 * Moves a projectile in a straight line toward EndPos on every physics step and hands its
 * GameObject back to AmmoCreator once it is within 0.1 units of that point.
 */
using UnityEngine;
using Assets.Scripts;
using XLua;

namespace Scripts
{
    [LuaCallCSharp(GenFlag.No)]
    public class AmmoBehaviour : MonoBehaviour
    {
        [HideInInspector] public float Speed = 150f;
        [HideInInspector] public float LifeTime = 10f;
        [HideInInspector] public Vector3 StartPos = Vector3.zero;
        [HideInInspector] public Vector3 EndPos = Vector3.zero;
        [HideInInspector] public float FireRange = 50f;
        [HideInInspector] public Vector3 Direction;

        private void FixedUpdate()
        {
            float distance = Vector3.Distance(EndPos, transform.position);
            // MoveTowards never overshoots, so on the final step the distance drops to exactly
            // zero and this threshold catches arrival; the return keeps a recycled object from
            // being moved again.
            if (distance <= 0.1f)
            {
                AmmoCreator.Recycle(gameObject);
                return;
            }
            // In FixedUpdate, Time.deltaTime is the fixed step, so with Speed 150 and a 0.02 s
            // step the projectile advances 3 units per call.
            transform.position = Vector3.MoveTowards(transform.position, EndPos, Speed * Time.deltaTime);
        }

        void OnTriggerEnter(Collider other)
        {
        }
    }
}
