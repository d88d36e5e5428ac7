// Stand-in for the engine's ParticleSystem (UnityEngine): holds whether it plays, for itself and (by
// default) its child particle systems. No particles are simulated.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        internal bool playing;

        public void Play(bool withChildren = true) => Apply(withChildren, true);

        public void Stop(bool withChildren = true) => Apply(withChildren, false);

        void Apply(bool withChildren, bool value)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this })
            {
                p.playing = value;
            }
        }
    }
}
