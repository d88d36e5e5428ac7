// Stand-in for the video player plugin's component (global namespace): holds its list of movies
// and a playback state (stopped, playing, paused) that Play, Pause, Stop and PlayMovie change.
using UnityEngine;

public class MoviePlayer : MonoBehaviour
{
    public enum Movie_Type
    {
        STREAMING,
    }

    /// <summary>One entry of the play list: a file path or address and where it comes from.</summary>
    public class Movie
    {
        public string MovieFile;
        public Movie_Type Type;
    }

    public Movie[] Movies;

    /// <summary>True while a movie plays (not paused, not stopped).</summary>
    public bool isPlaying { get; private set; }

    /// <summary>True while playback is paused.</summary>
    public bool isPaused { get; private set; }

    /// <summary>The file of the movie started last, null once stopped.</summary>
    public string CurrentFile { get; private set; }

    /// <summary>Resumes a paused movie, otherwise starts the first movie of the list.</summary>
    public void Play()
    {
        if (isPaused)
        {
            isPaused = false;
            isPlaying = true;
            return;
        }
        PlayMovie();
    }

    public void Pause()
    {
        if (isPlaying)
        {
            isPlaying = false;
            isPaused = true;
        }
    }

    public void Stop()
    {
        isPlaying = false;
        isPaused = false;
        CurrentFile = null;
    }

    /// <summary>Starts the first movie of the list from its beginning.</summary>
    public void PlayMovie()
    {
        if (Movies == null || Movies.Length == 0 || Movies[0] == null || string.IsNullOrEmpty(Movies[0].MovieFile))
        {
            Debug.LogError("MoviePlayer: no movie to play");
            return;
        }
        CurrentFile = Movies[0].MovieFile;
        isPaused = false;
        isPlaying = true;
    }
}
