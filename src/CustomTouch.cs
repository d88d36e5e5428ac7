using UnityEngine;

/// <summary>
/// Handles a tap on a custom book's model button group.
/// </summary>
public class CustomTouch : MonoBehaviour
{
    /// <summary>
    /// Puts the tapped group of the shown model under review: the group and its buttons are kept
    /// in ReviewSingleBtnGameObj and ReviewGroupButtons (which ModelLeaveButtonClickEvent resets)
    /// and the group's audio plays.
    /// </summary>
    public void LeftButtonEvent(GameObject buttonGroupRoot)
    {
        MXRSDKFunction sdk = GameGlobal.m_mxrsdkfunction;
        Transform group = buttonGroupRoot.transform;
        sdk.ReviewSingleBtnGameObj = buttonGroupRoot;
        sdk.ReviewGroupButtons = new GameObject[group.childCount];
        for (int i = 0; i < group.childCount; i++)
        {
            sdk.ReviewGroupButtons[i] = group.GetChild(i).gameObject;
        }
        PlayAudioControl audio = buttonGroupRoot.GetComponentInChildren<PlayAudioControl>();
        if (audio != null)
        {
            audio.PlayAudioEvent();
        }
    }
}
