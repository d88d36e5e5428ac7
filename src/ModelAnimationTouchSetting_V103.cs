using UnityEngine;

/// <summary>
/// A model's touch-animation settings in the 1.0.3 format, read by ModelAnimationTouchControl_V103:
/// one entry per touchable collider.
/// </summary>
public class ModelAnimationTouchSetting_V103 : MonoBehaviour
{
    [System.Serializable]
    public class TouchAnimation
    {
        public string colliderName;
        public string animationName;
    }

    public TouchAnimation[] touchAnimations = new TouchAnimation[0];
}
