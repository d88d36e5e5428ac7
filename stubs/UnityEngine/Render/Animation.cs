// Stand-in for the engine's legacy Animation component and AnimationClip (UnityEngine): plays its
// clip for the clip's length in game time, or until stopped. Nothing is sampled.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
        /// <summary>Length in seconds; the host sets it since the stand-in holds no keyframes.</summary>
        public float length { get; set; }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        AnimationClip playing;
        float startTime;

        /// <summary>Plays the default clip from its start; false when there is none.</summary>
        public bool Play() => Begin(clip);

        /// <summary>Plays the clip of that name (the default clip is the only one held).</summary>
        public bool Play(string animation) => Begin(clip != null && clip.name == animation ? clip : null);

        public void Stop() => playing = null;

        public bool isPlaying => playing != null && Time.time - startTime < playing.length;

        bool Begin(AnimationClip c)
        {
            if (c == null)
            {
                Debug.LogWarning("Animation: no clip to play on " + name);
                return false;
            }
            playing = c;
            startTime = Time.time;
            return true;
        }
    }
}
