using UnityEngine;

/// <summary>
/// The guide overlay of class-schedule books, shown while enabled.
/// </summary>
public class UITipScheduleControl : MonoBehaviour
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
