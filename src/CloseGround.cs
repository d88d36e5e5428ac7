using UnityEngine;

/// <summary>
/// Hides a model's ground.
/// </summary>
public class CloseGround : MonoBehaviour
{
    /// <summary>
    /// Hides the renderers of the ground this is on; the object stays, so it can be found again.
    /// </summary>
    public void CloseGrounds()
    {
        foreach (Renderer r in GetComponentsInChildren<Renderer>())
        {
            r.enabled = false;
        }
    }
}
