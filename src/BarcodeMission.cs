using UnityEngine;

/// <summary>
/// Barcode recognition state: whether shake mode is on, and scales read from the data's JSON.
/// </summary>
public class BarcodeMission
{
    private static BarcodeMission s_Instance;

    /// <summary>
    /// Shake mode is on while the open book has a shake game pending (GameControl.isNeedOpenShake,
    /// set by an audio or game button, cleared by resetYaoyiyao): star counts then go to the shake
    /// book.
    /// </summary>
    public bool isShakeMode
    {
        get
        {
            return GameGlobal.m_gamecontrol != null && GameGlobal.m_gamecontrol.isNeedOpenShake;
        }
    }

    public static BarcodeMission getInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new BarcodeMission();
        }
        return s_Instance;
    }

    /// <summary>
    /// A scale written as JSON, e.g. {"x":1.2,"y":1.2,"z":1}.
    /// </summary>
    public Vector3 getScaleByJsonScale(string jsonScale)
    {
        return JsonUtility.FromJson<Vector3>(jsonScale);
    }
}
