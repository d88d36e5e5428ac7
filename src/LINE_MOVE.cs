using UnityEngine;

/// <summary>
/// The moving scan line shown while no page is tracked; it also switches the colliders of a page's
/// button groups.
/// </summary>
public class LINE_MOVE : MonoBehaviour
{
    public void ButtonColliderController(string buttonGroup)
    {
    }
}
