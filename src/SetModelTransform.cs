using UnityEngine;

/// <summary>
/// Position and rotation a model takes in free 4D viewing, and whether gyro viewing is supported.
/// </summary>
public class SetModelTransform : MonoBehaviour
{
    public Vector3 pos;
    public Vector3 rot;

    private bool isSupportGyro;

    public bool setIsSupportGyro
    {
        set
        {
            isSupportGyro = value;
        }
    }
}
