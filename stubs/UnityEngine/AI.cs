// Stand-in for UnityEngine.AI, plainly: a NavMeshAgent moves its object straight to the destination at
// its speed, frame by frame (stepped by Host), stopping within stoppingDistance; NavMesh.SamplePosition
// answers the point itself; NavMeshObstacle is only turned on and off.
namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }


    public static class NavMesh
    {
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            // This always returns true with the point unchanged, and maxDistance and areaMask are
            // ignored. Unity returns false when no NavMesh point lies within maxDistance.
            return true;
        }
    }

    public class NavMeshAgent : Behaviour
    {
        Vector3 _Destination;
        bool _HasPath;
        public float speed = 3.5f, stoppingDistance;
        public bool updatePosition = true, updateRotation = true, isStopped;
        public Vector3 velocity { get; set; }
        /// <summary>
        /// Always false, since paths here are set at once; in Unity a path can still be computing
        /// after SetDestination.
        /// </summary>
        public bool pathPending { get { return false; } }
        public bool hasPath { get { return _HasPath; } }
        public Vector3 destination { get { return _Destination; } set { SetDestination(value); } }
        public float remainingDistance { get { return _HasPath ? Vector3.Distance(transform.position, _Destination) : 0f; } }

        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogError("\"SetDestination\" can only be called on an active agent that has been placed on a NavMesh.");
                return false;
            }
            _Destination = target;
            _HasPath = true;
            return true;
        }
        public void ResetPath() { _HasPath = false; velocity = Vector3.zero; }

        /// <summary>One frame of movement (called by Host after the coroutines).</summary>
        internal void Step(float dt)
        {
            if (!_HasPath || isStopped) { velocity = Vector3.zero; return; }
            Vector3 pos = transform.position;
            if (Vector3.Distance(pos, _Destination) <= stoppingDistance) { velocity = Vector3.zero; return; }
            Vector3 next = Vector3.MoveTowards(pos, _Destination, speed * dt);
            Vector3 d = _Destination - pos;
            if (stoppingDistance > 0f && Vector3.Distance(next, _Destination) < stoppingDistance)
                next = _Destination - d.normalized * stoppingDistance;
            velocity = dt > 0f ? (next - pos) / dt : Vector3.zero;
            if (updatePosition) transform.position = next;
            Vector3 flat = new Vector3(d.x, 0f, d.z);
            if (updateRotation && flat.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(flat);
        }
    }

    public class NavMeshObstacle : Behaviour
    {
    }
}
