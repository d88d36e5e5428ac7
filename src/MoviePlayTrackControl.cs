/// <summary>
/// Plays a button's video on the plane that follows the tracked page; path, start and stop come
/// from MoviePlayControl.
/// </summary>
public class MoviePlayTrackControl : MoviePlayControl
{
    public void openVideoPlane()
    {
    }

    public void LoopMovie(bool isLoop)
    {
    }

    public void resetMovie()
    {
    }
}
