using UnityEngine;

/// <summary>
/// A model's touch settings: whether it stays locked to the camera when the page is lost, and
/// the local pose it takes there.
/// </summary>
[System.Serializable]
public class MHS_Setting
{
    public bool lockWhenLost;
    public Vector3 pos;
    public Vector3 rotation;
    public Vector3 scale;
}
