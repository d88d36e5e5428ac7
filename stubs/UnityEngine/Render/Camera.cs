// Stand-in for the engine's Camera (UnityEngine): a pinhole camera posed by its transform, looking
// along transform.forward, whose projections between world, viewport and screen agree with each other.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public bool orthographic;
        public float orthographicSize = 5f;

        /// <summary>The first enabled camera on an active object tagged "MainCamera", or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera"))
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        /// <summary>Width over height of the screen the camera renders to.</summary>
        public float aspect => Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;

        /// <summary>Half extents of the view at distance 1 (perspective) or overall (orthographic).</summary>
        Vector2 HalfExtents()
        {
            float halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector2(halfH * aspect, halfH);
        }

        /// <summary>Viewport (0..1 across the screen, z = depth along forward) of a world point.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfExtents();
            float w = orthographic ? 1f : local.z;
            return new Vector3(local.x / (w * half.x) * 0.5f + 0.5f, local.y / (w * half.y) * 0.5f + 0.5f, local.z);
        }

        /// <summary>World point at viewport (x, y) and depth z along forward.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfExtents();
            float w = orthographic ? 1f : position.z;
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * w * half.x, (position.y - 0.5f) * 2f * w * half.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return ViewportToScreenPoint(WorldToViewportPoint(position));
        }

        /// <summary>Ray from the near plane through the viewport point, away from the camera.</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 origin = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 direction = orthographic ? transform.forward : origin - transform.position;
            return new Ray(origin, direction.normalized);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(ScreenToViewportPoint(position));
        }
    }
}
