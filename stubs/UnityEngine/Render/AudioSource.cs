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
        float startTime;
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

        /// <summary>Plays the clip from the start.</summary>
        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            startTime = Now;
            playing = true;
        }

        public void Stop()
        {
            playing = false;
            oneShotEnd = float.NegativeInfinity;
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
