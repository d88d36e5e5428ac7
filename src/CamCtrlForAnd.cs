using UnityEngine;

/// <summary>
/// Moves the main camera in joystick games on devices without a gyroscope: a one-finger drag turns
/// it as turning the phone would, sideways for the heading and up and down for the pitch (kept
/// within 80 degrees of level).
/// </summary>
public class CamCtrlForAnd : MonoBehaviour
{
    public float degreesPerPixel = 0.2f;

    private float yaw;
    private float pitch;

    void OnEnable()
    {
        Vector3 angles = transform.eulerAngles;
        yaw = angles.y;
        pitch = Mathf.DeltaAngle(0, angles.x);
        FingerGestures.OnFingerDragMove += OnFingerDragMove;
    }

    void OnDisable()
    {
        FingerGestures.OnFingerDragMove -= OnFingerDragMove;
    }

    void OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        yaw += delta.x * degreesPerPixel;
        pitch = Mathf.Clamp(pitch - delta.y * degreesPerPixel, -80f, 80f);
        transform.rotation = Quaternion.Euler(pitch, yaw, 0);
    }
}
