using UnityEngine;

/// <summary>
/// On the main camera: turns the camera with the gyroscope while enabled; gyroBool tells whether
/// gyro viewing is in use. The camera turns by as much as the device has turned since gyro viewing
/// began, so it starts from the view it had. Page tracking comes first: it is enabled when the
/// tracker switches to gyro viewing.
/// </summary>
public class GyroGameUpdate : MonoBehaviour
{
    public bool gyroBool;
    public bool isAlreadyLandScape;

    private Quaternion startRotation;
    private Quaternion baseRotation;
    private Quaternion baseAttitude;

    void Awake()
    {
        gyroBool = SystemInfo.supportsGyroscope;
        startRotation = transform.localRotation;
        enabled = false;
    }

    void OnEnable()
    {
        Input.gyro.enabled = gyroBool;
        baseRotation = transform.localRotation;
        baseAttitude = DeviceRotation();
    }

    /// <summary>
    /// Leaving gyro viewing gives the tracker its camera back.
    /// </summary>
    void OnDisable()
    {
        resumeCamera();
    }

    void Update()
    {
        if (gyroBool)
        {
            transform.localRotation = baseRotation * Quaternion.Inverse(baseAttitude) * DeviceRotation();
        }
    }

    /// <summary>
    /// Turns the camera back to the view it had when the scene started.
    /// </summary>
    public void resumeCamera()
    {
        transform.localRotation = baseRotation = startRotation;
        baseAttitude = DeviceRotation();
    }

    /// <summary>
    /// The device attitude in the engine's left-handed axes; in landscape the screen's axes are
    /// the device's turned a quarter round.
    /// </summary>
    private Quaternion DeviceRotation()
    {
        Quaternion a = Input.gyro.attitude;
        Quaternion q = new Quaternion(a.x, a.y, -a.z, -a.w);
        if (isAlreadyLandScape)
        {
            Quaternion quarter = Quaternion.Euler(0, 0, 90);
            q = quarter * q * Quaternion.Inverse(quarter);
        }
        return q;
    }
}
