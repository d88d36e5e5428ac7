using UnityEngine;

/// <summary>
/// Plays a model's animations when its colliders are touched, from its
/// ModelAnimationTouchSetting_V103.
/// </summary>
public class ModelAnimationTouchControl_V103 : MonoBehaviour
{
    public void TouchModelEvent(string colliderName)
    {
    }
}
