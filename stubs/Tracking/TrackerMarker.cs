// Stand-in for the AR tracking SDK's marker record (global namespace): which marker (page image)
// an appear or disappear event is about.
public class TrackerMarker
{
    /// <summary>Index of the marker in the list of marker images the program loaded.</summary>
    public int Index { get; }

    internal TrackerMarker(int index)
    {
        Index = index;
    }
}
