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

        public bool Equals(Rect o) => x.Equals(o.x) && y.Equals(o.y) && width.Equals(o.width) && height.Equals(o.height);
        public override bool Equals(object o) => o is Rect r && Equals(r);
        public override int GetHashCode() => HashCode.Combine(x, y, width, height);

        public override string ToString() => "(x:" + MathFormat.F(x, "F2") + ", y:" + MathFormat.F(y, "F2")
            + ", width:" + MathFormat.F(width, "F2") + ", height:" + MathFormat.F(height, "F2") + ")";
    }
}
