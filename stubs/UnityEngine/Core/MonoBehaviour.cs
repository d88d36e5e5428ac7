// Stand-in for the engine's MonoBehaviour (UnityEngine): the base of scripts, with coroutines
// (by routine or by method name) and delayed calls by method name (Invoke).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base class of scripts; Awake, Start, Update... are found by name, private ones included.</summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>A pending Invoke: method name, due game time, repeat rate (negative: once).</summary>
        private sealed class Pending
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
            internal float rate;
        }

        private static readonly List<Pending> s_Invokes = new List<Pending>();

        /// <summary>Starts a coroutine; it runs at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Coroutines.Start(this, routine, null);

        /// <summary>Starts the coroutine method of that name (private ones included) with an optional argument;
        /// StopCoroutine(name) stops the ones started this way.</summary>
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = Messages.FindReceiver(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!", this);
                return null;
            }
            if (!go.activeInHierarchy)
            {
                return Coroutines.Start(this, null, methodName);
            }
            var routine = (IEnumerator)Messages.Call(this, m, Messages.Args(m, value));
            return routine == null ? null : Coroutines.Start(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) => Coroutines.Stop(c => c.owner == (object)this && c.methodName == methodName);

        public void StopCoroutine(Coroutine routine) => Coroutines.Stop(c => c == (object)routine);

        public void StopAllCoroutines() => Coroutines.StopAll(this);

        /// <summary>Calls the method of that name after <paramref name="time"/> seconds of game time.</summary>
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);

        /// <summary>Calls the method of that name after <paramref name="time"/> seconds, then every <paramref name="repeatRate"/> seconds.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            s_Invokes.Add(new Pending { owner = this, method = methodName, due = Time.timeD + time, rate = repeatRate });
        }

        public void CancelInvoke() => s_Invokes.RemoveAll(p => p.owner == (object)this);

        public void CancelInvoke(string methodName) => s_Invokes.RemoveAll(p => p.owner == (object)this && p.method == methodName);

        /// <summary>Runs the invokes that are due; a destroyed owner drops its invokes.</summary>
        internal static void RunInvokes()
        {
            double now = Time.timeD + 1e-6;
            foreach (Pending p in s_Invokes.ToArray())
            {
                if (p.due > now || !s_Invokes.Contains(p))
                {
                    continue;
                }
                if (p.owner.destroyed)
                {
                    s_Invokes.Remove(p);
                    continue;
                }
                if (p.rate > 0f)
                {
                    p.due += p.rate;
                }
                else
                {
                    s_Invokes.Remove(p);
                }
                MethodInfo m = Messages.Find(p.owner.GetType(), p.method, 0);
                if (m == null)
                {
                    Debug.LogError("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.", p.owner);
                    continue;
                }
                Messages.Call(p.owner, m);
            }
        }

        internal static void ClearInvokes() => s_Invokes.Clear();

        internal override void Forget()
        {
            base.Forget();
            Coroutines.StopAll(this);
            CancelInvoke();
        }
    }
}
