using UnityEngine;

/// <summary>
/// The shake control shown with video, link and image buttons.
/// </summary>
public class YaoYiYaoScript : MonoBehaviour
{
    public void reset(bool isOn)
    {
    }
}
