// Stand-in for the engine's Time (UnityEngine): game time advanced by EngineHost.Step() at a fixed step.
namespace UnityEngine
{
    /// <summary>Frame timing; game time is scaled by timeScale, unscaled and real time are not.</summary>
    public static class Time
    {
        internal static double timeD, unscaledD, realD;
        private static float s_TimeScale = 1f;

        public static float time => (float)timeD;

        /// <summary>Game seconds of the last frame (the host's step times timeScale).</summary>
        public static float deltaTime { get; private set; }

        public static float unscaledTime => (float)unscaledD;

        public static float realtimeSinceStartup => (float)realD;

        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get => s_TimeScale;
            set => s_TimeScale = value < 0f ? 0f : value;
        }

        internal static void Advance(float step)
        {
            deltaTime = step * s_TimeScale;
            timeD += deltaTime;
            unscaledD += step;
            realD += step;
            frameCount++;
        }

        internal static void ResetState()
        {
            timeD = unscaledD = realD = 0;
            deltaTime = 0f;
            frameCount = 0;
            s_TimeScale = 1f;
        }
    }
}
