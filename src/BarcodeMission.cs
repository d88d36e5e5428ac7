using UnityEngine;

/// <summary>
/// Barcode recognition state: whether shake mode is on, and scales read from the data's JSON.
/// </summary>
public class BarcodeMission
{
    private static BarcodeMission s_Instance;

    public bool isShakeMode;

    public static BarcodeMission getInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new BarcodeMission();
        }
        return s_Instance;
    }

    public Vector3 getScaleByJsonScale(string jsonScale)
    {
        return Vector3.zero;
    }
}
