// Stand-in for the engine's Transform (UnityEngine): local position, rotation and scale under a
// parent, the world pose through the parent chain, the child list and lookups by name or path.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Position, rotation and scale of an object, and its place in the hierarchy.</summary>
    public class Transform : Component, IEnumerable
    {
        internal Transform parentRaw;
        internal List<Transform> children = new List<Transform>();
        private Vector3 m_LocalPosition;
        private Quaternion m_LocalRotation = Quaternion.identity;
        private Vector3 m_LocalScale = Vector3.one;

        internal Transform()
        {
        }

        public Vector3 localPosition
        {
            get => m_LocalPosition;
            set => m_LocalPosition = value;
        }

        public Quaternion localRotation
        {
            get => m_LocalRotation;
            set => m_LocalRotation = Normalized(value);
        }

        public Vector3 localScale
        {
            get => m_LocalScale;
            set => m_LocalScale = value;
        }

        /// <summary>Local rotation as Euler angles, read back in 0..360.</summary>
        public Vector3 localEulerAngles
        {
            get => m_LocalRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        /// <summary>World position: the local position taken through every parent's pose.</summary>
        public Vector3 position
        {
            get => parentRaw == null ? m_LocalPosition : parentRaw.TransformPoint(m_LocalPosition);
            set => m_LocalPosition = parentRaw == null ? value : parentRaw.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentRaw == null ? m_LocalRotation : parentRaw.rotation * m_LocalRotation;
            set => localRotation = parentRaw == null ? value : Quaternion.Inverse(parentRaw.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        /// <summary>World scale: the local scale multiplied by every parent's scale.</summary>
        public Vector3 lossyScale => parentRaw == null ? m_LocalScale : Vector3.Scale(parentRaw.lossyScale, m_LocalScale);

        /// <summary>The blue axis in world space; setting it turns the object to look that way.</summary>
        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }

        public Vector3 up => rotation * Vector3.up;

        /// <summary>The parent; setting it keeps the world pose.</summary>
        public Transform parent
        {
            get => parentRaw;
            set => SetParent(value, true);
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>Moves under a new parent (null: a root); keeps the world pose when
        /// <paramref name="worldPositionStays"/>, else the local values.</summary>
        public void SetParent(Transform parent, bool worldPositionStays = true)
        {
            if (ReferenceEquals(parent, parentRaw))
            {
                return;
            }
            for (Transform t = parent; t != null; t = t.parentRaw)
            {
                if (t == this)
                {
                    Debug.LogError("SetParent: a transform cannot become a child of itself or of its descendants.", this);
                    return;
                }
            }
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            Detach();
            parentRaw = parent;
            if (parent != null)
            {
                parent.children.Add(this);
                go.SetInScene(parent.go.inScene);
            }
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                Vector3 ps = parent == null ? Vector3.one : parent.lossyScale;
                m_LocalScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
            EngineHost.RefreshTree(go);
        }

        /// <summary>Removes this transform from its parent's children (it becomes a root).</summary>
        internal void Detach()
        {
            parentRaw?.children.Remove(this);
            parentRaw = null;
        }

        /// <summary>A direct child by name, or a descendant by a path "a/b/c"; inactive children included.</summary>
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.Find(c => c.go.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public Transform FindChild(string name) => Find(name);

        /// <summary>The place among the parent's children (among the scene's root objects for a root).</summary>
        public int GetSiblingIndex() => Siblings().IndexOf(this);

        private List<Transform> Siblings()
        {
            if (parentRaw != null)
            {
                return new List<Transform>(parentRaw.children);
            }
            var roots = new List<Transform>();
            foreach (GameObject o in EngineHost.Objects)
            {
                if (o.transform.parentRaw == null && o.inScene == go.inScene)
                {
                    roots.Add(o.transform);
                }
            }
            return roots;
        }

        /// <summary>Iterates over the direct children (a snapshot, so the loop may move or destroy them).</summary>
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        /// <summary>Rotates by Euler angles about the local axes.</summary>
        public void Rotate(Vector3 eulers) => localRotation = m_LocalRotation * Quaternion.Euler(eulers);

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        /// <summary>Rotates about a world axis through a world point, moving the position along.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        /// <summary>A point from this transform's local space to world space.</summary>
        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = m_LocalRotation * Vector3.Scale(m_LocalScale, point) + m_LocalPosition;
            return parentRaw == null ? p : parentRaw.TransformPoint(p);
        }

        /// <summary>A point from world space to this transform's local space.</summary>
        public Vector3 InverseTransformPoint(Vector3 point)
        {
            if (parentRaw != null)
            {
                point = parentRaw.InverseTransformPoint(point);
            }
            Vector3 p = Quaternion.Inverse(m_LocalRotation) * (point - m_LocalPosition);
            return new Vector3(Div(p.x, m_LocalScale.x), Div(p.y, m_LocalScale.y), Div(p.z, m_LocalScale.z));
        }

        internal void CopyPoseFrom(Transform other)
        {
            m_LocalPosition = other.m_LocalPosition;
            m_LocalRotation = other.m_LocalRotation;
            m_LocalScale = other.m_LocalScale;
        }

        internal override Component CloneFor(GameObject owner)
        {
            var t = (Transform)base.CloneFor(owner);
            t.parentRaw = null;
            t.children = new List<Transform>();
            return t;
        }

        private static float Div(float a, float b) => b == 0f ? 0f : a / b;

        private static Quaternion Normalized(Quaternion q)
        {
            float m = Mathf.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return m < 1e-6f ? Quaternion.identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }
    }
}
