using UnityEngine;

/// <summary>
/// Plays a button's video on the plane that follows the tracked page; path, start and stop come
/// from MoviePlayControl.
/// </summary>
public class MoviePlayTrackControl : MoviePlayControl
{
    bool isLoop;

    /// <summary>
    /// Shows the plane the video plays on.
    /// </summary>
    public void openVideoPlane()
    {
        GetComponent<Renderer>().enabled = true;
    }

    /// <summary>
    /// A looping video starts again from its beginning when it has ended.
    /// </summary>
    public void LoopMovie(bool isLoop)
    {
        this.isLoop = isLoop;
    }

    /// <summary>
    /// Forgets the video: the plane holds no movie and does not loop.
    /// </summary>
    public void resetMovie()
    {
        GetComponent<MoviePlayer>().Movies = null;
        isLoop = false;
    }

    void Update()
    {
        MoviePlayer player = GetComponent<MoviePlayer>();
        if (isLoop && !player.isPlaying && !player.isPaused)
        {
            player.PlayMovie();
        }
    }
}
