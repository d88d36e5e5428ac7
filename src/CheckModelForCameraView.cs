using UnityEngine;

/// <summary>
/// Added to a model with gestures; watches whether the model is in the camera's view, as the
/// arrows of ModelPosTips show it (GestureControlForARGyro lights one while the model is out and
/// asks the host for the reset bubble). When the last arrow goes off, the host hides the bubble.
/// </summary>
public class CheckModelForCameraView : MonoBehaviour
{
    private bool wasInView = true;

    void LateUpdate()
    {
        bool inView = true;
        foreach (Transform arrow in GestureControlForARGyro.m_CP.transform.parent)
        {
            inView &= arrow.gameObject == GestureControlForARGyro.m_CP || !arrow.gameObject.activeSelf;
        }
        if (inView && !wasInView)
        {
            GameInteraction.MsgHideResetBubble();
        }
        wasInView = inView;
    }
}
