using UnityEngine;

/// <summary>
/// The turning record animation of an audio button, running while enabled.
/// </summary>
public class UIAnimation : MonoBehaviour
{
    /// <summary>
    /// Degrees turned per second.
    /// </summary>
    public float speed = 180f;

    void Update()
    {
        transform.Rotate(0f, 0f, -speed * Time.deltaTime);
    }

    /// <summary>
    /// A stopped record stands upright again.
    /// </summary>
    void OnDisable()
    {
        transform.localRotation = Quaternion.identity;
    }
}
