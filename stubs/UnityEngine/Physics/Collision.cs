// Stand-in for UnityEngine.Collision (Unity 5 API): what OnCollisionEnter receives, describing the other collider.

namespace UnityEngine
{
    public class Collision
    {
        /// <summary>For the host: the collision as seen by the object that touched <paramref name="other"/>.</summary>
        public Collision(Collider other) { collider = other; }

        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider ? collider.gameObject : null; } }
        public Transform transform { get { return collider ? collider.transform : null; } }
    }
}
