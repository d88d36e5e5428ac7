using UnityEngine;

/// <summary>
/// On a drawing book's model: wears the coloured-in page as its texture and plays its animation
/// when touched.
/// </summary>
public class DrawBookModelControl : MonoBehaviour
{
    public void TouchModelEvent()
    {
    }

    public void ResetRendererMaterial(Texture2D texture)
    {
    }
}
