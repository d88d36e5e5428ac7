using UnityEngine;

/// <summary>
/// Shows the scan hint pictures by index.
/// </summary>
public class SwitchTipUI : MonoBehaviour
{
    public Texture[] tips = new Texture[0];

    /// <summary>
    /// Shows the hint with picture <paramref name="index"/>.
    /// </summary>
    public void EnableUI(int index)
    {
        GetComponent<Renderer>().enabled = true;
        SwitchTipUIS(index);
    }

    /// <summary>
    /// Changes the hint's picture; it stays shown or hidden as it is.
    /// </summary>
    public void SwitchTipUIS(int index)
    {
        if (index >= 0 && index < tips.Length)
        {
            GetComponent<Renderer>().material.mainTexture = tips[index];
        }
    }
}
