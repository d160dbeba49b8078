// Stand-in for UnityEngine.NavMeshAgent (Unity 5 API, namespace UnityEngine). No navmesh: the ground is taken as
// flat at the agent's height. SetDestination projects the point to that height; each frame an enabled agent walks
// its transform straight toward it at `speed`, turning at `angularSpeed`, until within `stoppingDistance`.

namespace UnityEngine
{
    /// <summary>
    /// Moves its transform at full speed from the first frame because acceleration is never read
    /// here, whereas Unity's agent speeds up by it along a baked navmesh path. isOnNavMesh is true
    /// whenever the agent is active and enabled.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float angularSpeed = 120f;
        public float acceleration = 8f;
        public float stoppingDistance;
        public bool updateRotation = true;

        Vector3 m_Destination;
        bool m_HasDestination, m_HasPath, m_Stopped;

        public bool isOnNavMesh { get { return isActiveAndEnabled; } }
        public bool hasPath { get { return m_HasPath; } }
        public Vector3 destination
        {
            get { return m_HasDestination ? m_Destination : transform.position; }
        }

        public bool SetDestination(Vector3 target)
        {
            if (!Check("SetDestination")) return false;
            m_Destination = new Vector3(target.x, transform.position.y, target.z);
            m_HasDestination = m_HasPath = true;
            return true;
        }

        public void Stop() { if (Check("Stop")) m_Stopped = true; }

        bool Check(string method)
        {
            if (isActiveAndEnabled) return true;
            Debug.LogError("\"" + method + "\" can only be called on an active agent that has been placed on a NavMesh.");
            return false;
        }

        internal override void OnCloned(Component original)
        {
            m_HasDestination = m_HasPath = m_Stopped = false;
        }

        static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0f, v.z); }

        internal override void EngineUpdate()
        {
            if (!m_HasPath || m_Stopped) return;
            Vector3 to = Flat(m_Destination - transform.position);
            float left = to.magnitude;
            if (left <= 1E-04f) { m_HasPath = false; return; }
            if (left <= stoppingDistance) return;
            Vector3 dir = to / left;
            float step = Mathf.Min(speed * Time.deltaTime, left - stoppingDistance);
            transform.position += dir * step;
            if (updateRotation)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(dir), angularSpeed * Time.deltaTime);
            if (step >= left) m_HasPath = false;
        }
    }
}
