using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Loads, shows and frees the models and buttons of a tracked page and switches the tracker between
/// page tracking and gyro viewing. The page's content lives under LoadModel: its buttons are the
/// children tagged OnLineButton or CustomButton, its models every other child.
/// </summary>
public class MXRSDKFunction : MonoBehaviour
{
    /// <summary>
    /// The shown model has colliders of its own, so taps touch the model rather than switch.
    /// </summary>
    public static bool isModelContainCollider;
    public static bool onlyHaveOneButton;

    public DreamBookModes dreamBookMode;
    /// <summary>
    /// A game waits for its download; LoadResSuc loads the downloaded file as that game.
    /// </summary>
    public bool isGameCallBack;
    /// <summary>
    /// The page's only button is an audio button.
    /// </summary>
    public bool isOnlyAudioBtn;
    public int markerIndex;

    /// <summary>
    /// Marker objects of drawing books and custom books; each carries a LINE_MOVE.
    /// </summary>
    public GameObject DrawBookMarker;
    public GameObject CustomBooksMarker;
    public CustomTouch CustomTouCh;

    /// <summary>
    /// The model button group under review and its buttons (see CustomTouch.LeftButtonEvent).
    /// </summary>
    public GameObject[] ReviewGroupButtons = new GameObject[0];
    public GameObject ReviewSingleBtnGameObj;

    /// <summary>
    /// The page images last handed to the tracker, by marker index.
    /// </summary>
    string[] pageImages = new string[0];
    int captureCount;
    Coroutine videoCapture;

    static Transform LoadModel()
    {
        return GameObject.Find("LoadModel").transform;
    }

    static bool IsButton(GameObject child)
    {
        return child.CompareTag("OnLineButton") || child.CompareTag("CustomButton");
    }

    /// <summary>
    /// 1 shows the model, 2 shows the buttons, 3 hides both. The model is also the custom-book
    /// model where it has been moved off LoadModel (locked to the camera, a sphere) and the 4D
    /// control's model (a little game).
    /// </summary>
    public void ButtonsAndModelsShowControl(int index)
    {
        foreach (Transform child in LoadModel())
        {
            child.gameObject.SetActive(IsButton(child.gameObject) ? index == 2 : index == 1);
        }
        foreach (GameObject model in new[] { GameGlobal.m_gamecontrol.customBookModelGameObject, GameGlobal.m_fourdexperiencecontrol.getFourDModelGameObject })
        {
            if (model != null)
            {
                model.SetActive(index == 1);
            }
        }
    }

    /// <summary>
    /// Destroys the page's buttons and models and forgets the reviewed button group.
    /// </summary>
    public void DestroyUIAndModel()
    {
        DestroyLoadModelChilds();
        ReviewSingleBtnGameObj = null;
        ReviewGroupButtons = new GameObject[0];
    }

    /// <summary>
    /// Destroys everything on the page, buttons included, after emptying the button player's list.
    /// The shared video plane is only ever parked, never destroyed.
    /// </summary>
    public void DestroyLoadModelChilds()
    {
        GameGlobal.m_onlineButtonController.Clear();
        DestroyPageObjects(true);
    }

    /// <summary>
    /// Frees the old book's page: its buttons and models and the bundle loaded last.
    /// </summary>
    public void DestroyModelMemory()
    {
        DestroyUIAndModel();
        ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject);
    }

    /// <summary>
    /// Destroys the models shown from the page's buttons and keeps the buttons, so the next tap on
    /// a model button loads again.
    /// </summary>
    public void DestroyRevertModels()
    {
        DestroyPageObjects(false);
    }

    void DestroyPageObjects(bool withButtons)
    {
        foreach (Transform child in LoadModel())
        {
            if ((withButtons || !IsButton(child.gameObject)) && child.gameObject != GameGlobal.videoTrackingPlane)
            {
                Destroy(child.gameObject);
            }
        }
        ModelOperate.Instance.DestroyModelMemory(GameGlobal.m_gamecontrol.customBookModelGameObject);
        ModelOperate.Instance.DestroyModelMemory(GameGlobal.m_fourdexperiencecontrol.getFourDModelGameObject);
        isModelContainCollider = false;
    }

    /// <summary>
    /// Gyro viewing: the main camera's GyroGameUpdate turns the camera with the phone, so what is
    /// shown stays in view when the page is lost.
    /// </summary>
    public void SwitchToGyroTrackingMode()
    {
        Camera.main.GetComponent<GyroGameUpdate>().enabled = true;
    }

    /// <summary>
    /// Page tracking: the gyro no longer turns the camera (GyroGameUpdate turns it back when
    /// disabled).
    /// </summary>
    public void SwitchToNormalTrackingMode()
    {
        Camera.main.GetComponent<GyroGameUpdate>().enabled = false;
    }

    /// <summary>
    /// Page tracking while a drawing book looks for its pages again: colour AR goes back on, as
    /// PreLoadBookMarker set it for the book (a trained page image turns it off).
    /// </summary>
    public void SwitchToNormalTrackingModeForDrawBookScan()
    {
        SwitchToNormalTrackingMode();
        Globals.TrackOptions.EnableIsColorAR(1);
    }

    /// <summary>
    /// A custom book's model at an absolute path, shown on the page with touch gestures.
    /// </summary>
    public IEnumerator LoadUThreeDModel(string path)
    {
        return ShowModel(path, true, null);
    }

    /// <summary>
    /// A downloaded or linked model at an absolute path, shown like LoadUThreeDModel.
    /// </summary>
    public IEnumerator LoadNormalModel(string path)
    {
        return ShowModel(path, true, null);
    }

    /// <summary>
    /// A plane model lies flat on the page: no gestures turn it (path under the books folder).
    /// </summary>
    public IEnumerator LoadPlaneModel(string path)
    {
        return ShowModel(BookPath(path), false, null);
    }

    /// <summary>
    /// A sphere model surrounds the viewer: it is set round the camera, fixed in the world, and the
    /// gyro turns the camera inside it (path under the books folder).
    /// </summary>
    public IEnumerator LoadSphereModel(string path)
    {
        return ShowModel(BookPath(path), false, sphere =>
        {
            sphere.transform.parent = null;
            sphere.transform.position = Camera.main.transform.position;
            SwitchToGyroTrackingMode();
        });
    }

    /// <summary>
    /// A courseware book's model, viewed freely in gyro view (absolute path).
    /// </summary>
    public IEnumerator CourseWareLoadUThreeDModel(string path)
    {
        return ShowModel(path, true, model => SwitchToGyroTrackingMode());
    }

    /// <summary>
    /// A game bundle (absolute path), played in gyro view. A game not downloaded yet is loaded as a
    /// game once the host has downloaded it.
    /// </summary>
    public IEnumerator LoadGame(string path)
    {
        isGameCallBack = !File.Exists(path);
        yield return StartCoroutine(ShowModel(path, false, game => SwitchToGyroTrackingMode()));
    }

    /// <summary>
    /// A joystick (A/B button) game: like LoadGame; without a gyroscope CamCtrlForAnd moves the main
    /// camera instead (the back paths remove it).
    /// </summary>
    public IEnumerator LoadABBtnGame(string path)
    {
        return ShowModel(path, false, game =>
        {
            SwitchToGyroTrackingMode();
            if (!Camera.main.GetComponent<GyroGameUpdate>().gyroBool)
            {
                Camera.main.gameObject.AddComponent<CamCtrlForAnd>();
            }
        });
    }

    /// <summary>
    /// A cut-out model stands the page's figure up: its renderers take the image of page markerId
    /// (path under the books folder).
    /// </summary>
    public void LoadCutOutModel(string path, int markerId)
    {
        StartCoroutine(ShowModel(BookPath(path), true, cutOut =>
        {
            if (markerId >= 0 && markerId < pageImages.Length)
            {
                StartCoroutine(TexturePageImage(cutOut, pageImages[markerId]));
            }
        }));
    }

    IEnumerator TexturePageImage(GameObject model, string imagePath)
    {
        WWW image = new WWW("file://" + imagePath);
        yield return image;
        foreach (Renderer renderer in model.GetComponentsInChildren<Renderer>(true))
        {
            renderer.material.mainTexture = image.texture;
        }
    }

    /// <summary>
    /// An MXRFBX model (path under the books folder) at the given scale, playing its clip
    /// animationName, again each time it ends when isLoop is "1".
    /// </summary>
    public void LoadMXRFBXModel(string path, float scale, string isLoop, string animationName)
    {
        StartCoroutine(ShowModel(BookPath(path), true, model =>
        {
            model.transform.localScale = Vector3.one * scale;
            Animation animation = model.GetComponentInChildren<Animation>();
            if (animation != null)
            {
                StartCoroutine(PlayClip(animation, animationName, isLoop == "1"));
            }
        }));
    }

    IEnumerator PlayClip(Animation animation, string clipName, bool loop)
    {
        do
        {
            animation.Play(clipName);
            yield return null;
            while (animation != null && animation.isPlaying)
            {
                yield return null;
            }
        }
        while (loop && animation != null);
    }

    static string BookPath(string path)
    {
        return GameGlobal.appPath + GameGlobal.defaultResourcePath + path;
    }

    /// <summary>
    /// Shows the bundle at path as the page's model under LoadModel in place of the one shown
    /// before, as the model that touches and the animation controls go to; placed runs on it
    /// before it is shown. A bundle not on disk yet is the pending download that LoadResSuc loads.
    /// </summary>
    IEnumerator ShowModel(string path, bool withGestures, System.Action<GameObject> placed)
    {
        if (!File.Exists(path))
        {
            GameGlobal.downLoadingModelPath = path;
            GameGlobal.isNormalModel = true;
            GameInteraction.MsgShowDownloadingTips();
            yield break;
        }
        DestroyRevertModels();
        yield return StartCoroutine(ModelOperate.Instance.LoadUThreeDModel(path));
        GameObject model = ModelOperate.Instance.modelGameObject;
        if (model == null)
        {
            yield break;
        }
        model.transform.parent = LoadModel();
        model.transform.localPosition = Vector3.zero;
        model.transform.localEulerAngles = Vector3.zero;
        model.transform.localScale = Vector3.one;
        GameGlobal.m_gamecontrol.setCustomBookModelGameObject = model;
        GameGlobal.m_gamecontrol.setTouchModelRoot = model;
        GameGlobal.m_gamecontrol.AddModelAnimationControl();
        isModelContainCollider = model.GetComponentInChildren<Collider>(true) != null;
        if (withGestures && model.GetComponent<GestureControlForARGyro>() == null)
        {
            model.AddComponent<GestureControlForARGyro>().switchGestureMode(2);
        }
        if (placed != null)
        {
            placed(model);
        }
        ButtonsAndModelsShowControl(1);
    }

    /// <summary>
    /// Hands the page images to the tracker (marker index i is markerPaths[i]) and starts or stops
    /// page tracking.
    /// </summary>
    public void OnLineTrack(string[] markerPaths, bool isTrack)
    {
        pageImages = markerPaths;
        Globals.TrackMgr.LoadMarkers(markerPaths);
        Globals.TrackMgr.RunFrameTrack = isTrack;
    }

    /// <summary>
    /// Half a second later, so the tap that led here does not count, a tap may switch again.
    /// </summary>
    public IEnumerator EnableCanTapToSwitch()
    {
        yield return new WaitForSeconds(0.5f);
        GameGlobal.m_modelclickcontrolforproduct.canTap = true;
    }

    /// <summary>
    /// When the page's only button is an audio button, its record turns again as the buttons come
    /// back.
    /// </summary>
    public IEnumerator PlaySingleAudioBtnAni()
    {
        if (isOnlyAudioBtn)
        {
            foreach (GameObject record in GameObject.FindGameObjectsWithTag("RecordButton"))
            {
                record.GetComponent<UIAnimation>().enabled = true;
            }
        }
        yield break;
    }

    /// <summary>
    /// Records the camera image as a picture every frame (see GetCapture) until StopCapture.
    /// </summary>
    public void CaptureVideoInUnity()
    {
        StopCapture();
        videoCapture = StartCoroutine(CaptureFrames());
    }

    IEnumerator CaptureFrames()
    {
        while (true)
        {
            yield return StartCoroutine(GetCapture());
        }
    }

    public void StopCapture()
    {
        if (videoCapture != null)
        {
            StopCoroutine(videoCapture);
            videoCapture = null;
        }
    }

    /// <summary>
    /// At the end of the frame saves the camera picture as Capture/&lt;n&gt;.png (640x480) and the
    /// tracked page in it as Capture/&lt;n&gt;_page.png (768x768) under the app's data folder,
    /// numbering the pictures from 0.
    /// </summary>
    public IEnumerator GetCapture()
    {
        yield return new WaitForEndOfFrame();
        string path = Application.persistentDataPath + "/Capture/" + captureCount++;
        milpc.MILThread_SaveTexImg(path + "_page.png", 768, 768, Globals.TrackMgr.GetCornersTempValue,
            milpc.MILThread_RequestImgPtrDirect(), 640, 480, path + ".png", 640, 480);
    }

    /// <summary>
    /// Gives every page button its normal (not pressed) picture again.
    /// </summary>
    public void resetOnlineBtnColor()
    {
        foreach (Transform child in LoadModel())
        {
            SetUITextures textures = child.GetComponentInChildren<SetUITextures>(true);
            if (IsButton(child.gameObject) && textures != null)
            {
                textures.SetClickTexture();
            }
        }
    }

    /// <summary>
    /// Puts the page buttons back at rest: normal pictures, records stopped and the buttons jumping
    /// again from the first.
    /// </summary>
    public void resetOnlineBtns()
    {
        resetOnlineBtnColor();
        GameGlobal.m_modelclickcontrolforproduct.StopPlayAudioAnimation();
    }
}
