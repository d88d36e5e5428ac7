using UnityEngine;

/// <summary>
/// Debug log of the scripts.
/// </summary>
public static class ADLog
{
    public static void Log(object msg)
    {
        Debug.Log(msg);
    }
}
