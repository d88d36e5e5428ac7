// Stand-in for the engine's Java object proxy (UnityEngine): the only Java object the scripts get
// is the host activity (AndroidActivity), whose calls AndroidHost records and answers.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal AndroidJavaObject()
        {
        }

        /// <summary>Calls a Java method that returns nothing.</summary>
        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        /// <summary>Calls a Java method and converts its answer to <typeparamref name="T"/>.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            object answer = Invoke(methodName, args);
            if (answer == null)
            {
                return default(T);
            }
            if (answer is T typed)
            {
                return typed;
            }
            return (T)Convert.ChangeType(answer, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>Releases the Java reference; the stand-in holds none.</summary>
        public void Dispose()
        {
        }

        /// <summary>Runs the method on the Java side and returns its answer (null for none).</summary>
        internal virtual object Invoke(string methodName, object[] args)
        {
            throw new InvalidOperationException("This Java object has no method " + methodName + ".");
        }
    }

    /// <summary>The host activity: every call is recorded, in order, and answered by AndroidHost.</summary>
    internal sealed class AndroidActivity : AndroidJavaObject
    {
        internal override object Invoke(string methodName, object[] args)
        {
            return AndroidHost.Receive(methodName, args ?? new object[0]);
        }
    }
}
