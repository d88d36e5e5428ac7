// Stand-in for the AR tracking SDK's global access point (global namespace): the tracker manager
// and the tracker's option switches, both made anew when the engine host resets.
public static class Globals
{
    /// <summary>Option switches of the tracker.</summary>
    public sealed class TrackerSwitches
    {
        /// <summary>1 when colour AR (drawing books) is on, 0 when off.</summary>
        public int ColorAR { get; private set; }

        public void EnableIsColorAR(int enable)
        {
            ColorAR = enable;
        }
    }

    public static TrackerManager TrackMgr { get; private set; } = new TrackerManager();

    public static TrackerSwitches TrackOptions { get; private set; } = new TrackerSwitches();

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Register()
    {
        UnityEngine.EngineHost.OnReset += () =>
        {
            TrackMgr = new TrackerManager();
            TrackOptions = new TrackerSwitches();
            TrackerManager.markerScaleX = 1f;
            TrackerManager.markerScaleZ = 1f;
        };
    }
}
