using UnityEngine;

/// <summary>
/// The turning record animation of an audio button, running while enabled.
/// </summary>
public class UIAnimation : MonoBehaviour
{
}
