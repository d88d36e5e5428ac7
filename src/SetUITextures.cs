using UnityEngine;

/// <summary>
/// Switches a button's picture between pressed and normal.
/// </summary>
public class SetUITextures : MonoBehaviour
{
    /// <summary>
    /// The tint of the pressed picture; the normal picture is untinted.
    /// </summary>
    public Color pressColor = new Color(0.6f, 0.6f, 0.6f, 1f);

    public void SetPressTexture()
    {
        GetComponent<Renderer>().material.color = pressColor;
    }

    public void SetClickTexture()
    {
        GetComponent<Renderer>().material.color = Color.white;
    }
}
