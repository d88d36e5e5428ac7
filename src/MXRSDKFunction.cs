using UnityEngine;
using System.Collections;

/// <summary>
/// Loads, shows and frees the models and buttons of a tracked page and switches the tracker between
/// page tracking and gyro viewing.
/// </summary>
public class MXRSDKFunction : MonoBehaviour
{
    public static bool isModelContainCollider;
    public static bool onlyHaveOneButton;

    public DreamBookModes dreamBookMode;
    public bool isGameCallBack;
    public bool isOnlyAudioBtn;
    public int markerIndex;

    /// <summary>
    /// Marker objects of drawing books and custom books; each carries a LINE_MOVE.
    /// </summary>
    public GameObject DrawBookMarker;
    public GameObject CustomBooksMarker;
    public CustomTouch CustomTouCh;

    public GameObject[] ReviewGroupButtons;
    public GameObject ReviewSingleBtnGameObj;

    /// <summary>
    /// 1 shows the model, 2 shows the buttons, 3 hides both.
    /// </summary>
    public void ButtonsAndModelsShowControl(int index)
    {
    }

    public void DestroyUIAndModel()
    {
    }

    public void DestroyLoadModelChilds()
    {
    }

    public void DestroyModelMemory()
    {
    }

    public void DestroyRevertModels()
    {
    }

    public void SwitchToGyroTrackingMode()
    {
    }

    public void SwitchToNormalTrackingMode()
    {
    }

    public void SwitchToNormalTrackingModeForDrawBookScan()
    {
    }

    public IEnumerator LoadUThreeDModel(string path)
    {
        yield break;
    }

    public IEnumerator LoadNormalModel(string path)
    {
        yield break;
    }

    public IEnumerator LoadPlaneModel(string path)
    {
        yield break;
    }

    public IEnumerator LoadSphereModel(string path)
    {
        yield break;
    }

    public IEnumerator CourseWareLoadUThreeDModel(string path)
    {
        yield break;
    }

    public IEnumerator LoadGame(string path)
    {
        yield break;
    }

    public IEnumerator LoadABBtnGame(string path)
    {
        yield break;
    }

    public void LoadCutOutModel(string path, int markerId)
    {
    }

    public void LoadMXRFBXModel(string path, float scale, string isLoop, string animationName)
    {
    }

    public void OnLineTrack(string[] markerPaths, bool isTrack)
    {
    }

    public IEnumerator EnableCanTapToSwitch()
    {
        yield break;
    }

    public IEnumerator PlaySingleAudioBtnAni()
    {
        yield break;
    }

    public void CaptureVideoInUnity()
    {
    }

    public void StopCapture()
    {
    }

    public IEnumerator GetCapture()
    {
        yield break;
    }

    public void resetOnlineBtnColor()
    {
    }

    public void resetOnlineBtns()
    {
    }
}
