// Stand-in for UnityEngine.Physics and UnityEngine.RaycastHit (Unity 5 API). No simulation: queries test the
// enabled colliders of active scene objects, each counted as a sphere around its transform's position
// (a box: half its largest side); layer masks are honoured; IgnoreCollision is recorded.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Only point and collider are filled in; Unity's RaycastHit also reports distance, normal and
    /// more, which this struct lacks.
    /// </summary>
    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider ? collider.transform : null; } }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        static readonly ConditionalWeakTable<Collider, HashSet<Collider>> ignored = new ConditionalWeakTable<Collider, HashSet<Collider>>();

        /// <summary>
        /// Trigger colliders are always included here; in Unity a query includes them only while
        /// Physics.queriesHitTriggers is on, which is its default.
        /// </summary>
        static IEnumerable<Collider> Candidates(int layerMask)
        {
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c && c.enabled && c.gameObject.activeInHierarchy && (layerMask & (1 << c.gameObject.layer)) != 0)
                    yield return c;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
        {
            List<Collider> hits = new List<Collider>();
            foreach (Collider c in Candidates(layerMask))
                if (Vector3.Distance(c.transform.position, position) <= radius + c.EngineRadius) hits.Add(c);
            return hits.ToArray();
        }

        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask = AllLayers)
        {
            Quaternion inv = Quaternion.Inverse(orientation);
            List<Collider> hits = new List<Collider>();
            foreach (Collider c in Candidates(layerMask))
            {
                Vector3 p = inv * (c.transform.position - center);
                Vector3 q = new Vector3(Mathf.Clamp(p.x, -halfExtents.x, halfExtents.x),
                    Mathf.Clamp(p.y, -halfExtents.y, halfExtents.y), Mathf.Clamp(p.z, -halfExtents.z, halfExtents.z));
                if (Vector3.Distance(p, q) <= c.EngineRadius) hits.Add(c);
            }
            return hits.ToArray();
        }
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents) { return OverlapBox(center, halfExtents, Quaternion.identity); }

        /// <summary>The nearest collider the ray enters within maxDistance; colliders holding the origin are not hit (as in Unity).</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            bool found = false;
            Vector3 o = ray.origin, d = ray.direction;
            foreach (Collider c in Candidates(layerMask))
            {
                Vector3 oc = o - c.transform.position;
                float r = c.EngineRadius, b = Vector3.Dot(oc, d), cc = oc.sqrMagnitude - r * r;
                if (cc <= 0f) continue;
                float disc = b * b - cc;
                if (disc < 0f) continue;
                float t = -b - Mathf.Sqrt(disc);
                if (t < 0f || t > best) continue;
                best = t;
                found = true;
                Vector3 p = o + d * t;
                hitInfo = new RaycastHit { point = p, collider = c };
            }
            return found;
        }

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            if (!Usable(collider1) || !Usable(collider2))
            {
                Debug.LogError("Ignore collision failed. Both colliders need to be activated when calling this IgnoreCollision");
                return;
            }
            if (ignore) { ignored.GetOrCreateValue(collider1).Add(collider2); ignored.GetOrCreateValue(collider2).Add(collider1); }
            else
            {
                HashSet<Collider> s;
                if (ignored.TryGetValue(collider1, out s)) s.Remove(collider2);
                if (ignored.TryGetValue(collider2, out s)) s.Remove(collider1);
            }
        }

        static bool Usable(Collider c) { return c && c.enabled && c.gameObject.activeInHierarchy; }

        /// <summary>Whether IgnoreCollision was set for the pair (Unity 5.5+ API); the host checks it before a contact.</summary>
        public static bool GetIgnoreCollision(Collider collider1, Collider collider2)
        {
            HashSet<Collider> s;
            return collider1 != null && collider2 != null && ignored.TryGetValue(collider1, out s) && s.Contains(collider2);
        }
    }
}
