// Stand-in for UnityEngine's physics, plainly: colliders on objects, Physics.OverlapSphere over the
// active colliders on the masked layers, Raycast stepping along the ray by the colliders' own distance,
// CharacterController.Move adding the motion with a fall stopped by what is below, Rigidbody state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
        /// <summary>World-space distance from p to the collider's surface (0 inside).</summary>
        internal virtual float Distance(Vector3 p) { return Math.Max(0f, Vector3.Distance(p, transform.position)); }
        internal static float MaxScale(Transform t) { Vector3 s = t.lossyScale; return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        public int direction = 1;
        internal override float Distance(Vector3 p)
        {
            // Distance to the capsule's core segment, minus the radius.
            float s = MaxScale(transform), half = Math.Max(0f, height * 0.5f - radius) * s;
            Vector3 axis = direction == 0 ? transform.right : direction == 2 ? transform.forward : transform.up;
            Vector3 c = transform.TransformPoint(center);
            float t = Mathf.Clamp(Vector3.Dot(p - c, axis), -half, half);
            return Math.Max(0f, Vector3.Distance(p, c + axis * t) - radius * s);
        }
    }

    public class CharacterController : CapsuleCollider
    {
        public float slopeLimit = 45f, stepOffset = 0.3f, skinWidth = 0.08f, minMoveDistance = 0.001f;
        /// <summary>Adds the motion to the position; a fall stops skinWidth above the first collider below the feet.</summary>
        public void Move(Vector3 motion)
        {
            RaycastHit hit;
            if (motion.y < 0f && Physics.Raycast(transform.TransformPoint(center - Vector3.up * height * 0.5f), Vector3.down, out hit))
                motion.y = Math.Max(motion.y, skinWidth - hit.distance);
            transform.position += motion;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic, freezeRotation;
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }
        public Vector3 moveDirection { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The enabled colliders of active objects on the masked layers that the sphere touches.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            List<Collider> hits = new List<Collider>();
            foreach (GameObject go in Host.LiveObjects())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                    if (c.enabled && c.Distance(position) <= radius) hits.Add(c);
            }
            return hits.ToArray();
        }

        /// <summary>The nearest enabled collider of an active object on the ray, reached by stepping each collider's
        /// own distance; a collider the ray starts in or on (a controller's own) is skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default(RaycastHit);
            direction = direction.normalized;
            foreach (GameObject go in Host.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    float t = 0f, d = c.Distance(origin);
                    if (!c.enabled || d < 1e-4f) continue;
                    for (int i = 0; i < 100 && d >= 1e-4f; ++i) d = c.Distance(origin + direction * (t += d));
                    if (d < 1e-4f && (hitInfo.collider == null || t < hitInfo.distance))
                        hitInfo = new RaycastHit { distance = t, point = origin + direction * t, collider = c };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
