// Host-side view of the Android activity stand-in (UnityEngine): every call the scripts make on
// the activity, in order, and the answers its methods give. The book and page locks stay in force:
// MsgGetMarkerIsLocked answers true, MsgIfActiveThisBook 0 and MsgNeedUnLockBook true unless a
// test changes them with SetLockAnswerForTest. All of it returns to that state when the engine
// host resets (handlers of Called stay attached).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>One call on the activity: method name and arguments.</summary>
    public sealed class AndroidCall
    {
        public string Method { get; }
        public object[] Args { get; }

        internal AndroidCall(string method, object[] args)
        {
            Method = method;
            Args = args;
        }

        /// <summary>Method(arg1, arg2) with invariant number formatting and strings unquoted.</summary>
        public override string ToString()
        {
            return Method + "(" + string.Join(", ", Args.Select(a => a == null ? "null" : Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
        }
    }

    public static class AndroidHost
    {
        private static readonly string[] lockMethods = { "MsgGetMarkerIsLocked", "MsgIfActiveThisBook", "MsgNeedUnLockBook" };
        private static readonly List<AndroidCall> calls = new List<AndroidCall>();
        private static readonly Dictionary<string, object> answers = new Dictionary<string, object>();
        private static readonly Dictionary<string, object> lockAnswers = new Dictionary<string, object>();

        internal static readonly AndroidActivity Activity = new AndroidActivity();

        /// <summary>The calls made on the activity since the last reset, in order.</summary>
        public static IReadOnlyList<AndroidCall> Calls => calls;

        /// <summary>Raised for each call as it is made.</summary>
        public static event Action<AndroidCall> Called;

        /// <summary>The app's common resource path (the constants class's COMMON_PATH).</summary>
        public static string CommonPath { get; set; } = string.Empty;

        static AndroidHost()
        {
            ResetState();
        }

        /// <summary>What the activity's <paramref name="method"/> answers from now on; refused for the three lock methods.</summary>
        public static void SetAnswer(string method, object value)
        {
            if (lockMethods.Contains(method))
            {
                throw new InvalidOperationException(method + " is a lock answer; only SetLockAnswerForTest may change it.");
            }
            answers[method] = value;
        }

        /// <summary>Changes one of the three lock answers, for a test of the unlocked case.</summary>
        public static void SetLockAnswerForTest(string method, object value)
        {
            if (!lockMethods.Contains(method))
            {
                throw new ArgumentException(method + " is not a lock method; use SetAnswer.");
            }
            lockAnswers[method] = value;
        }

        /// <summary>Records a call on the activity and returns the answer set for its method, or null.</summary>
        internal static object Receive(string method, object[] args)
        {
            AndroidCall call = new AndroidCall(method, (object[])args.Clone());
            calls.Add(call);
            Called?.Invoke(call);
            object answer;
            if (lockAnswers.TryGetValue(method, out answer) || answers.TryGetValue(method, out answer))
            {
                return answer;
            }
            return null;
        }

        private static void ResetState()
        {
            calls.Clear();
            answers.Clear();
            lockAnswers.Clear();
            lockAnswers["MsgGetMarkerIsLocked"] = true;
            lockAnswers["MsgIfActiveThisBook"] = 0;
            lockAnswers["MsgNeedUnLockBook"] = true;
            CommonPath = string.Empty;
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            EngineHost.OnReset += ResetState;
        }
    }
}
