using UnityEngine;

/// <summary>
/// Fades the screen in and out.
/// </summary>
public class FadeInOut : MonoBehaviour
{
}
