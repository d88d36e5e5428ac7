using UnityEngine;

/// <summary>
/// Fits a UI element's position and scale to the screen; canChange asks for the landscape layout.
/// </summary>
public class ResetUIPosAndScale : MonoBehaviour
{
    public static bool canChange;
}
