using UnityEngine;

/// <summary>
/// A model's touch-animation settings, read by ModelAnimationTouchControl: the collider names and,
/// at the same index, the animation clip each one plays.
/// </summary>
public class ModelAnimationTouchSetting : MonoBehaviour
{
    public string[] colliderNames = new string[0];
    public string[] animationNames = new string[0];
}
