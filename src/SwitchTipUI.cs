using UnityEngine;

/// <summary>
/// Shows the scan hint pictures by index.
/// </summary>
public class SwitchTipUI : MonoBehaviour
{
    public void EnableUI(int index)
    {
    }

    public void SwitchTipUIS(int index)
    {
    }
}
