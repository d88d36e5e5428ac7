using UnityEngine;

/// <summary>
/// A model's touch-animation settings in the 1.0.3 format, read by ModelAnimationTouchControl_V103.
/// </summary>
public class ModelAnimationTouchSetting_V103 : MonoBehaviour
{
}
