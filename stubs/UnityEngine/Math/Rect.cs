// Stand-in for the engine's Rect (UnityEngine): an axis-aligned 2D rectangle (x, y, width, height).
using System;

namespace UnityEngine
{
    /// <summary>2D rectangle given by its minimum corner and its size.</summary>
    public struct Rect : IEquatable<Rect>
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y) { }

        public Vector2 position { get => new Vector2(x, y); set { x = value.x; y = value.y; } }
        public Vector2 size { get => new Vector2(width, height); set { width = value.x; height = value.y; } }
        public Vector2 center
        {
            get => new Vector2(x + width / 2f, y + height / 2f);
            set { x = value.x - width / 2f; y = value.y - height / 2f; }
        }

        /// <summary>Setting a min edge keeps the opposite edge in place.</summary>
        public float xMin { get => x; set { width += x - value; x = value; } }
        public float yMin { get => y; set { height += y - value; y = value; } }
        public float xMax { get => x + width; set => width = value - x; }
        public float yMax { get => y + height; set => height = value - y; }

        public bool Contains(Vector2 point) => point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;

        public static bool operator ==(Rect a, Rect b) => a.Equals(b);
        public static bool operator !=(Rect a, Rect b) => !a.Equals(b);

        public bool Equals(Rect o) => x.Equals(o.x) && y.Equals(o.y) && width.Equals(o.width) && height.Equals(o.height);
        public override bool Equals(object o) => o is Rect r && Equals(r);
        public override int GetHashCode() => HashCode.Combine(x, y, width, height);

        public override string ToString() => "(x:" + MathFormat.F(x, "F2") + ", y:" + MathFormat.F(y, "F2")
            + ", width:" + MathFormat.F(width, "F2") + ", height:" + MathFormat.F(height, "F2") + ")";
    }
}
