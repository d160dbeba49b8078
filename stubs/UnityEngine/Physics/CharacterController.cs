// Stand-in for UnityEngine.CharacterController, ControllerColliderHit, CollisionFlags (Unity 5 API):
// Move moves the transform by the motion (no collision resolution); the controller always stands on flat ground,
// so a downward motion stops there.

namespace UnityEngine
{
    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        public float slopeLimit = 45f;
        public float stepOffset = 0.3f;

        internal override float EngineRadius { get { return Mathf.Max(radius, height * 0.5f); } }

        public CollisionFlags Move(Vector3 motion)
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                Debug.LogError("CharacterController.Move called on inactive controller");
                return CollisionFlags.None;
            }
            // Grounded on flat ground: gravity's downward part is stopped by the ground below.
            if (motion.y < 0f) motion.y = 0f;
            transform.position += motion;
            return CollisionFlags.Below;
        }
    }

    /// <summary>What OnControllerColliderHit receives. The public constructor is for the host.</summary>
    public class ControllerColliderHit
    {
        public ControllerColliderHit(CharacterController controller, Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    [System.Flags]
    public enum CollisionFlags { None = 0, Below = 4 }
}
