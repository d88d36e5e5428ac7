// Host-side control of the AR tracking SDK stand-in (global namespace): plays the camera and the
// tracker by making markers appear and vanish, reading recognition targets and setting the pose of
// the tracked page, and shows what the program handed to the tracker. Cleared when the engine
// host resets.
using System.Collections.Generic;

public static class TrackerHost
{
    internal static int nftSize;
    internal static double nftThreshold;
    internal static int cameraSwitchCount;
    internal static (int X, int Y) aim;
    internal static readonly List<string> savedImages = new List<string>();

    /// <summary>Minimum feature size last given to MILThread_SetNFTSize.</summary>
    public static int NftSize => nftSize;

    /// <summary>Match threshold last given to MILThread_SetNFTSize.</summary>
    public static double NftThreshold => nftThreshold;

    /// <summary>Centre of the recognition aim box last set by the program.</summary>
    public static (int X, int Y) Aim => aim;

    /// <summary>The colour-AR switch (Globals.TrackOptions.EnableIsColorAR): 1 on, 0 off.</summary>
    public static int ColorAR => Globals.TrackOptions.ColorAR;

    /// <summary>How often the program switched the camera.</summary>
    public static int CameraSwitchCount => cameraSwitchCount;

    /// <summary>The page images the program loaded into the tracker, by marker index.</summary>
    public static IReadOnlyList<string> Markers => Globals.TrackMgr.markers;

    /// <summary>Paths of the images MILThread_SaveTexImg wrote, in order.</summary>
    public static IReadOnlyList<string> SavedImages => savedImages;

    /// <summary>Marker <paramref name="index"/> comes into view; false (nothing raised) unless RunFrameTrack is on.</summary>
    public static bool ShowMarker(int index)
    {
        if (!Globals.TrackMgr.RunFrameTrack)
        {
            return false;
        }
        Globals.TrackMgr.isTracking = true;
        TrackerEvents.MarkerAppeared(new TrackerMarker(index));
        return true;
    }

    /// <summary>Marker <paramref name="index"/> leaves the view; false (nothing raised) unless RunFrameTrack is on.</summary>
    public static bool LoseMarker(int index)
    {
        if (!Globals.TrackMgr.RunFrameTrack)
        {
            return false;
        }
        Globals.TrackMgr.isTracking = false;
        TrackerEvents.MarkerDisappeared(new TrackerMarker(index));
        return true;
    }

    /// <summary>Recognition target <paramref name="id"/> is read; false (nothing raised) unless RunRecognition is on.</summary>
    public static bool Recognize(int id)
    {
        if (!Globals.TrackMgr.RunRecognition)
        {
            return false;
        }
        TrackerEvents.Recognized(id);
        return true;
    }

    /// <summary>Recognition target <paramref name="id"/> is lost; false (nothing raised) unless RunRecognition is on.</summary>
    public static bool LoseRecognition(int id)
    {
        if (!Globals.TrackMgr.RunRecognition)
        {
            return false;
        }
        TrackerEvents.RecognitionLost(id);
        return true;
    }

    /// <summary>Corners of the tracked page in camera-image pixels (0..640 x 0..480), as x, y pairs.</summary>
    public static void SetCorners(params double[] xy)
    {
        Globals.TrackMgr.corners = new vecPt2D(xy);
    }

    /// <summary>Y rotation of the tracked page in degrees.</summary>
    public static void SetMarkerRotationY(float degrees)
    {
        Globals.TrackMgr.rotationY = degrees;
    }

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Register()
    {
        UnityEngine.EngineHost.OnReset += () =>
        {
            nftSize = 0;
            nftThreshold = 0;
            cameraSwitchCount = 0;
            aim = (0, 0);
            savedImages.Clear();
        };
    }
}
