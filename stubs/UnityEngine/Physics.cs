// Stand-in for UnityEngine's physics, plainly: colliders on objects, Physics.OverlapSphere over the
// active colliders on the masked layers, Raycast stepping along the ray by the colliders' own distance,
// CharacterController.Move adding the motion with a fall stopped by what is below, Rigidbody state.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }
    public enum QueryTriggerInteraction { Ignore = 1 }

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
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        /// <summary>Adds the motion to the position; a fall stops skinWidth above the first collider below the feet.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            RaycastHit hit;
            if (motion.y < 0f && Physics.Raycast(transform.TransformPoint(center - Vector3.up * height * 0.5f), Vector3.down, out hit))
                motion.y = Math.Max(motion.y, skinWidth - hit.distance);
            transform.position += motion;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            return collisionFlags = CollisionFlags.None;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic, freezeRotation;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
    }

    public class ControllerColliderHit
    {
        public CharacterController controller { get; internal set; }
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
        public GameObject gameObject { get { return collider == null ? null : collider.gameObject; } }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Vector3 moveDirection { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }
    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
        public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
    }

    public static class Physics
    {
        public const int AllLayers = -1;
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        /// <summary>The enabled colliders of active objects on the masked layers that the sphere touches.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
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
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask, QueryTriggerInteraction q) { return OverlapSphere(position, radius, layerMask); }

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
