using UnityEngine;

/// <summary>
/// Handles a tap on a custom book's model button group.
/// </summary>
public class CustomTouch : MonoBehaviour
{
    public void LeftButtonEvent(GameObject buttonGroupRoot)
    {
    }
}
