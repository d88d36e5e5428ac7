// Stand-in for the engine's message dispatch (UnityEngine): finds Awake, Start, Update... and
// SendMessage/Invoke targets by name on a script's type, private ones included.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The lifecycle methods a component type declares (null when absent).</summary>
    internal sealed class MessageSet
    {
        internal MethodInfo Awake, Start, OnEnable, OnDisable, Update, LateUpdate, OnDestroy;
    }

    /// <summary>Finds and calls methods by name; exceptions are logged like the engine does.</summary>
    internal static class Messages
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Dictionary<Type, MessageSet> s_Sets = new Dictionary<Type, MessageSet>();

        internal static MessageSet Of(object target)
        {
            Type t = target.GetType();
            lock (s_Sets)
            {
                if (!s_Sets.TryGetValue(t, out MessageSet set))
                {
                    set = new MessageSet
                    {
                        Awake = Find(t, "Awake", 0), Start = Find(t, "Start", 0), OnEnable = Find(t, "OnEnable", 0),
                        OnDisable = Find(t, "OnDisable", 0), Update = Find(t, "Update", 0),
                        LateUpdate = Find(t, "LateUpdate", 0), OnDestroy = Find(t, "OnDestroy", 0),
                    };
                    s_Sets[t] = set;
                }
                return set;
            }
        }

        /// <summary>The most derived instance method of that name taking exactly <paramref name="paramCount"/>
        /// parameters (any count when negative), any visibility.</summary>
        internal static MethodInfo Find(Type type, string name, int paramCount)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Flags))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && (paramCount < 0 || m.GetParameters().Length == paramCount))
                    {
                        return m;
                    }
                }
            }
            return null;
        }

        /// <summary>The receiver for a message with an optional argument: a 1-parameter method that takes
        /// the argument when one is given, else a 0-parameter one, else any method with at most one parameter.</summary>
        internal static MethodInfo FindReceiver(Type type, string name, object arg)
        {
            MethodInfo zero = Find(type, name, 0), one = Find(type, name, 1);
            if (arg != null && one != null && one.GetParameters()[0].ParameterType.IsInstanceOfType(arg))
            {
                return one;
            }
            return zero ?? one;
        }

        /// <summary>Arguments for <paramref name="m"/>: none, or the value (its default when none was given).</summary>
        internal static object[] Args(MethodInfo m, object arg)
        {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 0)
            {
                return null;
            }
            if (arg == null)
            {
                ParameterInfo p = ps[0];
                arg = p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null;
            }
            return new[] { arg };
        }

        /// <summary>Calls the method; an exception it throws is logged and swallowed, as the engine does.</summary>
        internal static object Call(object target, MethodInfo m, object[] args = null)
        {
            if (m == null)
            {
                return null;
            }
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e, target as Object);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e, target as Object);
            }
            return null;
        }
    }
}
