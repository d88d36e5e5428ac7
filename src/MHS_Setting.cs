using UnityEngine;

/// <summary>
/// A model's touch settings: whether it stays locked to the camera when the page is lost, and
/// the local pose it takes there (by default where the page shows it: 5 ahead, lying face up
/// towards the camera).
/// </summary>
[System.Serializable]
public class MHS_Setting
{
    public bool lockWhenLost;
    public Vector3 pos = new Vector3(0, 0, 5);
    public Vector3 rotation = new Vector3(-90, 0, 0);
    public Vector3 scale = Vector3.one;
}
