using UnityEngine;

/// <summary>
/// Lays out a model's own UI; GameControl sends it "Start" again after the orientation changes.
/// </summary>
public class UIController : MonoBehaviour
{
    /// <summary>
    /// Scales the UI to the screen's short side (laid out for 1080 pixels).
    /// </summary>
    void Start()
    {
        transform.localScale = Vector3.one * (Mathf.Min(Screen.width, Screen.height) / 1080f);
    }
}
