// Stand-in for the engine's Animator and RuntimeAnimatorController (UnityEngine): holds the state it
// was told to play and its parameters. No state machine is evaluated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        // Replaced on write so that a copied animator keeps its own parameters.
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        string state;

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) => state = stateName;

        /// <summary>A trigger stays set until a transition would use it; without a state machine it stays.</summary>
        public void SetTrigger(string name) => Set(name, true);
        public void SetBool(string name, bool value) => Set(name, value);
        public void SetFloat(string name, float value) => Set(name, value);
        public void SetInteger(string name, int value) => Set(name, value);
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && v is bool b && b;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) && v is int i ? i : 0;

        void Set(string name, object value)
        {
            parameters = new Dictionary<string, object>(parameters) { [name] = value };
        }
    }
}
