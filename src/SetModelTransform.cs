using UnityEngine;

/// <summary>
/// Position and rotation a model takes in free 4D viewing, and whether gyro viewing is supported.
/// Both are relative to the camera: with gyro support to its level heading, without to the camera
/// as it is (FourDExperienceModelControl places the model from them).
/// </summary>
public class SetModelTransform : MonoBehaviour
{
    public Vector3 pos = new Vector3(0, 0, 5);
    public Vector3 rot = new Vector3(0, 180, 0);

    private bool isSupportGyro;

    public bool setIsSupportGyro
    {
        get
        {
            return isSupportGyro;
        }
        set
        {
            isSupportGyro = value;
        }
    }
}
