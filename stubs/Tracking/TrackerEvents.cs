// Stand-in for the AR tracking SDK's static events (global namespace), raised by TrackerHost when
// a marker appears or vanishes and when a recognition target is read or lost.
using System;

public static class TrackerEvents
{
    public static event Action<TrackerMarker> WhenMarkerAppear;
    public static event Action<TrackerMarker> WhenMarkerDisappear;
    public static event Action<int> WhenReadRecognitionEvent;
    public static event Action<int> WhenReadRecognitionLostEvent;

    internal static void MarkerAppeared(TrackerMarker marker)
    {
        WhenMarkerAppear?.Invoke(marker);
    }

    internal static void MarkerDisappeared(TrackerMarker marker)
    {
        WhenMarkerDisappear?.Invoke(marker);
    }

    internal static void Recognized(int id)
    {
        WhenReadRecognitionEvent?.Invoke(id);
    }

    internal static void RecognitionLost(int id)
    {
        WhenReadRecognitionLostEvent?.Invoke(id);
    }

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Register()
    {
        UnityEngine.EngineHost.OnReset += () =>
        {
            WhenMarkerAppear = null;
            WhenMarkerDisappear = null;
            WhenReadRecognitionEvent = null;
            WhenReadRecognitionLostEvent = null;
        };
    }
}
