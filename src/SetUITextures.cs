using UnityEngine;

/// <summary>
/// Switches a button's picture between pressed and normal.
/// </summary>
public class SetUITextures : MonoBehaviour
{
    public void SetPressTexture()
    {
    }

    public void SetClickTexture()
    {
    }
}
