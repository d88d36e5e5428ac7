// Stand-in for the engine's player loop (UnityEngine): the host's entry that runs frames at a fixed
// time step, plus the registries of the scene and the lifecycle dispatch of components.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Runs the engine stand-in frame by frame and resets it between runs.</summary>
    public static class EngineHost
    {
        /// <summary>Fixed time step of one Step(), in unscaled seconds.</summary>
        public static float FrameTime = 1f / 30f;

        /// <summary>Debug.Log* write to Console.Error when true.</summary>
        public static bool LogToStderr = true;

        /// <summary>Exceptions the scripts threw and the engine logged and swallowed, since the last Reset().</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Raised at the end of Reset(), after the engine statics are back to their defaults.</summary>
        internal static event Action OnReset;

        /// <summary>Raised each frame after time advanced, before the Start phase.</summary>
        internal static event Action OnFrameStart;

        /// <summary>Every GameObject not yet destroyed (scene and prefabs), in creation order.</summary>
        internal static readonly List<GameObject> Objects = new List<GameObject>();

        /// <summary>Every component not yet destroyed, in creation order (the order of the phases).</summary>
        internal static readonly List<Component> Components = new List<Component>();

        internal static readonly List<Component> PendingStart = new List<Component>();
        internal static readonly List<(Object obj, double due)> PendingDestroy = new List<(Object, double)>();

        /// <summary>Destroys everything, resets all engine statics, then raises OnReset.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Objects.ToArray())
            {
                if (go.transform.parentRaw == null)
                {
                    Object.DestroyNow(go);
                }
            }
            Objects.Clear();
            Components.Clear();
            Exceptions.Clear();
            PendingStart.Clear();
            PendingDestroy.Clear();
            Coroutines.Clear();
            MonoBehaviour.ClearInvokes();
            Object.ResetIds();
            Time.ResetState();
            Screen.ResetState();
            Input.ResetState();
            Application.ResetState();
            SystemInfo.supportsGyroscope = true;
            PlayerPrefs.DeleteAll();
            QualitySettings.ResetState();
            AudioListener.volume = 1f;
            OnReset?.Invoke();
        }

        /// <summary>Runs one frame: time, frame-start hooks, Start, Update, coroutines, invokes,
        /// LateUpdate, end-of-frame waits and destroys.</summary>
        public static void Step()
        {
            Time.Advance(FrameTime);
            OnFrameStart?.Invoke();
            RunStarts();
            foreach (Component c in Components.ToArray())
            {
                if (c.started && c.enabledState)
                {
                    Messages.Call(c, Messages.Of(c).Update);
                }
            }
            Coroutines.Run(false);
            MonoBehaviour.RunInvokes();
            foreach (Component c in Components.ToArray())
            {
                if (c.started && c.enabledState)
                {
                    Messages.Call(c, Messages.Of(c).LateUpdate);
                }
            }
            Coroutines.Run(true);
            RunDestroys();
        }

        /// <summary>Steps whole frames of FrameTime until that many (unscaled) seconds passed; at least one frame.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4));
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        /// <summary>A GameObject outside the scene: not found by Find, no lifecycle calls for its components.</summary>
        public static GameObject NewPrefab(string name)
        {
            var go = new GameObject(name);
            go.inScene = false;
            return go;
        }

        /// <summary>Brings one component's lifecycle in line with its object: Awake once active,
        /// OnEnable/OnDisable as it becomes (in)active and enabled, Start queued after the first OnEnable.</summary>
        internal static void Refresh(Component c)
        {
            GameObject go = c.go;
            if (c.destroyed || go == null)
            {
                return;
            }
            if (!c.awoken && go.IsLive)
            {
                c.awoken = true;
                Messages.Call(c, Messages.Of(c).Awake);
            }
            bool want = !c.destroyed && go.IsLive && c.EnabledFlag;
            if (want && !c.enabledState)
            {
                c.enabledState = true;
                if (!c.started && !c.startQueued)
                {
                    c.startQueued = true;
                    PendingStart.Add(c);
                }
                Messages.Call(c, Messages.Of(c).OnEnable);
            }
            else if (!want && c.enabledState)
            {
                c.enabledState = false;
                Messages.Call(c, Messages.Of(c).OnDisable);
            }
            if (c is MonoBehaviour mb && !go.activeInHierarchy)
            {
                Coroutines.StopAll(mb);
            }
        }

        /// <summary>Refresh() for every component of the object and its descendants, parents first.</summary>
        internal static void RefreshTree(GameObject root)
        {
            foreach (Component c in root.components.ToArray())
            {
                Refresh(c);
            }
            foreach (Transform child in root.transform.children.ToArray())
            {
                RefreshTree(child.go);
            }
        }

        private static void RunStarts()
        {
            while (PendingStart.Count > 0)
            {
                Component[] batch = PendingStart.ToArray();
                PendingStart.Clear();
                foreach (Component c in batch)
                {
                    c.startQueued = false;
                    if (c.destroyed || c.started || !c.enabledState)
                    {
                        continue;
                    }
                    c.started = true;
                    if (Messages.Call(c, Messages.Of(c).Start) is IEnumerator routine && c is MonoBehaviour mb)
                    {
                        mb.StartCoroutine(routine);
                    }
                }
            }
        }

        private static void RunDestroys()
        {
            for (int guard = 0; guard < 100 && PendingDestroy.Count > 0; guard++)
            {
                double now = Time.timeD + 1e-6;
                var due = PendingDestroy.FindAll(p => p.due <= now);
                if (due.Count == 0)
                {
                    break;
                }
                PendingDestroy.RemoveAll(p => p.due <= now);
                foreach (var p in due)
                {
                    Object.DestroyNow(p.obj);
                }
            }
        }
    }
}
