// Stand-in for the engine's Ray (UnityEngine): an origin and a unit direction.
namespace UnityEngine
{
    /// <summary>Half-line from origin along a normalized direction.</summary>
    public struct Ray
    {
        private Vector3 m_Origin;
        private Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin => m_Origin;
        public Vector3 direction => m_Direction;

        public override string ToString() => "Origin: " + m_Origin + ", Dir: " + m_Direction;
    }
}
