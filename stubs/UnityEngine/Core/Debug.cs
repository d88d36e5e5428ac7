// Stand-in for the engine's Debug (UnityEngine): log messages, written to the error stream when
// EngineHost.LogToStderr is set.
using System;

namespace UnityEngine
{
    /// <summary>Logging.</summary>
    public static class Debug
    {
        /// <summary>
        /// Ignores context, which the engine uses to highlight the related object from the console
        /// entry.
        /// </summary>
        public static void Log(object message, Object context = null) => Write("", message);

        public static void LogWarning(object message, Object context = null) => Write("Warning: ", message);

        public static void LogError(object message, Object context = null) => Write("Error: ", message);

        public static void LogException(Exception exception, Object context = null)
        {
            EngineHost.Exceptions.Add(exception);
            Write("Exception: ", exception);
        }

        private static void Write(string prefix, object message)
        {
            if (EngineHost.LogToStderr)
            {
                Console.Error.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
            }
        }
    }
}
