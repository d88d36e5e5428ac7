using UnityEngine;

/// <summary>
/// Plays a model's animations when its colliders are touched, from its ModelAnimationTouchSetting.
/// </summary>
public class ModelAnimationTouchControl : MonoBehaviour
{
    public void TouchModelEvent(string colliderName)
    {
        ModelAnimationTouchSetting setting = GetComponent<ModelAnimationTouchSetting>();
        int index = System.Array.IndexOf(setting.colliderNames, colliderName);
        if (index >= 0)
        {
            PlayTouch(gameObject, colliderName, setting.animationNames[index]);
        }
    }

    /// <summary>
    /// What touching a collider of a model starts: the clip of that name on the model's Animation
    /// (its own clip when none is named) and the collider's sound, unless that already plays.
    /// Returns the Animation, or null when the model has none.
    /// </summary>
    public static Animation PlayTouch(GameObject model, string colliderName, string clipName)
    {
        foreach (Transform part in model.GetComponentsInChildren<Transform>())
        {
            AudioSource sound = part.GetComponent<AudioSource>();
            if (part.name == colliderName && sound != null && !sound.isPlaying)
            {
                sound.Play();
            }
        }
        Animation animation = model.GetComponentInChildren<Animation>();
        if (animation != null)
        {
            if (string.IsNullOrEmpty(clipName))
            {
                animation.Play();
            }
            else
            {
                animation.Play(clipName);
            }
        }
        return animation;
    }
}
