// Stand-in for the UI toolkit's tween base class (global namespace): while enabled it moves its
// value from the start to the end over `duration` seconds of game time, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>Length of the tween in game seconds.</summary>
    public float duration = 1f;

    private float factor;

    /// <summary>Rewinds to the start and applies the start value.</summary>
    public void ResetToBeginning()
    {
        factor = 0f;
        Apply(0f);
    }

    /// <summary>Plays towards the end value from the current progress.</summary>
    public void PlayForward()
    {
        enabled = true;
    }

    protected void Update()
    {
        factor = duration > 0f ? Mathf.Clamp01(factor + Time.deltaTime / duration) : 1f;
        Apply(factor);
        if (factor >= 1f)
        {
            enabled = false;
        }
    }

    /// <summary>Sets the tweened value for progress <paramref name="t"/> (0..1).</summary>
    protected abstract void Apply(float t);
}
