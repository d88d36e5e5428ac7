using UnityEngine;

/// <summary>
/// On a custom book's model: its touch settings and what a touched collider does (the model's
/// animation and the collider's sound play).
/// </summary>
public class MHS_TOUCHEVENT : MonoBehaviour
{
    public MHS_Setting setting = new MHS_Setting();

    public void TouchModelEvent(string colliderName)
    {
        ModelAnimationTouchControl.PlayTouch(gameObject, colliderName, null);
    }
}
