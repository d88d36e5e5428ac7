using UnityEngine;

/// <summary>
/// Added to a model with gestures; watches whether the model is in the camera's view.
/// </summary>
public class CheckModelForCameraView : MonoBehaviour
{
}
