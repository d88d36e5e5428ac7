// Stand-in for the engine's ParticleSystem (UnityEngine): holds whether it plays, for itself and (by
// default) its child particle systems. No particles are simulated, so Pause and Stop differ in name only.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play(bool withChildren = true) => Apply(withChildren, true);
        public void Pause(bool withChildren = true) => Apply(withChildren, false);
        public void Stop(bool withChildren = true) => Apply(withChildren, false);

        /// <summary>Removes the live particles; the stand-in keeps none, so the play state is left as it is.</summary>
        public void Clear(bool withChildren = true)
        {
        }

        void Apply(bool withChildren, bool playing)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this })
            {
                p.isPlaying = playing;
            }
        }
    }
}
