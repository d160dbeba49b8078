// Stand-in for UnityEngine.Rigidbody, ForceMode, RigidbodyConstraints (Unity 5 API): plain state, no simulation.
// Forces and torques are stored (StoredForce/StoredTorque); impulses change velocity; MovePosition moves the transform.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool isKinematic;
        public bool useGravity = true;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public RigidbodyConstraints constraints;

        /// <summary>Host-facing: sum of the forces added (any mode), since the body was created.</summary>
        public Vector3 StoredForce;
        /// <summary>Host-facing: sum of the torques added (any mode).</summary>
        public Vector3 StoredTorque;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            StoredForce += force;
            if (isKinematic) return;
            if (mode == ForceMode.Impulse) velocity += force / mass;
            else if (mode == ForceMode.VelocityChange) velocity += force;
        }
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            StoredTorque += torque;
            if (isKinematic) return;
            if (mode == ForceMode.Impulse) angularVelocity += torque / mass;
            else if (mode == ForceMode.VelocityChange) angularVelocity += torque;
        }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius,
            float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
        {
            Vector3 d = transform.position - explosionPosition;
            float dist = d.magnitude;
            if (explosionRadius > 0f && dist > explosionRadius) return;
            float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
            Vector3 dir = (d + Vector3.up * upwardsModifier).normalized;
            AddForce(dir * (explosionForce * falloff), mode);
        }

        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0
    }
}
