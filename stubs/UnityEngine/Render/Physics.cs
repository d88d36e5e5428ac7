// Stand-in for the engine's Physics raycasts and RaycastHit (UnityEngine): rays against the enabled
// colliders of active scene objects, nearest hit first.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        /// <summary>Every layer except 2 ("Ignore Raycast"), as the engine's default mask.</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : default;
            return hits.Length > 0;
        }

        /// <summary>All hits along the ray within maxDistance, sorted nearest first.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            Ray unit = new Ray(ray.origin, ray.direction.normalized);
            var hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || !c.gameObject.activeInHierarchy || (layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                if (c.Intersect(unit, out float distance) && distance <= maxDistance)
                {
                    hits.Add(new RaycastHit { collider = c, distance = distance });
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }
    }
}
