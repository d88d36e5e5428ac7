using UnityEngine;

/// <summary>
/// Logs how long loading steps take, with the time and a label.
/// </summary>
public static class AndroidDebug
{
    public static void ShowDebugTime(float time, string label)
    {
        Debug.Log("==time== " + label + " " + time.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture) + "s");
    }
}
