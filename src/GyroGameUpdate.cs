using UnityEngine;

/// <summary>
/// On the main camera: turns the camera with the gyroscope while enabled; gyroBool tells whether
/// gyro viewing is in use.
/// </summary>
public class GyroGameUpdate : MonoBehaviour
{
    public bool gyroBool;
    public bool isAlreadyLandScape;

    public void resumeCamera()
    {
    }
}
