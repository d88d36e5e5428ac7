using UnityEngine;

/// <summary>
/// Lays out a model's own UI; GameControl sends it "Start" again after the orientation changes.
/// </summary>
public class UIController : MonoBehaviour
{
    void Start()
    {
    }
}
