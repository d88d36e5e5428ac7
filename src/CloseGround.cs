using UnityEngine;

/// <summary>
/// Hides a model's ground.
/// </summary>
public class CloseGround : MonoBehaviour
{
    public void CloseGrounds()
    {
    }
}
