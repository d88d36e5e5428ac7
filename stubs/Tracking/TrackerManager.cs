// Stand-in for the AR tracking SDK's tracker manager (global namespace): the switches the program
// turns on and off and the pose of the tracked page, which the host sets through TrackerHost.
public class TrackerManager
{
    /// <summary>Size of the tracked page relative to the default marker, per axis.</summary>
    public static float markerScaleX = 1f;
    public static float markerScaleZ = 1f;

    /// <summary>Marker (page) tracking runs; TrackerHost raises marker events only while on.</summary>
    public bool RunFrameTrack;

    /// <summary>Recognition runs; TrackerHost raises recognition events only while on.</summary>
    public bool RunRecognition;

    /// <summary>A marker is currently tracked.</summary>
    public bool isTracking;

    /// <summary>The tracker keeps its loading view while it starts.</summary>
    public bool needStayLoading;

    internal float rotationY;
    internal vecPt2D corners = new vecPt2D(new double[0]);

    internal readonly System.Collections.Generic.List<string> markers = new System.Collections.Generic.List<string>();

    internal TrackerManager()
    {
    }

    /// <summary>
    /// Loads the page images the tracker looks for; marker index i is markerPaths[i]. Replaces the
    /// pages loaded before.
    /// </summary>
    public void LoadMarkers(string[] markerPaths)
    {
        markers.Clear();
        markers.AddRange(markerPaths);
    }

    /// <summary>Y rotation of the tracked page in degrees, as the host set it.</summary>
    public float GetMarkerRotationY
    {
        get { return rotationY; }
    }

    /// <summary>The corners of the tracked page in camera-image pixels.</summary>
    public vecPt2D GetCornersTempValue
    {
        get { return corners; }
    }
}
