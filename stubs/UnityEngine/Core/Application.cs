// Stand-in for the engine's Application and SystemInfo (UnityEngine): data paths the host sets,
// the device language, Quit() counted for the host, and the device's gyroscope support.
using System.IO;

namespace UnityEngine
{
    /// <summary>The running player: paths, language, quitting.</summary>
    public static class Application
    {
        /// <summary>Host side: how many times the program called Quit().</summary>
        public static int QuitCount;

        public static string persistentDataPath { get; set; }

        public static string streamingAssetsPath { get; set; }

        public static string dataPath { get; set; }

        /// <summary>The device's interface language; host settable, Chinese by default.</summary>
        public static SystemLanguage systemLanguage { get; set; }

        public static void Quit() => QuitCount++;

        /// <summary>Defaults under the working directory; the host sets them after EngineHost.Reset().</summary>
        internal static void ResetState()
        {
            QuitCount = 0;
            systemLanguage = SystemLanguage.Chinese;
            dataPath = Path.Combine(Directory.GetCurrentDirectory(), "Data");
            streamingAssetsPath = Path.Combine(dataPath, "StreamingAssets");
            persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "persistent");
        }

        static Application()
        {
            ResetState();
        }
    }

    /// <summary>What the device supports.</summary>
    public static class SystemInfo
    {
        /// <summary>Host side settable; true by default (reset to true by EngineHost.Reset()).</summary>
        public static bool supportsGyroscope { get; set; } = true;
    }
}
