using UnityEngine;

/// <summary>
/// An overlay whose renderer shows while the component is enabled (the scan line and the guide
/// overlays).
/// </summary>
public abstract class ShownWhileEnabled : MonoBehaviour
{
    void OnEnable()
    {
        GetComponent<Renderer>().enabled = true;
    }

    void OnDisable()
    {
        GetComponent<Renderer>().enabled = false;
    }
}
