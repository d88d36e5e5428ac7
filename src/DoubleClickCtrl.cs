using UnityEngine;

/// <summary>
/// Double-tap handling; canRotateModel allows one-finger rotation of the model.
/// </summary>
public class DoubleClickCtrl : MonoBehaviour
{
    public static bool canRotateModel = true;
}
