// Stand-in for the engine's Input, Touch and Gyroscope (UnityEngine): touches, acceleration and
// gyroscope as the host sets them.
namespace UnityEngine
{
    /// <summary>Device input; the host sets touches, acceleration and gyro values.</summary>
    public static class Input
    {
        private static Touch[] s_Touches = new Touch[0];

        public static int touchCount => s_Touches.Length;

        public static Touch GetTouch(int index) => s_Touches[index];

        /// <summary>Host side: the touches of the current frame (they stay until set again).</summary>
        public static void SetTouches(params Touch[] touches) => s_Touches = (Touch[])(touches ?? new Touch[0]).Clone();

        /// <summary>Accelerometer in g; a phone held upright in portrait reads (0, -1, 0).</summary>
        public static Vector3 acceleration { get; set; } = new Vector3(0f, -1f, 0f);

        public static Gyroscope gyro { get; private set; } = new Gyroscope();

        internal static void ResetState()
        {
            s_Touches = new Touch[0];
            acceleration = new Vector3(0f, -1f, 0f);
            gyro = new Gyroscope();
        }
    }

    /// <summary>One finger on the screen.</summary>
    public struct Touch
    {
        public int fingerId { get; set; }

        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }

        public float deltaTime { get; set; }

        public TouchPhase phase { get; set; }

        public int tapCount { get; set; }
    }

    /// <summary>The gyroscope; the host sets attitude.</summary>
    public sealed class Gyroscope
    {
        internal Gyroscope()
        {
        }

        public bool enabled { get; set; }

        public Quaternion attitude { get; set; } = Quaternion.identity;
    }
}
