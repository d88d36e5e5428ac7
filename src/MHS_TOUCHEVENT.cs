using UnityEngine;

/// <summary>
/// On a custom book's model: its touch settings and what a touched collider does.
/// </summary>
public class MHS_TOUCHEVENT : MonoBehaviour
{
    public MHS_Setting setting = new MHS_Setting();

    public void TouchModelEvent(string colliderName)
    {
    }
}
