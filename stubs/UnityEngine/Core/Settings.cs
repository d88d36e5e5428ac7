// Stand-in for the engine's QualitySettings, AudioListener and Resources (UnityEngine): settings
// the program writes and the stand-in holds, the global volume, and unloading unused assets.
namespace UnityEngine
{
    /// <summary>Rendering quality settings; they hold what the program sets.</summary>
    public static class QualitySettings
    {
        private static int s_Level;

        public static int antiAliasing { get; set; }

        public static int masterTextureLimit { get; set; }

        public static AnisotropicFiltering anisotropicFiltering { get; set; }

        public static void SetQualityLevel(int index) => s_Level = index;

        internal static void ResetState()
        {
            s_Level = 0;
            antiAliasing = 0;
            masterTextureLimit = 0;
            anisotropicFiltering = AnisotropicFiltering.Enable;
        }

        static QualitySettings()
        {
            ResetState();
        }
    }

    /// <summary>The listener of the scene's sounds; volume scales everything heard.</summary>
    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    /// <summary>Loading and unloading of assets.</summary>
    public static class Resources
    {
        /// <summary>Nothing is cached beyond what the program references, so the operation is done at once.</summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }
}
