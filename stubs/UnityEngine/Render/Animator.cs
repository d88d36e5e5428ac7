// Stand-in for the engine's Animator and RuntimeAnimatorController (UnityEngine): holds the state it
// was told to play. No state machine is evaluated.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;

        internal string state;

        public void Play(string stateName) => state = stateName;
    }
}
