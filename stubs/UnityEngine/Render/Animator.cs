// Stand-in for the engine's Animator and RuntimeAnimatorController (UnityEngine): holds the state it
// was told to play and the clips of its controller (a bundle line gives them as JSON, e.g.
// `. Animator {"clips":[{"name":"Walk","length":2}]}`). No state machine is evaluated.
using System;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; internal set; } = new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;

        internal string state;

        public void Play(string stateName) => state = stateName;

        /// <summary>A controller holding the clips the JSON names, with their lengths in seconds.</summary>
        internal void ControllerFromJson(string json)
        {
            Clip[] clips = JsonUtility.FromJson<Clips>(json).clips;
            runtimeAnimatorController = new RuntimeAnimatorController
            {
                animationClips = Array.ConvertAll(clips, c => new AnimationClip { name = c.name, length = c.length }),
            };
        }

        [Serializable]
        class Clips
        {
            public Clip[] clips = new Clip[0];
        }

        [Serializable]
        class Clip
        {
            public string name;
            public float length;
        }
    }
}
