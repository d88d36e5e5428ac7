using UnityEngine;

/// <summary>
/// Plays a model's animations when its colliders are touched, from its ModelAnimationTouchSetting.
/// </summary>
public class ModelAnimationTouchControl : MonoBehaviour
{
    public void TouchModelEvent(string colliderName)
    {
    }
}
