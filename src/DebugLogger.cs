using UnityEngine;

/// <summary>
/// Error log of the courseware scripts.
/// </summary>
public static class DebugLogger
{
    public static void LogError(string msg)
    {
        Debug.LogError(msg);
    }
}
