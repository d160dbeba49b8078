// Stand-in for UnityEngine.Collider, BoxCollider, SphereCollider, CapsuleCollider (Unity 5 API).
// No physics shapes: for queries every collider is a sphere around its transform's position (see Physics).

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        /// <summary>Radius of the sphere that stands for this collider in Physics queries.</summary>
        internal virtual float EngineRadius { get { return 0f; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override float EngineRadius { get { return 0.5f * Mathf.Max(Mathf.Abs(size.x), Mathf.Max(Mathf.Abs(size.y), Mathf.Abs(size.z))); } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        internal override float EngineRadius { get { return radius; } }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        internal override float EngineRadius { get { return Mathf.Max(radius, height * 0.5f); } }
    }
}
