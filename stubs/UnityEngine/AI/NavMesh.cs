// Stand-in for UnityEngine.NavMesh, NavMeshHit and NavMeshObstacle (Unity 5 API): no navmesh data, every point is on it.

namespace UnityEngine
{
    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
    }

    public static class NavMesh
    {
        /// <summary>Answers the point it was given.</summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }

    /// <summary>Plain state: nothing avoids it.</summary>
    public class NavMeshObstacle : Behaviour
    {
        public bool carving;
    }
}
