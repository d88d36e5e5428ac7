// Stand-in for the engine's AudioSource (UnityEngine): plays its clip for the clip's length in
// unscaled game time (audio ignores Time.timeScale), or forever when looping. Nothing is heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float volume = 1f;
        bool playing;
        bool paused;
        float startTime;
        float pausedAt;
        float oneShotEnd = float.NegativeInfinity;

        static float Now => Time.unscaledTime;
        float Length => clip != null ? clip.length : 0f;

        public bool isPlaying
        {
            get
            {
                if (!isActiveAndEnabled)
                {
                    return false;
                }
                bool main = playing && clip != null && (loop || Now - startTime < Length);
                return main || Now < oneShotEnd;
            }
        }

        /// <summary>Playback position in the clip, in seconds.</summary>
        public float time
        {
            get
            {
                if (paused)
                {
                    return pausedAt;
                }
                if (!playing || Length <= 0f)
                {
                    return 0f;
                }
                float t = Now - startTime;
                return loop ? t % Length : Mathf.Min(t, Length);
            }
            set
            {
                if (paused)
                {
                    pausedAt = value;
                }
                startTime = Now - value;
            }
        }

        /// <summary>Plays the clip from the start, or resumes it when paused.</summary>
        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            startTime = paused ? Now - pausedAt : Now;
            playing = true;
            paused = false;
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            oneShotEnd = float.NegativeInfinity;
        }

        public void Pause()
        {
            if (playing)
            {
                pausedAt = time;
                paused = true;
                playing = false;
            }
        }

        /// <summary>Plays another clip once on top, leaving clip unchanged.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            if (clip != null && isActiveAndEnabled)
            {
                oneShotEnd = Mathf.Max(oneShotEnd, Now + clip.length);
            }
        }
    }
}
