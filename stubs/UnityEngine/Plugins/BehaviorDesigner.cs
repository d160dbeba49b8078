// Stand-in for Behavior Designer (BehaviorDesigner.Runtime.BehaviorTree) and its Tactical Pack bullet
// (BehaviorDesigner.Runtime.Tactical.Bullet). No tree runs: scripts only enable and disable it.
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    public class BehaviorTree : MonoBehaviour
    {
    }
}

namespace BehaviorDesigner.Runtime.Tactical
{
    /// <summary>Flies straight along the direction setAngle gives at `speed`; destroys itself after `lifespan` seconds.</summary>
    public class Bullet : MonoBehaviour
    {
        public float speed = 20f;
        public float lifespan = 5f;
        Vector3 direction;

        public void setAngle(Vector3 angle)
        {
            direction = angle.normalized;
            if (direction != Vector3.zero) transform.rotation = Quaternion.LookRotation(direction);
        }

        void Start() { Destroy(gameObject, lifespan); }
        void Update() { transform.position += direction * speed * Time.deltaTime; }
    }
}
