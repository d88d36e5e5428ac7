// Stand-in for the engine's PlayerPrefs (UnityEngine): saved preferences, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Key-value preferences (ints), kept in memory.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => s_Values[key] = value;

        public static void DeleteAll() => s_Values.Clear();

        /// <summary>Nothing to write: the values live in memory.</summary>
        public static void Save()
        {
        }
    }
}
