using UnityEngine;

/// <summary>
/// Fits a UI element's position and scale to the screen; canChange asks for the landscape layout.
/// </summary>
public class ResetUIPosAndScale : MonoBehaviour
{
    public static bool canChange;

    /// <summary>
    /// The landscape layout; the portrait one is the element's own pose at start.
    /// </summary>
    public Vector3 landscapePosition;
    public Vector3 landscapeScale = Vector3.one;

    Vector3 portraitPosition;
    Vector3 portraitScale;

    void Awake()
    {
        portraitPosition = transform.localPosition;
        portraitScale = transform.localScale;
    }

    void Update()
    {
        transform.localPosition = canChange ? landscapePosition : portraitPosition;
        transform.localScale = canChange ? landscapeScale : portraitScale;
    }
}
