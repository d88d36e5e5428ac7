using UnityEngine;

/// <summary>
/// Scene settings of the magic glass view; FixEulerAngles corrects the camera parent's yaw.
/// </summary>
public class MagicGlassOtherSettings : MonoBehaviour
{
    public float FixEulerAngles;
}
