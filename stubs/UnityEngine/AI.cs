// Stand-in for the engine's navigation (UnityEngine.AI). The whole world is walkable: SamplePosition
// answers the point itself, paths are the straight line, and a NavMeshAgent moves straight toward
// its destination at its speed each frame (in the Update pass), stopping at stoppingDistance, and
// turns at once to face its horizontal direction when updateRotation. No avoidance, no obstacles.
using System;

namespace UnityEngine.AI
{
    public enum ObstacleAvoidanceType { NoObstacleAvoidance, LowQualityObstacleAvoidance, MedQualityObstacleAvoidance, GoodQualityObstacleAvoidance, HighQualityObstacleAvoidance }
    public enum NavMeshPathStatus { PathComplete, PathPartial, PathInvalid }
    public enum NavMeshObstacleShape { Capsule, Box }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public int mask { get; set; }
        public bool hit { get; set; }
    }

    public sealed class NavMeshPath
    {
        internal Vector3[] cornerList = new Vector3[0];
        public Vector3[] corners => (Vector3[])cornerList.Clone();
        public NavMeshPathStatus status { get; internal set; } = NavMeshPathStatus.PathInvalid;
        public void ClearCorners() { cornerList = new Vector3[0]; status = NavMeshPathStatus.PathInvalid; }
        public int GetCornersNonAlloc(Vector3[] results)
        {
            int n = Math.Min(results.Length, cornerList.Length);
            Array.Copy(cornerList, results, n);
            return n;
        }
        internal void SetStraight(Vector3 from, Vector3 to) { cornerList = new[] { from, to }; status = NavMeshPathStatus.PathComplete; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        /// <summary>
        /// Always succeeds at the source point itself and ignores maxDistance and areaMask. Unity
        /// returns false when no NavMesh point lies within maxDistance.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = 0, mask = 1, hit = true };
            return true;
        }

        /// <summary>
        /// Always answers a complete two-corner straight path. Unity searches the NavMesh and
        /// reports PathPartial or PathInvalid when the target cannot be reached.
        /// </summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.SetStraight(sourcePosition, targetPosition);
            return true;
        }
    }

    public class NavMeshAgent : Behaviour, IFrameUpdate
    {
        public float speed = 3.5f, angularSpeed = 120, acceleration = 8, stoppingDistance, radius = 0.5f, height = 2, baseOffset;
        public int avoidancePriority = 50, areaMask = NavMesh.AllAreas, agentTypeID;
        public ObstacleAvoidanceType obstacleAvoidanceType = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
        public bool updateRotation = true, updatePosition = true, autoBraking = true, autoRepath = true;
        [NonSerialized] bool pathSet;
        [NonSerialized] Vector3 target;

        public bool isStopped { get; set; }
        public Vector3 velocity { get; set; }
        public bool hasPath => pathSet;
        /// <summary>
        /// Always false, because nothing is computed. In Unity it is true while a requested path is
        /// still being calculated.
        /// </summary>
        public bool pathPending => false;
        public bool isOnNavMesh => isActiveAndEnabled;
        public bool isPathStale => false;
        public NavMeshPathStatus pathStatus => NavMeshPathStatus.PathComplete;
        public Vector3 nextPosition { get => transform.position; set => transform.position = value; }
        public Vector3 steeringTarget => pathSet ? target : transform.position;
        public Vector3 desiredVelocity => pathSet && !isStopped && remainingDistance > stoppingDistance ? (target - transform.position).normalized * speed : Vector3.zero;
        public float remainingDistance => pathSet ? Vector3.Distance(transform.position, target) : 0;

        public Vector3 destination { get => pathSet ? target : transform.position; set => SetDestination(value); }
        public bool SetDestination(Vector3 target) { this.target = target; pathSet = true; return true; }
        public void ResetPath() { pathSet = false; velocity = Vector3.zero; }
        public bool Warp(Vector3 newPosition) { transform.position = newPosition; velocity = Vector3.zero; return true; }
        public void Move(Vector3 offset) => transform.position += offset;
        public bool CalculatePath(Vector3 targetPosition, NavMeshPath path) => NavMesh.CalculatePath(transform.position, targetPosition, areaMask, path);
        public bool SetPath(NavMeshPath path)
        {
            if (path == null || path.cornerList.Length == 0) return false;
            return SetDestination(path.cornerList[path.cornerList.Length - 1]);
        }

        /// <summary>
        /// Moves at full speed from the first frame and turns instantly, ignoring acceleration,
        /// angularSpeed and autoBraking, which Unity honours.
        /// </summary>
        void IFrameUpdate.FrameUpdate()
        {
            float dt = Time.deltaTime;
            if (!pathSet || isStopped || dt <= 0) { velocity = Vector3.zero; return; }
            var pos = transform.position;
            var to = target - pos;
            float dist = to.magnitude, step = Math.Min(speed * dt, dist - stoppingDistance);
            if (step <= 0) { velocity = Vector3.zero; return; }
            var move = to / dist * step;
            velocity = move / dt;
            if (updatePosition) transform.position = pos + move;
            var flat = new Vector3(move.x, 0, move.z);
            if (updateRotation && flat.sqrMagnitude > 1e-10f) transform.rotation = Quaternion.LookRotation(flat);
        }
    }

    public class NavMeshObstacle : Behaviour
    {
        public float radius = 0.5f, height = 2;
        public Vector3 center, size = Vector3.one;
        public bool carving;
        public NavMeshObstacleShape shape = NavMeshObstacleShape.Capsule;
    }
}
