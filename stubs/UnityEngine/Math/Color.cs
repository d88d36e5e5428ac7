// Stand-in for the engine's Color (UnityEngine): an RGBA colour with float channels in 0..1.
using System;

namespace UnityEngine
{
    /// <summary>RGBA colour.</summary>
    public struct Color : IEquatable<Color>
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white => new Color(1f, 1f, 1f, 1f);

        /// <summary>
        /// Exact per-channel comparison, as in Unity; this stub defines no == operator, whereas
        /// Unity's == compares approximately.
        /// </summary>
        public bool Equals(Color o) => r.Equals(o.r) && g.Equals(o.g) && b.Equals(o.b) && a.Equals(o.a);
        public override bool Equals(object o) => o is Color c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);

        public override string ToString() => ToString("F3");
        public string ToString(string format) => "RGBA(" + MathFormat.F(r, format) + ", " + MathFormat.F(g, format) + ", "
            + MathFormat.F(b, format) + ", " + MathFormat.F(a, format) + ")";
    }
}
