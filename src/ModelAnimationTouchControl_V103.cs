using UnityEngine;

/// <summary>
/// Plays a model's animations when its colliders are touched, from its
/// ModelAnimationTouchSetting_V103.
/// </summary>
public class ModelAnimationTouchControl_V103 : MonoBehaviour
{
    public void TouchModelEvent(string colliderName)
    {
        foreach (ModelAnimationTouchSetting_V103.TouchAnimation entry in GetComponent<ModelAnimationTouchSetting_V103>().touchAnimations)
        {
            if (entry.colliderName == colliderName)
            {
                ModelAnimationTouchControl.PlayTouch(gameObject, colliderName, entry.animationName);
            }
        }
    }
}
