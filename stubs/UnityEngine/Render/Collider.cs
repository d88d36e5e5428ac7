// Stand-in for the engine's Collider and BoxCollider (UnityEngine): shapes that Physics.Raycast hits.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>Distance along a unit ray to the first entry into the shape.</summary>
        internal virtual bool Intersect(Ray ray, out float distance)
        {
            distance = 0f;
            return false;
        }
    }

    /// <summary>A box of the given size around center, in the object's local space (scaled, rotated, placed by its transform).</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override bool Intersect(Ray ray, out float distance)
        {
            distance = 0f;
            // The ray in local space keeps its parameter t, so t is the world distance along the unit ray.
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                float min = center[i] - Mathf.Abs(size[i]) * 0.5f, max = center[i] + Mathf.Abs(size[i]) * 0.5f;
                if (float.IsNaN(o[i]) || float.IsNaN(d[i]) || float.IsInfinity(o[i]))
                {
                    return false;
                }
                if (Mathf.Abs(d[i]) < 1e-12f)
                {
                    if (o[i] < min || o[i] > max)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (min - o[i]) / d[i], t2 = (max - o[i]) / d[i];
                if (t1 > t2)
                {
                    (t1, t2) = (t2, t1);
                }
                if (t1 > tNear)
                {
                    tNear = t1;
                    axis = i;
                }
                tFar = Mathf.Min(tFar, t2);
                if (tNear > tFar)
                {
                    return false;
                }
            }
            // A ray starting inside the box does not hit it, as in the engine.
            if (axis < 0 || tNear < 0f)
            {
                return false;
            }
            distance = tNear;
            return true;
        }
    }
}
