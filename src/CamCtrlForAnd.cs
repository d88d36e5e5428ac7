using UnityEngine;

/// <summary>
/// Moves the main camera in joystick games on devices without a gyroscope.
/// </summary>
public class CamCtrlForAnd : MonoBehaviour
{
}
