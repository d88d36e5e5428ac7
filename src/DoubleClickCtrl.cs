using UnityEngine;

/// <summary>
/// Double-tap handling; canRotateModel allows one-finger rotation of the model. A double tap
/// locks the model's turn or frees it again; it is free again once this component is gone.
/// </summary>
public class DoubleClickCtrl : MonoBehaviour
{
    public static bool canRotateModel = true;

    void OnEnable()
    {
        FingerGestures.OnFingerTap += OnFingerTap;
    }

    void OnDisable()
    {
        FingerGestures.OnFingerTap -= OnFingerTap;
        canRotateModel = true;
    }

    void OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        if (tapCount == 2)
        {
            canRotateModel = !canRotateModel;
        }
    }
}
