// Stand-in for the engine's coroutine scheduler and yield instructions (UnityEngine): Coroutine,
// YieldInstruction, WaitForSeconds, WaitForEndOfFrame, AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of the values a coroutine yields to wait for something.</summary>
    public class YieldInstruction
    {
    }

    /// <summary>Waits the given seconds of game time (scaled by Time.timeScale).</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Waits until the end of the frame, after LateUpdate.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>An operation that completes over time (the stand-in's complete at once).</summary>
    public class AsyncOperation : YieldInstruction
    {
    }

    /// <summary>A running coroutine; yielding it waits until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Wait { Frame, Seconds, Routine, Done, EndOfFrame }

        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly List<Coroutine> waiters = new List<Coroutine>();
        internal bool done;
        internal Wait wait;
        internal int frame;
        internal double until;
        internal object waitFor;
        internal PropertyInfo isDone;

        internal Coroutine()
        {
        }
    }

    /// <summary>Runs the coroutines: a yielded null or plain value waits one frame, WaitForSeconds game time,
    /// a Coroutine its end, an object of the stand-ins with a public bool isDone (WWW) until
    /// it is done, WaitForEndOfFrame the end of the frame; a yielded IEnumerator runs as a nested routine.</summary>
    internal static class Coroutines
    {
        private static readonly List<Coroutine> s_Running = new List<Coroutine>();
        private static readonly Dictionary<Type, PropertyInfo> s_IsDone = new Dictionary<Type, PropertyInfo>();

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (owner.go == null || owner.destroyed || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!", owner);
                return null;
            }
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null.", owner);
                return null;
            }
            var co = new Coroutine { owner = owner, methodName = methodName };
            co.stack.Push(routine);
            s_Running.Add(co);
            Advance(co);
            return co;
        }

        /// <summary>Moves the coroutine on until its next wait or its end.</summary>
        private static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator e = co.stack.Peek();
                bool more;
                try
                {
                    more = e.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex, co.owner);
                    Finish(co);
                    return;
                }
                if (co.done)
                {
                    return;
                }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        Finish(co);
                        return;
                    }
                    continue;
                }
                object y = e.Current;
                co.frame = Time.frameCount;
                switch (y)
                {
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    case Coroutine other:
                        if (other.done)
                        {
                            continue;
                        }
                        co.wait = Coroutine.Wait.Routine;
                        co.waitFor = other;
                        other.waiters.Add(co);
                        return;
                    case WaitForSeconds w:
                        co.wait = Coroutine.Wait.Seconds;
                        co.until = Time.timeD + w.seconds;
                        return;
                    case WaitForEndOfFrame:
                        co.wait = Coroutine.Wait.EndOfFrame;
                        return;
                    default:
                        co.isDone = y == null ? null : IsDoneOf(y.GetType());
                        co.wait = co.isDone != null ? Coroutine.Wait.Done : Coroutine.Wait.Frame;
                        co.waitFor = y;
                        return;
                }
            }
        }

        /// <summary>Public bool isDone of a stand-in type (WWW), else null.</summary>
        private static PropertyInfo IsDoneOf(Type t)
        {
            lock (s_IsDone)
            {
                if (!s_IsDone.TryGetValue(t, out PropertyInfo p))
                {
                    p = t.Assembly == typeof(Coroutine).Assembly ? t.GetProperty("isDone", BindingFlags.Public | BindingFlags.Instance) : null;
                    s_IsDone[t] = p = p != null && p.PropertyType == typeof(bool) ? p : null;
                }
                return p;
            }
        }

        /// <summary>Ends the coroutine; the ones waiting for it go on at once.</summary>
        private static void Finish(Coroutine co)
        {
            co.done = true;
            s_Running.Remove(co);
            foreach (Coroutine w in co.waiters.ToArray())
            {
                if (!w.done && w.waitFor == co)
                {
                    w.waitFor = null;
                    Advance(w);
                }
            }
        }

        /// <summary>Resumes every coroutine whose wait is over: the main pass after Update, or the
        /// end-of-frame pass after LateUpdate.</summary>
        internal static void Run(bool endOfFrame)
        {
            foreach (Coroutine co in s_Running.ToArray())
            {
                if (co.done || endOfFrame != (co.wait == Coroutine.Wait.EndOfFrame))
                {
                    continue;
                }
                bool next = Time.frameCount > co.frame;
                bool ready = co.wait switch
                {
                    Coroutine.Wait.Seconds => next && Time.timeD + 1e-6 >= co.until,
                    Coroutine.Wait.Routine => ((Coroutine)co.waitFor).done,
                    Coroutine.Wait.Done => next && (bool)co.isDone.GetValue(co.waitFor),
                    Coroutine.Wait.EndOfFrame => Time.frameCount >= co.frame,
                    _ => next,
                };
                if (ready)
                {
                    co.waitFor = null;
                    Advance(co);
                }
            }
        }

        internal static void Stop(Predicate<Coroutine> match)
        {
            foreach (Coroutine co in s_Running.FindAll(match))
            {
                co.done = true;
                s_Running.Remove(co);
            }
        }

        internal static void StopAll(MonoBehaviour owner) => Stop(c => c.owner == (object)owner);

        internal static void Clear() => s_Running.Clear();
    }
}
