using UnityEngine;

/// <summary>
/// The shake control shown with video, link and image buttons.
/// </summary>
public class YaoYiYaoScript : MonoBehaviour
{
    /// <summary>
    /// How far (degrees) and how fast the phone picture rocks while the control is on.
    /// </summary>
    public float angle = 20f;
    public float speed = 10f;

    /// <summary>
    /// Turns the rocking on or off and starts it upright.
    /// </summary>
    public void reset(bool isOn)
    {
        enabled = isOn;
        transform.localRotation = Quaternion.identity;
    }

    void Update()
    {
        transform.localEulerAngles = new Vector3(0f, 0f, angle * Mathf.Sin(Time.time * speed));
    }
}
