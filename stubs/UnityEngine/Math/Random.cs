// Stand-in for the engine's Random (UnityEngine): repeatable pseudo-random numbers, re-seeded on every engine reset.
namespace UnityEngine
{
    /// <summary>Pseudo-random numbers from one generator with a fixed seed.</summary>
    public static class Random
    {
        private const int Seed = 12345;
        private static System.Random s_Rng = new System.Random(Seed);

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            EngineHost.OnReset += () => s_Rng = new System.Random(Seed);
        }

        /// <summary>Random int in min..max-1 (max excluded); min when they are equal.</summary>
        public static int Range(int min, int max)
        {
            if (min == max) return min;
            return min < max ? (int)s_Rng.NextInt64(min, max) : (int)(min - s_Rng.NextInt64(0, (long)min - max));
        }
    }
}
