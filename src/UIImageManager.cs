using UnityEngine;

/// <summary>
/// Switches the courseware's on-screen pictures when the screen changes in gyro mode.
/// </summary>
public class UIImageManager : MonoBehaviour
{
    public void ChangeScreen()
    {
    }
}
