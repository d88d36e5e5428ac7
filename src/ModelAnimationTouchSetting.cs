using UnityEngine;

/// <summary>
/// A model's touch-animation settings, read by ModelAnimationTouchControl.
/// </summary>
public class ModelAnimationTouchSetting : MonoBehaviour
{
}
