// Stand-in for UnityEngine.NavMesh, NavMeshHit and NavMeshObstacle (Unity 5 API): no navmesh data, every point is on it.

namespace UnityEngine
{
    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public int mask { get; set; }
        public bool hit { get; set; }
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        /// <summary>Answers the point it was given.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, normal = Vector3.up, distance = 0f, mask = 1, hit = true };
            return true;
        }
    }

    /// <summary>Plain state: nothing avoids it.</summary>
    public class NavMeshObstacle : Behaviour
    {
        public bool carving;
    }
}
