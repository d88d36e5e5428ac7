// Stand-in for the engine's PlayerPrefs (UnityEngine): saved preferences, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Key-value preferences by type (int, float, string), kept in memory.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => s_Values[key] = value;

        public static float GetFloat(string key, float defaultValue = 0f) => s_Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static void SetFloat(string key, float value) => s_Values[key] = value;

        public static string GetString(string key, string defaultValue = "") => s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetString(string key, string value) => s_Values[key] = value;

        public static bool HasKey(string key) => s_Values.ContainsKey(key);

        public static void DeleteKey(string key) => s_Values.Remove(key);

        public static void DeleteAll() => s_Values.Clear();

        /// <summary>Nothing to write: the values live in memory.</summary>
        public static void Save()
        {
        }
    }
}
