/*
 * Central controller for an AR book scene. It listens to the tracker's marker and recognition
 * events, keeps the current book mode (dreamBookMode) and per-marker state such as markerId,
 * isShowModel, isTracking and isShowVideo, and sends each event to the mode-specific controllers
 * reached through GameGlobal. Host messages arrive as methods such as LoadBookMarker,
 * ShowFourDModelDetailEvent and the ResetParameterWhenBack variants; they either configure
 * tracking (frame tracking, recognition, NFT size, color AR, scan line) or tear models down and
 * load new ones. A marker appearance runs a coroutine that waits a frame and then either rebuilds
 * buttons for a new marker or restores what is shown for the same one. A loss pins, converts or
 * hides the model depending on lockWhenLost, isZhongShaoFun and gyro state. Many methods copy the
 * mode onto the other controllers, so changing dreamBookMode alone leaves them out of step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;
using System.IO;
using GloBalScript;
using System.Linq;
using UnityEngine.UI;

public class GameControl : MonoBehaviour
{
    /// <summary>
    /// Set true when a type-1 button is clicked in custom-book or word-recognition mode. Marker
    /// appearance clears it. The loss and back handlers read it: while it is true, the reset button
    /// stays active, and back stops audio instead of leaving the scan view.
    /// </summary>
    public bool isNeedOpenShake = false;
    /// <summary>
    /// True while a custom-book marker or recognition is tracked. The appear handlers set it; loss,
    /// the back handlers and the resets clear it. Back handling uses it to decide whether the shake
    /// UI comes back and whether buttons (2) or the scan UI (3) are shown.
    /// </summary>
    public bool isTracking = false;
    /// <summary>
    /// True while a model loaded from a button or course ware is on screen. It selects which appear
    /// coroutine runs, what happens on loss and back, and Update uses it to keep the scan line off.
    /// </summary>
    bool isShowModel = false;
    /// <summary>
    /// Lets other components read and set isShowModel, for example GameOverShowModel and ScanNow,
    /// without touching the private field.
    /// </summary>
    public bool SetIsShowModel { get { return isShowModel; } set { isShowModel = value; } }
    /// <summary>
    /// Written only by OpenOrCloseUpDownRotate: "1" sets it and "0" clears it.
    /// </summary>
    public bool IsCanUpDownRotate = false;
    public bool isRotate = false;
    /// <summary>
    /// Cached in Start from the main camera. Its gyroBool and enabled flags choose between gyro
    /// handling and marker-relative handling when a model is locked, lost or reset. The methods
    /// that read it throw if they run before Start.
    /// </summary>
    private GyroGameUpdate m_gyrogameupdate;

    /// <summary>
    /// Index of the marker whose buttons are currently built, or -1 when there is none. The appear
    /// coroutines compare the incoming index with it: a different index rebuilds buttons, and the
    /// same index only restores what was shown. Setting it to -1 therefore forces a rebuild on the
    /// next appearance.
    /// </summary>
    int markerId = -1;
    /// <summary>
    /// Current book mode; most handlers branch on it. The other controllers keep their own copies,
    /// which the switch methods assign field by field.
    /// </summary>
    public DreamBookModes dreamBookMode;

    /// <summary>
    /// Book identifier received from the host. It keys marker paths, button data and resource
    /// folders; for example, setLinkModelPath builds others/ paths under it.
    /// </summary>
    string bookName = string.Empty;
    public string setBookName { get { return bookName; } set { bookName = value; } }
    /// <summary>
    /// Id of the model button whose model is loaded. OnLineModelButtonClickEvent compares the
    /// clicked id with it to tell a new model from a second click on the same one, so clearing it
    /// makes the next click load again.
    /// </summary>
    public string modelButtonId = string.Empty;
    public string setModeButtonId { set { modelButtonId = value; } }
    /// <summary>
    /// Code of the mode saved before switching into FourDExperienceMode: 0–7 for the book modes and
    /// 8 for course ware. The switch-back methods map it back to a mode; -1, 8 or any other code
    /// falls to the default and restores CustomBooksMode.
    /// </summary>
    int bookMode = -1;
    bool RunCameraForCode = false;

    public bool isNewScanWay = false;
    bool isDealWithScan = false;
    bool isFirstInto = true;
    bool isCutOutModel = false;
    /// <summary>
    /// Recognition indexes at or above this value go to the activation view in
    /// readRecognitionControl; -1 turns that check off.
    /// </summary>
    int ttBookLockIndex = -1;
    /// <summary>
    /// Template number from the host. Values 22, 23 and 24 keep reminder sounds running on a marker
    /// appearance and route lock indexes to m_baikebookcontrol. Value 17 routes marker-change and
    /// enable-track calls to the class schedule controller. Value 21 selects the smaller NFT size
    /// for TaoBao cards.
    /// </summary>
    int templateModeValue;
    public int getTemplateModeValue { get { return templateModeValue; } }
    public int setTemplateModeValue { set { templateModeValue = value; } }
    /// <summary>
    /// Root object that carries the touch-animation settings and controllers;
    /// AddModelAnimationControl and CheckIfNewModelAnimationMode look for components on it, and
    /// NewModelAnimationTouchEvent requires it to be set.
    /// </summary>
    GameObject touchModelRoot;
    public GameObject setTouchModelRoot { set { touchModelRoot = value; } }
    /// <summary>
    /// Set by LostMarkerEvent when the model is pinned to the camera on loss. TrackMarkerEvent
    /// reads it to move the model back under LoadModel when the same marker returns, and then
    /// clears it.
    /// </summary>
    bool isLockModel = false;
    /// <summary>
    /// Model currently shown for a custom book. It moves between LoadModel, the main camera and the
    /// scene root as its marker is found, lost or locked.
    /// </summary>
    public GameObject customBookModelGameObject;
    public GameObject setCustomBookModelGameObject { set { customBookModelGameObject = value; } }


    /// <summary>
    /// Once any marker or recognition has been seen, it stops ContinueToPlaySoundTip from playing
    /// further reminders. ResetParameterCommon clears it.
    /// </summary>
    bool isAlreadyTrackedMarker = false;
    /// <summary>
    /// Step of the reminder chain: steps 0, 1 and 2 play sounds 7, 8 and 9, and step 2 ends the
    /// chain. ShowGuideUITip resets it to 0.
    /// </summary>
    int soundTipIndex = 0;

    /// <summary>
    /// Orientation chosen by MsgGetOfflineOritation, kept so resumeOritation can restore portrait
    /// (true) or landscape-left (false).
    /// </summary>
    bool needResumePortrait = true;

    /// <summary>
    /// When set, losing the marker turns a normal model into a free 4D model and finding the marker
    /// turns it back. Cut-out and plane models are only hidden or shown.
    /// </summary>
    public bool isZhongShaoFun = false;

    /// <summary>
    /// Set when the loaded path contains "_plane". Such a model is muted and hidden on loss and
    /// shown again on reappearance, instead of being converted.
    /// </summary>
    bool isPlaneModel = false;

    /// <summary>
    /// One-shot skip flag: resumeOritation does nothing while it is false and then sets it back to
    /// true.
    /// </summary>
    public bool isNeedChangeScreenOrientation = true;

    /// <summary>
    /// Full path of the model shown after a game. setLinkModelPath builds it, and GameOverShowModel
    /// rewrites it according to the extension in linkModelID.
    /// </summary>
    public string linkModelAllPath = string.Empty;
    public string show_style = "0";
    public string linkModelID = string.Empty;
    /// <summary>
    /// When it is "2", the word-recognition model path is rebuilt under the host's store root from
    /// ResStore_Path. Marker appearance and the back handlers set it back to "1".
    /// </summary>
    public string ResStore_Type = "1"; //1--内置    2--下载
    public string ResStore_Path = string.Empty;
    public string CustomResource_Path = string.Empty;

    bool isNewCode = false;
    public string previewType = "1"; //1:单模型 2：课件 3：二进制

    public string scanningPreviewModeltype = "0";//0：扫描预览 1：模型预览

    /// <summary>
    /// Also serves as the lookup flag for ResetUIPosAndrScale: while it is null, that method finds
    /// every tip object by name and recomputes the screen ratios.
    /// </summary>
    private GameObject fingerTip;

    GameObject scanFrameObj;
    GameObject scanLine;

    /// <summary>
    /// Screen size over the 640x960 reference, with the short side used for width and the long side
    /// for height. A 1080x1920 screen gives 1.6875 and 2.0 in either orientation.
    /// </summary>
    float widthRatio;
    float heightRatio;

    private GameObject AimATUI;
    private GameObject RenZhiAimAtUI;
    private GameObject RecWordTipUI;
    private GameObject TipUI;
    private GameObject DrawBookScanUI;
    private GameObject ScheduleBookTipUI;
    private GameObject ModelPositionTip;

    public  UITipRecWordControl RecWordTipUIGM;
    private bool isDrawBook = false;
    public Material cameraShowMat;

    /// <summary>
    /// 接收状态值时2维码变色
    /// </summary>
    public bool Isrecognition_type = false;
    public bool IsNewBook = false;
  

    /// <summary>
    /// Reference positions and scales of the tip UI in the 640x960 layout. ResetUIPosAndrScale
    /// fills them in when it first finds the objects and multiplies them by the ratios.
    /// </summary>
    private Vector3 fingerTipPos = Vector3.zero;
    private Vector3 fingerTipScl = Vector3.one;
    private Vector3 scanFrameObjPos = Vector3.zero;
    private Vector3 scanFrameObjScl = Vector3.one;
    private Vector3 scanLinePos = Vector3.zero;
    private Vector3 scanLineScl = Vector3.one;
    private Vector3 AimATUIPos = Vector3.zero;
    private Vector3 AimATUIScl = Vector3.one;
    private Vector3 RenZhiAimAtUIPos = Vector3.zero;
    private Vector3 RenZhiAimAtUIScl = Vector3.one;
    private Vector3 RecWordTipUIPos = Vector3.zero;
    private Vector3 RecWordTipUIScl = Vector3.one;
    private Vector3 TipUIObjPos = Vector3.zero;
    private Vector3 TipUIObjScl = Vector3.one;
    private Vector3 DrawBookScanUIObjPos = Vector3.zero;
    private Vector3 DrawBookScanUIObjScl = Vector3.one;
    private Vector3 ScheduleBookTipUIPos = Vector3.zero;
    private Vector3 ScheduleBookTipUIScl = Vector3.one;
    private Vector3 ModelPositionTipPos = Vector3.zero;
    private Vector3 ModelPositionTipScl = Vector3.one;
    /// <summary>
    /// Makes MsgGetOfflineOritation act only on its first call for a draw book.
    /// </summary>
    bool isFirstToDrawBook = true;

    /// <summary>
    /// Gates ShowFingerUITip. It is set from the book's exsit_model field in LoadBookMarker and
    /// from MsgReturnShowTipType.
    /// </summary>
    public bool isNeedShowModelTip = true;
    /// <summary>
    /// Unlock data stored by MsgGetSecurityBookLockedBtn and returned by getLockedBtnListString for
    /// panorama books. The jsonString parameter of LoadBookMarker hides this field but does not
    /// change it.
    /// </summary>
    public string jsonString;

    bool isShowFourDModelDetailEvent = false;

    public GameObject m_GroundButton;
    public string _CWTitleName;

    private string testString = "/storage/emulated/0/DreamBook/test.unity3d";

    /// <summary>
    /// Makes AnliOperation ask the host only once per component lifetime whether anti-aliasing must
    /// be turned off.
    /// </summary>
    bool doNeedCloseAntiAliasing = false;
    private bool NeedCloseAntiAliasing = false;//1 需要关闭  0 不需要关闭

    bool isUpdateNFTStats = false;
    public NftStartValueCrlNGUI mNftStartValueCrl;

    bool isLerpMode = false;

    /// <summary>
    /// Bundle loaded by the first LoadRandomColorEggs call. Later calls instantiate from it without
    /// loading, whatever path they pass.
    /// </summary>
    AssetBundle bundle;
    /// <summary>
    /// True while a marker-tracked video plays; PlayVideo sets it. A marker appearance then
    /// repositions the video instead of rebuilding buttons, and Update keeps the scan line off.
    /// </summary>
    bool isShowVideo = false;
    public GameObject videoGameObject;

    private string currentModelId;

    public GameObject[] LightsInScene;

    /// <summary>
    /// Read from the host in ShowFourDModelDetailEvent. On marker loss it selects
    /// NormalToFourDExperienceModelForSuperEgg over NormalToFourDExperienceModel. The custom-book
    /// back handlers clear it.
    /// </summary>
    public bool isSuperFourD;
    public bool needCloseWordRec;
    public GameObject yaoyiyaoUI;
    public GameObject ScanUI;
    public string scanningPreviewModelpath;
    public bool isCWModel;
    public FadeInOut m_Fade;
    public bool isShowBtnList;
    /// <summary>
    /// When set, back returns to the word button list instead of scanning, and
    /// ResetCustomBooksWhenShowModel leaves the scan line and frame tracking off.
    /// </summary>
    public bool isMoreBtn;
    public bool isModelLoading;
    [NonSerialized]
    public bool isHeng;
    public Material bm_BoneLine;
    public Material bm_Transparent;
    public bool canscan;
    public int kejianBtnCount;

    /// <summary>
    /// Shared layout switch for ResetUIPosAndrScale: true applies the landscape layout once and is
    /// then cleared, and false applies the portrait reset.
    /// </summary>
    public static bool canChange = false;

    /// <summary>
    /// Caches the gyro component from the main camera. The tracker handlers, loss handling and the
    /// back handlers rely on it.
    /// </summary>
    void Start()
    {
        m_gyrogameupdate = Camera.main.GetComponent<GyroGameUpdate>();
        Debug.Log("==streamAssets==" + Application.streamingAssetsPath);
        isUpDownRotate = false;
    }

    /// <summary>
    /// Subscribes to the tracker's static events. OnDisable removes the same four handlers, so a
    /// disabled component receives none.
    /// </summary>
    void OnEnable()
    {
        TrackerEvents.WhenMarkerAppear += markerAppearControl;
        TrackerEvents.WhenMarkerDisappear += markerDisappearControl;
        TrackerEvents.WhenReadRecognitionEvent += readRecognitionControl;
        TrackerEvents.WhenReadRecognitionLostEvent += readRecognitionLostControl;
    }

    void OnDisable()
    {
        TrackerEvents.WhenMarkerAppear -= markerAppearControl;
        TrackerEvents.WhenMarkerDisappear -= markerDisappearControl;
        TrackerEvents.WhenReadRecognitionEvent -= readRecognitionControl;
        TrackerEvents.WhenReadRecognitionLostEvent -= readRecognitionLostControl;
    }

    /// <summary>
    /// Recognition counterpart of markerAppearControl, active only in CustomBooksMode. It stops
    /// reminder sounds, plays sound 5, marks tracking and sends the index to the host. Locked
    /// indexes open the activation view; other indexes always take the no-model path, whatever
    /// isShowModel or isShowVideo hold.
    /// </summary>
    void readRecognitionControl(int RecognitionID)
    {
        if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {

            isAlreadyTrackedMarker = true;
            StopAllSoundTip();
            GameGlobal.m_soundcontrol.soundPlayByIndex(5);
            isTracking = true;
            int markerIdTemp = RecognitionID;
            GameInteraction.MsgSetCurMarkerIndex(markerIdTemp);
            // With ttBookLockIndex 4, indexes 4 and above call MsgGoToActiveView and index 3
            // builds buttons. With -1, the first condition fails and every index builds buttons.
            if (ttBookLockIndex > -1 && markerIdTemp >= ttBookLockIndex)
            {
                GameInteraction.MsgGoToActiveView();
            }
            else
            {
                StartCoroutine(markerAppearWhenIsNotShowModel(markerIdTemp));
            }
        }
    }

    /// <summary>
    /// Clears the host's current marker with -1 and calls ButtonsAndModelsShowControl(3), the same
    /// call the other loss paths make. Recognition losses in other modes are ignored.
    /// </summary>
    void readRecognitionLostControl(int RecognitionID)
    {
        if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            GameInteraction.MsgSetCurMarkerIndex(-1);
            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
        }
    }

    /// <summary>
    /// Last marker index accepted by markerAppearControl. LoadResSuc compares the index string of a
    /// finished download with it.
    /// </summary>
    public int currentMarkerIdTemp;

    /// <summary>
    /// Entry point for a marker found by the tracker. It re-enables model clicks in every mode. In
    /// CustomBooksMode it rejects locked markers, records the index with the host, resets the
    /// resource-store fields and stops if the host has no data. It then starts one of three
    /// coroutines: video shown, no model shown, or model shown.
    /// </summary>
    void markerAppearControl(TrackerMarker Marker)
    {
        Debug.Log("==markerAppearControl=dreamBookMode===" + dreamBookMode);

        // A new appearance cancels any pending shake, so a later loss hides the reset button
        // again.
        isNeedOpenShake = false;

        GameGlobal.m_modelclickcontrolforproduct.canClickModel = true;

        // Templates 22, 23 and 24 keep their tip sounds and leave isAlreadyTrackedMarker
        // unchanged, so their reminder chain may continue.
        if (templateModeValue != 22 && templateModeValue != 23 && templateModeValue != 24)
        {
            isAlreadyTrackedMarker = true;
            StopAllSoundTip();
        }

        if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            GameGlobal.m_soundcontrol.soundPlayByIndex(5);
            isTracking = true;
            int markerIdTemp = Marker.Index;
            Debug.Log("==markerIdTemp=zzz=" + Marker.Index);
            bool isMarkerLockTemp = GameInteraction.MsgGetMarkerIsLocked(markerIdTemp);
            // A locked marker shows nothing: the scan line and frame tracking stop and the index
            // is not recorded. Tracking only resumes through a call that turns it back on, such as
            // EnableNFTRecog.
            if (isMarkerLockTemp)
            {
                GameGlobal.m_linemove.enabled = false;
                Globals.TrackMgr.RunFrameTrack = false;
                Debug.Log("tz---1111");
                return;
            }
            currentMarkerIdTemp = Marker.Index;
            GameGlobal.m_mxrsdkfunction.markerIndex = Marker.Index;
            GameInteraction.MsgSetCurMarkerIndex(markerIdTemp);
            GameInteraction.MsgSetDownloadMarkerIndex(markerIdTemp);
            Debug.Log("====MsgSetDownloadMarkerIndex=====" + markerIdTemp);
            // Each appearance starts from built-in resources; paths left from an earlier download
            // are cleared before the host can set new ones.
            ResStore_Type = "1";
            CustomResource_Path = string.Empty;
            ResStore_Path = string.Empty;
            bool isMarkerNotExist = GameInteraction.MsgIsMarkerNotExist(markerIdTemp);
            // The host reports when it has no data for this marker; MsgIsNoData is sent and no
            // coroutine starts.
            if (isMarkerNotExist)
            {
                GameInteraction.MsgIsNoData();
                return;
            }
            if (isShowVideo)
            {
                // Cleared so the video path is not also handled as a shown model.
                isShowModel = false;
                StartCoroutine(markerAppearWhenIsShowVideo(markerIdTemp));
            }
            else
            {
                Debug.Log("====isShowModel====" + isShowModel);

                if (!isShowModel)
                {
                    StartCoroutine(markerAppearWhenIsNotShowModel(markerIdTemp));
                }
                else
                {
                    StartCoroutine(markerAppearWhenIsShowModel(markerIdTemp));
                }
            }

        }
    }

    /// <summary>
    /// Handles loss of a tracked marker. In CustomBooksMode it stops the online button controller,
    /// then hides and resets the video plane, resets the scan and shake UI and spine animation, or
    /// hands a shown model to LostMarkerEvent (except in the TwoStageNode course ware). In DIY
    /// mode, with gyro on it switches to gyro tracking; with gyro off it parks the model at the
    /// scene root at five times scale.
    /// </summary>
    void markerDisappearControl(TrackerMarker Marker)
    {
        Debug.Log("===markerDisappearControl===" + dreamBookMode);
        if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {

            GameGlobal.m_onlineButtonController.Stop();

            isTracking = false;
            Debug.Log("=333=");

            if (isShowVideo)
            {
                GameGlobal.videoTrackingPlane.GetComponent<MeshRenderer>().enabled = false;
                GameGlobal.m_linemove.enabled = true;
                GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
                isTracking = false; 
                resetVideoPlane();
                GameInteraction.MsgDisActiveResetButton();

                Debug.Log("==MsgDisActiveResetButton==");
            }
            else if (!isShowModel)
            {
                Debug.Log("==未显示模型时丢失111==");
                // While a shake is pending, the reset button stays active.
                if (!isNeedOpenShake)
                {
                    GameInteraction.MsgDisActiveResetButton();
                }
                yaoyiyaoUI.SetActive(false);
                GameGlobal.m_yaoyiyaoscript.reset(false);
                GameInteraction.MsgSetCurMarkerIndex(-1);
                GameGlobal.m_linemove.enabled = true;
                GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
                SpineAnimationHelper.Instance.StopSpineAnimaionAudio();
                SpineAnimationHelper.Instance.Stop();

            }
            else
            {
                Debug.Log("==显示模型时丢失111==");
                // The TwoStageNode course ware keeps its model where it is when the marker is
                // lost.
                if (!GameGlobal.m_NewCourseWareControl.courseWareMode.Equals(NewCourseWareModes.TwoStageNode))
                {
                    Debug.Log("Lost model");
                    LostMarkerEvent();
                }
            }
        }
        else if (dreamBookMode.Equals(DreamBookModes.DIY))
        {
            if (m_gyrogameupdate.gyroBool)
            {
                // With gyro on, the DIY model keeps following the device: marker tracking is
                // marked off, gyro tracking mode starts and movement is allowed.
                Globals.TrackMgr.isTracking = false;
                GameGlobal.m_mxrsdkfunction.SwitchToGyroTrackingMode();
                GameGlobal.canMove = true;
                isLerpMode = false;
            }
            else
            {
                // Without gyro, the model is detached from the marker and left at the world origin
                // with scale 5.
                customBookModelGameObject.transform.parent = null;
                customBookModelGameObject.transform.localScale = Vector3.one * 5;
                customBookModelGameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
                customBookModelGameObject.transform.localPosition = new Vector3(0, 0, 0);
            }
        }

    }

    /// <summary>
    /// Handles an appearance while no model is shown. The scan line goes off first, and yielding an
    /// int waits one frame, as yield return null does.
    /// </summary>
    IEnumerator markerAppearWhenIsNotShowModel(int markerIdTemp)
    {
        GameGlobal.m_linemove.enabled = false;
        yield return 5;

        // A different marker discards the previous marker's bubble, download paths, buttons, video
        // and audio, records the new index and builds its buttons. The same marker only shows its
        // buttons again (2), rereads them and replays the single-audio button animation.
        if (markerId != markerIdTemp)
        {
            GameInteraction.MsgHideResetBubble();
            resetModelPath();
            resetBtn();
            modelButtonId = string.Empty;
            isCutOutModel = false;
            isPlaneModel = false;
            resetVideoPlane();
			GameInteraction.MsgStopAllAudio();
            markerId = markerIdTemp;
            InstantiateTrackButtons(markerId);
        }
        else
        {
            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(2);
            GameGlobal.m_vxmlparse.ReadSameMarkerButton(markerId);
            StartCoroutine(GameGlobal.m_mxrsdkfunction.PlaySingleAudioBtnAni());
        }

    }

    /// <summary>
    /// Handles an appearance while a model is shown, after the same one-frame wait. A new marker
    /// abandons the model and rebuilds buttons after half a second in
    /// InstantiateTrackNormalButtons. The same marker makes TrackMarkerEvent put the model back on
    /// it.
    /// </summary>
    IEnumerator markerAppearWhenIsShowModel(int markerIdTemp)
    {
        GameGlobal.m_linemove.enabled = false;
        yield return 5;
        if (markerId != markerIdTemp)
        {
            GameInteraction.MsgHideResetBubble();
            resetBtn();
            resetModelPath();
            isCutOutModel = false;
            isPlaneModel = false;
            GameInteraction.MsgStopAllAudio();
            markerId = markerIdTemp;
            modelButtonId = string.Empty;
            // Cleared so a later TrackMarkerEvent does not re-parent the abandoned model.
            isLockModel = false;
            StartCoroutine(InstantiateTrackNormalButtons(markerId));
        }
        else
        {
            TrackMarkerEvent();
        }

    }

    /// <summary>
    /// Undoes what LostMarkerEvent did when the same marker returns. A locked model goes back under
    /// LoadModel at an identity local transform and gets a fresh GestureControlForARGyro, switched
    /// to mode 3 when gyro is off. In the isZhongShaoFun case, plane models become audible and
    /// visible again and normal models leave the 4D state.
    /// </summary>
    void TrackMarkerEvent()
    {

        GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(1);

        if (isLockModel)
        {
            if (customBookModelGameObject != null)
            {
                GestureControlForARGyro t_gameControlForARGyro = customBookModelGameObject.GetComponent<GestureControlForARGyro>();
                if (t_gameControlForARGyro != null)
                {
                    Destroy(t_gameControlForARGyro);
                }

                // Without a LoadModel object the model keeps its current parent (the camera after
                // a lock) and only its local transform is reset.
                GameObject loadModel = GameObject.Find("LoadModel");
                if (loadModel != null)
                {
                    customBookModelGameObject.transform.parent = loadModel.transform;
                }
                customBookModelGameObject.transform.localPosition = Vector3.zero;
                customBookModelGameObject.transform.localEulerAngles = Vector3.zero;
                customBookModelGameObject.transform.localScale = Vector3.one;


                if (m_gyrogameupdate.gyroBool)
                {

                    customBookModelGameObject.AddComponent<GestureControlForARGyro>();
                }
                else
                {
                    customBookModelGameObject.AddComponent<GestureControlForARGyro>();
                    GestureControlForARGyro t_gestureControlForARGyro = customBookModelGameObject.GetComponent<GestureControlForARGyro>();
                    if (t_gestureControlForARGyro != null)
                    {
                        t_gestureControlForARGyro.switchGestureMode(3);
                    }
                }
                isLockModel = false;
            }
        }
        else if (isZhongShaoFun)
        {
            if (isPlaneModel && customBookModelGameObject)
            {
                SoundControl.setSoundVolumeByModel(customBookModelGameObject, 1);
                ModelControl.modelMaterialsSetVisible(customBookModelGameObject, true);
                ModelControl.modelParticleRendererSetVisible(customBookModelGameObject, true);
            }

            // Normal models are converted back from 4D. Cut-out and plane models show their
            // buttons (1) and keep the scan line off, but only when gyro update is disabled.
            if (!isCutOutModel && !isPlaneModel)
            {
                ResetFourDExperienceModelToNormal();
            }
            else if (!m_gyrogameupdate.enabled)
            {
                GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(1);
                GameGlobal.m_linemove.enabled = false;
            }
        }
    }

    /// <summary>
    /// Loss entry for callers outside the tracker events. Without a model it clears the marker
    /// index and brings back scanning (scan line on, state 3); with a model it defers to
    /// LostMarkerEvent.
    /// </summary>
    public void LostEventWhenTracking()
    {
        isTracking = false;
        if (!isShowModel)
        {
            GameInteraction.MsgSetCurMarkerIndex(-1);
            GameGlobal.m_linemove.enabled = true;
            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
        }
        else
        {
            LostMarkerEvent();
        }
    }

    /// <summary>
    /// Decides what happens to a shown model when its marker is lost. If the model's MHS_TOUCHEVENT
    /// setting asks for lockWhenLost, the model is pinned to the camera. Otherwise, with
    /// isZhongShaoFun, plane models are muted and hidden and normal models become free 4D models.
    /// In the remaining cases, and only while gyro update is disabled, the marker index is cleared
    /// and scanning UI returns.
    /// </summary>
    public void LostMarkerEvent()
    {
        bool lockWhenLost = false;
        if (customBookModelGameObject != null)
        {
            MHS_TOUCHEVENT t_mhsTouchEvent = customBookModelGameObject.GetComponent<MHS_TOUCHEVENT>();
            if (t_mhsTouchEvent != null)
            {
                lockWhenLost = t_mhsTouchEvent.setting.lockWhenLost;
            }
        }
        Debug.Log("===lockWhenLost===" + lockWhenLost);
        // A pinned model becomes a child of the main camera with the local position, rotation and
        // scale stored in the setting, so it stays fixed on screen. Its gesture component is
        // removed in both gyro states, and TrackMarkerEvent adds a new one.
        if (lockWhenLost)
        {
            if (customBookModelGameObject != null)
            {
                isLockModel = true;
                MHS_TOUCHEVENT t_mhsTouchEvent = customBookModelGameObject.GetComponent<MHS_TOUCHEVENT>();
                MHS_Setting setting = t_mhsTouchEvent.setting;
                Vector3 pos = setting.pos;
                Vector3 rotation = setting.rotation;
                Vector3 vecscale = setting.scale;

                if (!m_gyrogameupdate.gyroBool)
                {
                    GestureControlForARGyro t_gestureControlForARGyro = customBookModelGameObject.GetComponent<GestureControlForARGyro>();
                    if (t_gestureControlForARGyro != null)
                    {
                        Destroy(t_gestureControlForARGyro);
                    }
                }
                else
                {
                    GestureControlForARGyro t_gestureControlForARGyro = customBookModelGameObject.GetComponent<GestureControlForARGyro>();
                    if (t_gestureControlForARGyro != null)
                    {
                        Destroy(t_gestureControlForARGyro);
                    }
                }
                customBookModelGameObject.transform.parent = Camera.main.transform;
                customBookModelGameObject.transform.localPosition = pos;
                customBookModelGameObject.transform.localEulerAngles = rotation;
                customBookModelGameObject.transform.localScale = vecscale;

            }
        }
        else if (isZhongShaoFun)
        {
            if (isPlaneModel && customBookModelGameObject)
            {
                SoundControl.setSoundVolumeByModel(customBookModelGameObject, 0);
                ModelControl.modelMaterialsSetVisible(customBookModelGameObject, false);
                ModelControl.modelParticleRendererSetVisible(customBookModelGameObject, false);
            }

            // Cut-out and plane models are not converted; they only bring back scanning, and only
            // when gyro update is off.
            if (!isCutOutModel && !isPlaneModel)
            {

                // isSuperFourD, read from the host when the 4D detail view opened, selects the
                // variant that also adds multi-view control.
                if (isSuperFourD)
                {
                    Debug.Log("==NormalToFourDExperienceModelForSuperEgg==");
                    NormalToFourDExperienceModelForSuperEgg();
                }
                else
                {
                    Debug.Log("==NormalToFourDExperienceModel==");
                    NormalToFourDExperienceModel();
                }
            }
            else if (!m_gyrogameupdate.enabled)
            {
                GameInteraction.MsgSetCurMarkerIndex(-1);

                GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
                GameGlobal.m_linemove.enabled = true;
            }

        }
        else
        {
            if (!m_gyrogameupdate.enabled)
            {
                GameInteraction.MsgSetCurMarkerIndex(-1);

                GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
                GameGlobal.m_linemove.enabled = true;
            }
        }
    }

    /// <summary>
    /// Prepares the shown model for free 4D viewing. It makes sure a SetModelTransform exists, then
    /// adds gesture control: with gyro it enables gyro support and adds MultiViewControl; without
    /// gyro it uses gesture mode 3. It then adds FourDExperienceModelControl and initialises its
    /// transform. Unlike NormalToFourDExperienceModel, it does not null-check the model and does
    /// not touch the NFT switch.
    /// </summary>
    void NormalToFourDExperienceModelForSuperEgg()
    {
        SetModelTransform t_SetModelTransform = customBookModelGameObject.GetComponent<SetModelTransform>();
        if (t_SetModelTransform == null)
        {
            customBookModelGameObject.AddComponent<SetModelTransform>();
            t_SetModelTransform = customBookModelGameObject.GetComponent<SetModelTransform>();
        }
        if (m_gyrogameupdate.gyroBool)
        {
            customBookModelGameObject.AddComponent<GestureControlForARGyro>();
            t_SetModelTransform.setIsSupportGyro = true;
            // MultiViewControl is added only in the gyro case, and it counts its views right after
            // being added.
            customBookModelGameObject.AddComponent<MultiViewControl>();
            MultiViewControl t_multiviewcontrol = customBookModelGameObject.GetComponent<MultiViewControl>();
            if (t_multiviewcontrol != null)
            {
                t_multiviewcontrol.ReadMultiViewObjectsCount();
            }
        }
        else
        {
            customBookModelGameObject.AddComponent<GestureControlForARGyro>();
            GestureControlForARGyro t_gestureControlForARGyro = customBookModelGameObject.GetComponent<GestureControlForARGyro>();
            if (t_gestureControlForARGyro != null)
            {
                t_gestureControlForARGyro.switchGestureMode(3);
            }

            t_SetModelTransform.setIsSupportGyro = false;
        }

        customBookModelGameObject.AddComponent<FourDExperienceModelControl>();

        FourDExperienceModelControl t_fourDExperienceModelControl = customBookModelGameObject.GetComponent<FourDExperienceModelControl>();
        if (t_fourDExperienceModelControl != null)
        {
            Debug.Log("zzz");
            Debug.Log("===transform.parent==zzz=" + transform.parent);
            Debug.Log("===transform.parent==ccc=" + transform.localPosition);
            Debug.Log("===transform.parent==xxx=" + transform.position);
            transform.SetParent(null);
            t_fourDExperienceModelControl.InitModelTransformRotAndScale();
        }
    }

    /// <summary>
    /// Converts the shown model for 4D viewing. With gyro, its transform is reinitialised in place.
    /// Without gyro, ARToFourDExperience is used and the gesture component is flagged
    /// isNormalToFourDMode; ResetFourDExperienceModelToNormal clears that flag. It ends with
    /// VideoPlaneControl.openOrCloseNFT.
    /// </summary>
    void NormalToFourDExperienceModel()
    {
        if (customBookModelGameObject != null)
        {
            SetModelTransform t_SetModelTransform = customBookModelGameObject.GetComponent<SetModelTransform>();
            if (t_SetModelTransform == null)
            {
                customBookModelGameObject.AddComponent<SetModelTransform>();
                t_SetModelTransform = customBookModelGameObject.GetComponent<SetModelTransform>();
            }
            customBookModelGameObject.AddComponent<FourDExperienceModelControl>();
            FourDExperienceModelControl t_fourDExperienceModelControl = customBookModelGameObject.GetComponent<FourDExperienceModelControl>();
            if (t_fourDExperienceModelControl != null)
            {
                if (m_gyrogameupdate.gyroBool)
                {
                    t_fourDExperienceModelControl.InitModelTransformRotAndScale();
                }
                else
                {
                    t_fourDExperienceModelControl.ARToFourDExperience();
                }
            }
        }

        // The flag is set only without gyro, matching the only case in which
        // ResetFourDExperienceModelToNormal clears it.
        if (!m_gyrogameupdate.gyroBool && customBookModelGameObject != null)
        {
            GestureControlForARGyro t_gestureControlForARGyro = customBookModelGameObject.GetComponent<GestureControlForARGyro>();
            if (t_gestureControlForARGyro != null)
            {
                t_gestureControlForARGyro.isNormalToFourDMode = true;
            }
        }
        VideoPlaneControl.Instance.openOrCloseNFT();
    }

    /// <summary>
    /// Reverse of NormalToFourDExperienceModel. It removes FourDExperienceModelControl and moves
    /// the model under LoadModel at the origin; the rotation is reset only without gyro, so a gyro
    /// model keeps its current orientation. If LoadModel cannot be found, the model is left where
    /// it is, but the gesture flag is still cleared.
    /// </summary>
    void ResetFourDExperienceModelToNormal()
    {
        if (customBookModelGameObject != null)
        {
            GameObject loadModel = GameObject.Find("LoadModel");
            if (loadModel != null)
            {
                FourDExperienceModelControl t_fourDExperienceModelControl = customBookModelGameObject.GetComponent<FourDExperienceModelControl>();
                if (t_fourDExperienceModelControl != null)
                {
                    Destroy(t_fourDExperienceModelControl);
                }

                customBookModelGameObject.transform.parent = loadModel.transform;
                customBookModelGameObject.transform.localPosition = Vector3.zero;
                if (!m_gyrogameupdate.gyroBool)
                {
                    customBookModelGameObject.transform.localEulerAngles = Vector3.zero;
                }

            }
        }

        if (!m_gyrogameupdate.gyroBool)
        {
            Debug.Log("===ResetFourDExperienceModelToNormal===");
            if (customBookModelGameObject != null)
            {
                Debug.Log("===ResetFourDExperienceModelToNormal=111==");
                if (customBookModelGameObject.GetComponent<GestureControlForARGyro>() != null)
                {
                    Debug.Log("===ResetFourDExperienceModelToNormal=222==");
                    GestureControlForARGyro t_gestureControlForARGyro = customBookModelGameObject.GetComponent<GestureControlForARGyro>();
                    if (t_gestureControlForARGyro != null)
                    {
                        Debug.Log("===ResetFourDExperienceModelToNormal=333==");
                        t_gestureControlForARGyro.isNormalToFourDMode = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only colliders named "CutOut" react. They get an iTween punch rotation of 60 degrees about z
    /// lasting 5 seconds, and their clip starts only if it is not already playing, so repeated taps
    /// do not restart the sound.
    /// </summary>
    public void TouchModelCutOut(GameObject colliderObject)
    {
        if (colliderObject.name.Equals("CutOut"))
        {
            iTween.PunchRotation(colliderObject, iTween.Hash("amount", new Vector3(0, 0, 60), "time", 5));
            AudioSource t_audiosource = colliderObject.GetComponent<AudioSource>();
            if (t_audiosource != null && t_audiosource.clip != null)
            {
                if (!t_audiosource.isPlaying)
                {
                    t_audiosource.Play();
                }
            }
        }

    }

    /// <summary>
    /// Routes a collider touch. If touchModelRoot carries either new animation controller, that
    /// controller handles it; otherwise the model's MHS_TOUCHEVENT does. With neither, the touch is
    /// ignored.
    /// </summary>
    public void TouchModelColliderEventMHS(String colliderName)
    {
        if (GameGlobal.m_gamecontrol.CheckIfNewModelAnimationMode())
        {
            GameGlobal.m_gamecontrol.NewModelAnimationTouchEvent(colliderName);
        }
        else
        {
            if (customBookModelGameObject != null)
            {
                MHS_TOUCHEVENT t_mhsTouchEvent = customBookModelGameObject.GetComponent<MHS_TOUCHEVENT>();
                if (t_mhsTouchEvent != null)
                {
                    t_mhsTouchEvent.TouchModelEvent(colliderName);
                }
            }
        }
    }

    /// <summary>
    /// Shared tail of every reset. It clears tip UI and sounds, resets per-marker flags (markerId
    /// to -1, isShowModel, modelButtonId, lock, cut-out and plane flags), then asks each mode
    /// controller to reset. Four of those resets are coroutines that finish on later frames, after
    /// this method has returned. The magic mirror reset runs only in that mode.
    /// </summary>
    void ResetParameterCommon()
    {
        Debug.Log("ResetParameterCommon111");
        RenZhiKaAimAtControl.instance.SetAimAtUITex(-1);
        Debug.Log("ResetParameterCommon222");
        isAlreadyTrackedMarker = false;
        Debug.Log("ResetParameterCommon333");
        StopAllSoundTip();
        HideFingerUITip();
        Debug.Log("ResetParameterCommon444");
        isTracking = false;
        // markerId -1 makes the next appearance of any marker, including the previous one, rebuild
        // its buttons.
        markerId = -1;
        isShowModel = false;
        modelButtonId = string.Empty;
        MXRSDKFunction.onlyHaveOneButton = false;
        isLockModel = false;
        isCutOutModel = false;
        isPlaneModel = false;
        Debug.Log("ResetParameterCommon555");

        GetComponent<PointControl>().resetPara();
        Debug.Log("ResetParameterCommon666");
        GameGlobal.m_ScanCoverToBookControl.ScanCoverResetParameter();
        Debug.Log("ResetParameterCommon777");
        StartCoroutine(GameGlobal.m_drawbookcontrol.DrawBookResetParameter());
        Debug.Log("ResetParameterCommonaaa");
        GameGlobal.m_fourdexperiencecontrol.FourDExperienceResetParameter();
        Debug.Log("ResetParameterCommonsss");
        GameGlobal.m_wordrecognitioncontrol.WordRecognitionResetParameter();
        Debug.Log("ResetParameterCommonddd");
        GameGlobal.m_WordRecognitionControlForBtnList.WordRecognitionResetParameter();
        Debug.Log("ResetParameterCommonfff");
        StartCoroutine(GameGlobal.m_baikebookcontrol.BaiKeBookResetParameter());
        Debug.Log("ResetParameterCommonggg");
        StartCoroutine(GameGlobal.m_classschedulecontrol.ClassScheduleResetParameter());
        Debug.Log("ResetParameterCommonhhh");
        if (dreamBookMode.Equals(DreamBookModes.MagicMirrorMode))
        {
            GameGlobal.m_magicMirrorBookControl.MagicMirrorBookResetParameter();
            Debug.Log("ResetParameterCommonjjj");
        }
        StartCoroutine(GameGlobal.m_courseWareControl.CourseWareResetParameter());
        Debug.Log("ResetParameterCommonkkk");
    }

    /// <summary>
    /// Full reset before a book loads. Recognition, frame tracking and the scan line stop, the
    /// previous marker's model memory is freed and bookName is forgotten, so PreLoadBookMarker must
    /// set it again.
    /// </summary>
    void ResetParameter()
    {
        Globals.TrackMgr.RunRecognition = false;
        Globals.TrackMgr.RunFrameTrack = false;
        GameGlobal.m_linemove.enabled = false;

        DestroyOldMarker();
        bookName = string.Empty;
        ResetParameterCommon();
    }

    /// <summary>
    /// Reset used before showing a 4D model. Unlike ResetParameter it leaves recognition running
    /// and keeps bookName, and it destroys buttons and model through DestroyUIAndModel.
    /// </summary>
    void ResetParameterWhenFourDExperience()
    {
        Globals.TrackMgr.RunFrameTrack = false;
        GameGlobal.m_linemove.enabled = false;
        GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
        ResetParameterCommon();
    }

    /// <summary>
    /// Same as the 4D reset except that frame tracking is left in its current state.
    /// </summary>
    void ResetParameterWhenCW()
    {
        GameGlobal.m_linemove.enabled = false;
        GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
        ResetParameterCommon();
    }

    /// <summary>
    /// Same steps as ResetParameterWhenFourDExperience.
    /// </summary>
    void ResetParameterWhenScan()
    {
        Globals.TrackMgr.RunFrameTrack = false;
        GameGlobal.m_linemove.enabled = false;
        GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
        ResetParameterCommon();
    }

    void LeaveOnLineGame()
    {
        ResetParameter();
    }

    /// <summary>
    /// Called when leaving live tracking; it first resets for 4D. In one of the eight book modes it
    /// saves that mode as a bookMode code 0–7. In FourDExperienceMode it restores the saved mode
    /// and copies it to every mode-aware controller. Other modes, such as CourseWareMode, leave
    /// bookMode unchanged. For example, a call in PuzzleMode stores 2, and a later call in 4D mode
    /// maps 2 back to PuzzleMode.
    /// </summary>
    void WhenSwitchOnLineToOffline()
    {

        lock (this)
        {
            ResetParameterWhenFourDExperience();
            if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
            {
                bookMode = 0;
            }
            else if (dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
            {
                bookMode = 1;
            }
            else if (dreamBookMode.Equals(DreamBookModes.PuzzleMode))
            {
                bookMode = 2;
            }
            else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
            {
                bookMode = 3;
            }
            else if (dreamBookMode.Equals(DreamBookModes.TaoBaoCardMode))
            {
                bookMode = 4;
            }
            else if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
            {
                bookMode = 5;
            }
            else if (dreamBookMode.Equals(DreamBookModes.ClassScheduleMode))
            {
                bookMode = 6;
            }
            else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
            {
                bookMode = 7;
            }
            else if (dreamBookMode.Equals(DreamBookModes.FourDExperienceMode))
            {
                // Codes outside 0–7 fall to the default case and restore CustomBooksMode.
                DreamBookModes t_dreamBookMode = DreamBookModes.CustomBooksMode;
                switch (bookMode)
                {
                    case 0:
                        t_dreamBookMode = DreamBookModes.CustomBooksMode;
                        break;
                    case 1:
                        t_dreamBookMode = DreamBookModes.DrawBooksMode;
                        break;
                    case 2:
                        t_dreamBookMode = DreamBookModes.PuzzleMode;
                        break;
                    case 3:
                        t_dreamBookMode = DreamBookModes.WordRecognitionMode;
                        break;
                    case 4:
                        t_dreamBookMode = DreamBookModes.TaoBaoCardMode;
                        break;
                    case 5:
                        t_dreamBookMode = DreamBookModes.BaiKeBookMode;
                        break;
                    case 6:
                        t_dreamBookMode = DreamBookModes.ClassScheduleMode;
                        break;
                    case 7:
                        t_dreamBookMode = DreamBookModes.WordRecognitionModeForBtnList;
                        break;
                    default:
                        break;
                }
                dreamBookMode = t_dreamBookMode;
                GameGlobal.m_puzzlecontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_taobaocardmodelcontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_baikebookcontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_classschedulecontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_fourdexperiencecontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_mxrsdkfunction.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_modelclickcontrolforproduct.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_wordrecognitioncontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_WordRecognitionControlForBtnList.dreamBookMode = t_dreamBookMode;
            }
        }
    }

    /// <summary>
    /// Resumes tracking for the current mode. Custom, puzzle and TaoBao books turn frame tracking
    /// on with color AR off, and only custom books show the scan line. BaiKe and class schedule
    /// books run their retrack reset and restart recognition. From FourDExperienceMode, the saved
    /// bookMode is restored as in WhenSwitchOnLineToOffline, recognition is also enabled for codes
    /// 5 and 6, and frame tracking is turned on whatever mode comes back.
    /// </summary>
    void WhenSwitchOfflineToOnLine()
    {
        if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            GameGlobal.m_linemove.enabled = true;
            Globals.TrackOptions.EnableIsColorAR(0);
            Globals.TrackMgr.RunFrameTrack = true;
            Debug.Log("==WhenSwitchOfflineToOnLine=MsgShowARTipToast=11");
        }
        else if (dreamBookMode.Equals(DreamBookModes.PuzzleMode))
        {
            GameGlobal.m_linemove.enabled = false;
            Globals.TrackOptions.EnableIsColorAR(0);
            Globals.TrackMgr.RunFrameTrack = true;
        }
        else if (dreamBookMode.Equals(DreamBookModes.TaoBaoCardMode))
        {
            GameGlobal.m_linemove.enabled = false;
            Globals.TrackOptions.EnableIsColorAR(0);
            Globals.TrackMgr.RunFrameTrack = true;
        }
        else if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            StartCoroutine(GameGlobal.m_baikebookcontrol.BaiKeBookResetParameterWhenReTrack());
            Globals.TrackMgr.RunRecognition = true;
            if (GameGlobal.isSpecialMode)
            {
                Debug.Log("==WhenSwitchOfflineToOnLine=MsgShowARTipToast=22");
            }
        }
        else if (dreamBookMode.Equals(DreamBookModes.ClassScheduleMode))
        {
            StartCoroutine(GameGlobal.m_classschedulecontrol.ClassScheduleResetParameterWhenReTrack());
            Globals.TrackMgr.RunRecognition = true;
        }
        else if (dreamBookMode.Equals(DreamBookModes.FourDExperienceMode))
        {
            // The 4D reset runs before the restore, so the restored mode starts with no buttons or
            // model.
            ResetParameterWhenFourDExperience();

            if (dreamBookMode.Equals(DreamBookModes.FourDExperienceMode))
            {
                DreamBookModes t_dreamBookMode = DreamBookModes.CustomBooksMode;
                switch (bookMode)
                {
                    case 0:
                        t_dreamBookMode = DreamBookModes.CustomBooksMode;
                        break;
                    case 1:
                        t_dreamBookMode = DreamBookModes.DrawBooksMode;
                        break;
                    case 2:
                        t_dreamBookMode = DreamBookModes.PuzzleMode;
                        break;
                    case 3:
                        t_dreamBookMode = DreamBookModes.WordRecognitionMode;
                        break;
                    case 4:
                        t_dreamBookMode = DreamBookModes.TaoBaoCardMode;
                        break;
                    case 5:
                        t_dreamBookMode = DreamBookModes.BaiKeBookMode;
                        Globals.TrackMgr.RunRecognition = true;
                        break;
                    case 6:
                        t_dreamBookMode = DreamBookModes.ClassScheduleMode;
                        Globals.TrackMgr.RunRecognition = true;
                        break;
                    case 7:
                        t_dreamBookMode = DreamBookModes.WordRecognitionModeForBtnList;
                        break;
                    default:
                        break;
                }
                dreamBookMode = t_dreamBookMode;
                GameGlobal.m_puzzlecontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_taobaocardmodelcontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_baikebookcontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_classschedulecontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_fourdexperiencecontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_mxrsdkfunction.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_modelclickcontrolforproduct.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_wordrecognitioncontrol.dreamBookMode = t_dreamBookMode;
                GameGlobal.m_WordRecognitionControlForBtnList.dreamBookMode = t_dreamBookMode;
            }
            Globals.TrackMgr.RunFrameTrack=true;
        }

    }

    /// <summary>
    /// Frees the model memory held for the previous marker; ResetParameter calls it before a new
    /// book loads.
    /// </summary>
    public void DestroyOldMarker()
    {
        GameGlobal.m_mxrsdkfunction.DestroyModelMemory();
    }

    /// <summary>
    /// Pauses AR while the host shows its image and video picker. Tracking and tips stop, buttons
    /// and model are destroyed, and the marker, model and book name are forgotten.
    /// LeavePickerImageAndVideo restarts only frame tracking; markerId -1 makes the next appearance
    /// rebuild buttons.
    /// </summary>
    void EnterPickerImageAndVideo()
    {
        Globals.TrackMgr.RunFrameTrack = false;
        GameGlobal.m_linemove.enabled = false;
        HideAllUITip();
        GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
        isTracking = false;
        markerId = -1;
        isShowModel = false;
        bookName = string.Empty;
        modelButtonId = string.Empty;
    }

    void LeavePickerImageAndVideo()
    {
        Globals.TrackMgr.RunFrameTrack = true;
    }

    /// <summary>
    /// Thin host-message wrappers around m_mxrsdkfunction's capture calls; PickerImage runs
    /// GetCapture as a coroutine on this component.
    /// </summary>
    void StartPickerVideo()
    {
        GameGlobal.m_mxrsdkfunction.CaptureVideoInUnity();
    }

    void StopPickerVideo()
    {
        GameGlobal.m_mxrsdkfunction.StopCapture();
    }

    void PickerImage()
    {
        StartCoroutine(GameGlobal.m_mxrsdkfunction.GetCapture());
    }

    void SwitchCamera()
    {
    }

    /// <summary>
    /// Configures tracking for a book. It stores the book id in each mode controller and calls
    /// ReadMarkerTrackingMode. Then, per mode, it sets the NFT size, color AR, frame tracking or
    /// recognition and the scan line, and reads the marker or recognition files. Draw books use
    /// 190000 with 0.35 and color AR on; BaiKe, class schedule and TaoBao template 21 use 20000
    /// with 0.7; the other tracked modes use 60000 with 0.7.
    /// </summary>
    void PreLoadBookMarker(string bookGUID)
    {
        Debug.Log("==PreLoadBookMarker==Start====");
        int dp2px = GameInteraction.Msgdp2px();
        Debug.Log("测试像素装换"+dp2px);
        bookName = bookGUID;
        // CustomBooksMode is assigned before ReadMarkerTrackingMode runs and dreamBookMode is read
        // after it, so the branch taken reflects whatever mode that call leaves.
        dreamBookMode = DreamBookModes.CustomBooksMode;
        GameGlobal.m_drawbookcontrol.setBookName = bookName;
        GameGlobal.m_puzzlecontrol.setBookName = bookName;
        GameGlobal.m_taobaocardmodelcontrol.setBookName = bookName;
        GameGlobal.m_baikebookcontrol.setBookName = bookName;
        GameGlobal.m_classschedulecontrol.setBookName = bookName;
        GameGlobal.m_courseWareControl.setBookName = bookName;
        GameGlobal.m_magicMirrorBookControl.setBookName = bookName;

        GameGlobal.m_vxmlparse.ReadMarkerTrackingMode(bookName);
        AndroidDebug.ShowDebugTime(Time.realtimeSinceStartup, "解析完图书类型及资源路径");


        GameGlobal.m_drawbookcontrol.m_BookGUID = bookName;
        Debug.Log("====dreamBookMode===" + dreamBookMode);

        if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            if (!GameGlobal.isColorEggs)//缓释临时解决
            {
                GameGlobal.m_linemove.enabled = true;
            }

            GameGlobal.m_switchtipui.EnableUI(0);
            milpc.MILThread_SetNFTSize(60000, 0.7f);
            Globals.TrackOptions.EnableIsColorAR(0);
            Globals.TrackMgr.RunFrameTrack = true;
            // isNeedLoadMarker is false when the host opened the book by tapping a model
            // (MsgIsNeedLoadMarker("0")); custom-book marker files are then not read.
            Debug.Log("Current =====" + isNeedLoadMarker);
            if (isNeedLoadMarker)
            {
                GameGlobal.m_vxmlparse.ReadMarkerPath(bookName);
            }
            GameInteraction.MsgSetHeadFooterVisibility(true);
        }
        else if (dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
        {
            // Draw books also set canscan and isDrawBook. isDrawBook later makes
            // MsgGetOfflineOritation follow the draw-book rule.
            canscan = true;
            isDrawBook = true;
            GameGlobal.m_linemove.enabled = false;
            milpc.MILThread_SetNFTSize(190000, 0.35f);
            Globals.TrackOptions.EnableIsColorAR(1);
            Globals.TrackMgr.RunFrameTrack = true;
            GameGlobal.m_vxmlparse.ReadMarkerPath(bookName);
        }
        else if (dreamBookMode.Equals(DreamBookModes.PuzzleMode))
        {
            GameGlobal.m_linemove.enabled = false;
            milpc.MILThread_SetNFTSize(60000, 0.7f);
            Globals.TrackOptions.EnableIsColorAR(0);
            Globals.TrackMgr.RunFrameTrack = true;
            GameGlobal.m_vxmlparse.ReadMarkerPath(bookName);
        }
        else if (dreamBookMode.Equals(DreamBookModes.TaoBaoCardMode))
        {
            GameGlobal.m_linemove.enabled = false;
            if (templateModeValue == 21)
            {
                milpc.MILThread_SetNFTSize(20000, 0.7f);
            }
            else
            {
                milpc.MILThread_SetNFTSize(60000, 0.7f);
            }

            Globals.TrackOptions.EnableIsColorAR(0);
            Globals.TrackMgr.RunFrameTrack = true;
            GameGlobal.m_vxmlparse.ReadMarkerPath(bookName);
        }
        else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
        {
            Debug.Log("======WordRecognitionMode=====");
            GameGlobal.m_linemove.enabled = true;
            GameGlobal.m_switchtipui.EnableUI(0);
            milpc.MILThread_SetNFTSize(60000, 0.7f);
            Globals.TrackOptions.EnableIsColorAR(0);
            Debug.Log("====ReadMarkerPathForRecWordCard===");
            GameGlobal.m_vxmlparse.ReadMarkerPathForRecWordCard(bookName);
            // Word recognition does not turn frame tracking on here; the recognition file loads in
            // a coroutine on this component.
            StartCoroutine(GameGlobal.m_wordrecognitioncontrol.LoadRunRecognitionFile(bookName));
        }
        else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
        {
            Debug.Log("======WordRecognitionModeForBtnList=====");
            GameGlobal.m_linemove.enabled = true;
            GameGlobal.m_switchtipui.EnableUI(0);
            milpc.MILThread_SetNFTSize(60000, 0.7f);
            Globals.TrackOptions.EnableIsColorAR(0);
            Debug.Log("====ReadMarkerPathForRecWordCard===");
            GameGlobal.m_vxmlparse.ReadMarkerPathForRecWordCard(bookName);
            StartCoroutine(GameGlobal.m_WordRecognitionControlForBtnList.LoadRunRecognitionFile(bookName));

            // Word buttons from a previous page are destroyed and the button-list flags cleared
            // before recognition starts.
            DestroyWordRecBtn();
            isShowBtnList = false;
            isMoreBtn = false;
            isModelLoading = false;
        }
        else if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            GameGlobal.m_linemove.enabled = false;
            GameGlobal.m_switchtipui.EnableUI(0);
            milpc.MILThread_SetNFTSize(20000, 0.7);
            Globals.TrackOptions.EnableIsColorAR(0);
            GameGlobal.m_vxmlparse.ReadMarkerPathForRecWordCard(bookName);
            StartCoroutine(GameGlobal.m_baikebookcontrol.LoadRunRecognitionFile(bookName));

            // Guide tips and a one-second recognition pause run on every BaiKe load after
            // ShowGuideUITip has once set isNotFirstToGuideUITip. On the first load they run only
            // in special mode, and only when markers are to be loaded.
            if (isNotFirstToGuideUITip)
            {
                ShowGuideUITip();
                // Stopping by name before starting keeps a single BaikeDelayScan running, so the
                // one-second pause starts over instead of stacking.
                StopCoroutine("BaikeDelayScan");
                StartCoroutine("BaikeDelayScan");
            }

            if (GameGlobal.isSpecialMode && !isNotFirstToGuideUITip && isNeedLoadMarker)
            {
                Debug.Log("===isSpecialMode===");
                ShowGuideUITip();
                StopCoroutine("BaikeDelayScan");
                StartCoroutine("BaikeDelayScan");
            }

        }
        else if (dreamBookMode.Equals(DreamBookModes.ClassScheduleMode))
        {
            GameGlobal.m_linemove.enabled = false;
            GameGlobal.m_switchtipui.EnableUI(0);
            milpc.MILThread_SetNFTSize(20000, 0.7);
            Globals.TrackOptions.EnableIsColorAR(0);
            GameGlobal.m_vxmlparse.ReadMarkerPathForRecWordCard(bookName);
            StartCoroutine(GameGlobal.m_classschedulecontrol.LoadRunRecognitionFile(bookName));
        }

        else if (dreamBookMode.Equals(DreamBookModes.MagicMirrorMode))
        {
            GameGlobal.m_linemove.enabled = false;
            GameGlobal.m_switchtipui.EnableUI(0);
            Globals.TrackOptions.EnableIsColorAR(0);
            // Magic mirror does no marker tracking; its cards are recognised.
            Globals.TrackMgr.RunFrameTrack = false;
            // The magic mirror reads its own paths, and recognition is enabled after that read.
            GameGlobal.m_vxmlparse.ReadMagicMirrorPath(bookName);
            Globals.TrackMgr.RunRecognition = true;
        }
        else if (dreamBookMode.Equals(DreamBookModes.CourseWareMode))
        {
            GameGlobal.m_linemove.enabled = true;
            GameGlobal.m_switchtipui.EnableUI(0);
            milpc.MILThread_SetNFTSize(60000, 0.7f);
            Globals.TrackOptions.EnableIsColorAR(0);
            Globals.TrackMgr.RunFrameTrack = true;
            GameGlobal.m_vxmlparse.ReadMarkerPath(bookName);
        }
        else if (dreamBookMode.Equals(DreamBookModes.PanoramaBookMode))
        {
            // Panorama books set up no tracking. The stored unlock JSON and the book id go to the
            // panorama controller, which builds its sphere starting from "Button1".
            GameGlobal.m_switchtipui.EnableUI(0);
            //动态加载加密数据所需信息
            string iLockedData = getLockedBtnListString();
            GameGlobal.m_panoramaControl.bookID = bookName;
            GameGlobal.m_panoramaControl.getAllLockedBtnList(iLockedData);


            GameGlobal.m_panoramaControl.InitPanoSphere("Button1");
            GameGlobal.m_panoramaControl.ShowPanoramaEvent(bookName);
        }
    }

    /// <summary>
    /// Host entry for opening a book from JSON. It parses the JSON into the Book singleton, resets
    /// fully, configures tracking through PreLoadBookMarker, applies quality settings and clears
    /// leftover joystick and two-stage objects. Each book flag is a string check for "1": null or
    /// any other value clears Isrecognition_type, IsNewBook and isNeedShowModelTip.
    /// </summary>
    void LoadBookMarker(string jsonString)
    {
        Debug.Log("====LoadBookMarker====");
        AndroidDebug.ShowDebugTime(Time.realtimeSinceStartup, "LoadBookMarker");
        Book book = Book.instance();
        book.initWithJsonString(jsonString);
        ResetParameter();
        PreLoadBookMarker(book.book_id);
        InitQualitySettings(false);
        ResetTwoStageNodeData();
        ResetJoystickGameData();

        // The recognition tip change applies only to BaiKe books whose prompt_type is "1".
        if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode) && book.prompt_type != null && book.prompt_type.Equals("1"))
        {
            RecWordTipUIGM.ChangeRecWordUITips();
        }

        if (book.recognition_type != null && book.recognition_type.Equals("1"))
        {
            Isrecognition_type = true;
        }
        else {
            Isrecognition_type = false;
        }

        if (book.new_book != null && book.new_book.Equals("1"))
        {
            IsNewBook = true;
        }
        else {
            IsNewBook = false;
        }
    

        if (book.exsit_model != null && book.exsit_model.Equals("1"))
        {
            isNeedShowModelTip = true;
        }
        else
        {
            isNeedShowModelTip = false;
        }


        // The camera plane is reopened and the video plane reset after setup, so a video or closed
        // camera left from the previous book does not carry over.
        VideoPlaneControl.Instance.openVideoPlaneFunc();

        AnliOperation();
        resetVideoPlane();
        GameInteraction.MsgIsNewCwScreenShotMode(false);
        GameInteraction.MsgSetHeadFooterVisibility(true);
        GameInteraction.MsgIsNewResetModel(false);
        isNeedOpenShake = false;
    }

    /// <summary>
    /// Lighter load for the magic mirror: no reset of earlier state, and the quality settings are
    /// told it is the magic mirror.
    /// </summary>
    void LoadMagicGlass(string jsonString)
    {
        Book book = Book.instance();
        book.initWithJsonString(jsonString);
        PreLoadBookMarker(book.book_id);
        InitQualitySettings(true);
    }


    /// <summary>
    /// Applies tracking setup again for the current bookName after the common reset. Unlike
    /// LoadBookMarker, model memory and bookName are kept.
    /// </summary>
    void ResetParameterIfAlreadyLoadBookMarker()
    {
        ResetParameterCommon();
        PreLoadBookMarker(bookName);
    }

    /// <summary>
    /// Builds buttons for a newly tracked marker. It destroys the previous buttons and model, shows
    /// buttons (2), switches to normal tracking and clears spine animations, then reads the
    /// marker's buttons through both the XML and the JSON parser. It runs synchronously, unlike
    /// InstantiateTrackNormalButtons.
    /// </summary>
    public void InstantiateTrackButtons(int markerIndex)
    {
        Debug.Log("===InstantiateTrackButtons===");
        GameInteraction.MsgSetHeadFooterVisibility(true);
        GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
        GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(2);
        GameGlobal.m_mxrsdkfunction.SwitchToNormalTrackingMode();
        SpineAnimationHelper.Instance.ClearAll();
        isShowModel = false;
        GameGlobal.m_vxmlparse.ReadMarkerTrackingButtons(markerIndex);

        GameGlobal.m_vjsonparse.ReadCustomMarkerTrackingButtons(bookName, markerIndex);
    }

    /// <summary>
    /// Variant used when a model was shown. It waits half a second after destroying the old UI and
    /// model before rebuilding, and touches neither spine animations nor the head and footer.
    /// </summary>
    public IEnumerator InstantiateTrackNormalButtons(int markerIndex)
    {
        Debug.Log("===InstantiateTrackNormalButtons===");
        GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
        yield return new WaitForSeconds(0.5f);
        GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(2);
        GameGlobal.m_mxrsdkfunction.SwitchToNormalTrackingMode();
        isShowModel = false;
        GameGlobal.m_vxmlparse.ReadMarkerTrackingButtons(markerIndex);

        GameGlobal.m_vjsonparse.ReadCustomMarkerTrackingButtons(bookName, markerIndex);
    }

    public bool isShowRes = false;

    /// <summary>
    /// Last non-model button click, saved so LoadResSuc can replay OnLineButtonClickEvent once the
    /// host finishes a download; resetCustomBtn clears it.
    /// </summary>
    int m_buttonType = -1;
    bool m_isMoreButton = false;
    string m_buttonId = string.Empty;
    string m_url = string.Empty;
    Vector3 m_position = Vector3.zero;

    public bool isGameMode = false;
    public bool isABBtnGameMode = false;
    public bool isNeedWaitChangeScreenOrientation = false;

    public Sprite[] shenDengUI_En;
    /// <summary>
    /// Handles a click on a non-model button. It records the click for a replay after download,
    /// clears downloaded paths and marks the view as not a model type. It then tells the host the
    /// type, id, url and a screen point. Type 11 is reported as 1, and type 1 arms the shake in
    /// custom-book and word-recognition modes.
    /// </summary>
    public void OnLineButtonClickEvent(int buttonType, string buttonId, string url, Vector3 position, bool isMoreButton)
    {
        Debug.Log("====OnLineButtonClickEvent====");

        Debug.Log("====buttonType====" + buttonType);
        Debug.Log("====buttonId====" + buttonId);

        GameInteraction.MsgShowHeadViews();
        GameInteraction.MsgShowOperatinView(false);
        m_buttonType = buttonType;
        m_buttonId = buttonId;
        m_url = url;
        m_position = position;
        m_isMoreButton = isMoreButton;

        GameGlobal.isModelType = false;
        GameGlobal.m_gamecontrol.resetModelPath();

        int type = -1;
        if (buttonType == 11)
        {
            //Start Game or Start ABButton Game
            type = 1;
        }
        else
        {
            type = buttonType;
        }
        // List buttons report their own screen position, with viewport y flipped so it counts from
        // the top edge. A button at viewport (0.25, 0.8) on 1080x1920 gives (270, 384). Single
        // buttons report the screen centre, for example (540, 960).
        if (isMoreButton)
        {
            Vector3 t_screenPos = Camera.main.WorldToViewportPoint(position);
            float t_x = t_screenPos.x * Screen.width;

            float t_y = (1 - t_screenPos.y) * Screen.height;
            Debug.Log("++++++MsgBtnClick1++++++");
            GameInteraction.MsgBtnClick(type, buttonId, url, t_x, t_y);

        }
        else
        {
            GameInteraction.MsgBtnClick(type, buttonId, url, Screen.width / 2, Screen.height / 2);
        }

        // Marks a non-model resource as shown; the button-list back handler checks it after
        // isShowModel.
        isShowRes = true;
        if (type == 1)
        {
            if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode) || dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
            {
                GameGlobal.m_gamecontrol.isNeedOpenShake = true;
            }

            // In word recognition a type-1 click also activates the host's reset button at once.
            if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
            {
                GameInteraction.MsgActiveResetButton();
            }
        }
    }



    public void InvokeResetActive()
    {
        GameInteraction.MsgActiveResetButton();
    }

    /// <summary>
    /// Handles a click on a model button. The previous model's sound and particles come back, a
    /// model is marked as shown and word buttons are hidden. A new button id picks a loader from
    /// substrings of the resource path, checked in the order "cutout", "_plane", "_sphere",
    /// "_dzcbs"; other paths load by mode. Clicking the same id again switches to gyro tracking
    /// instead of reloading.
    /// </summary>
    public void OnLineModelButtonClickEvent(string buttonId, string modelResourcePath, Vector3 position, float modelScale, string isModelAnimationLoop, string modelAnimationName)
    {
        Debug.Log("======OnLineModelButtonClickEvent=====");
        GameGlobal.isModelType = true;
        ShowClickBackBtnModel();
        isShowModel = true;
        GameInteraction.MsgIsShowModel(true);
        GameGlobal.m_courseWareControl.SetIsShowModel = true;
        GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(1);

        Debug.Log("====buttonId====" + buttonId);
        Debug.Log("====modelButtonId====" + modelButtonId);
        setWordRecBtnVisible(false);

        if (!modelButtonId.Equals(buttonId))
        {
            Debug.Log("======!modelButtonId.Equals(buttonId)=====");
            modelButtonId = buttonId;
            bool isMXRFBXFile = false;
            // Resource paths are relative: the full path is appPath + defaultResourcePath + the
            // given path, and folder is everything before its last '/'.
            string modelResourcePathTemp = GameGlobal.appPath + GameGlobal.defaultResourcePath + modelResourcePath;
            Debug.Log("======modelResourcePathTemp=====" + modelResourcePathTemp);
            string folder = modelResourcePathTemp.Substring(0, modelResourcePathTemp.LastIndexOf('/'));

            if (Directory.Exists(folder))
            {
                foreach (string file in System.IO.Directory.GetFiles(folder))
                {
                    if (System.IO.Path.GetExtension(file).Equals(".unity3d"))
                    {
                        isMXRFBXFile = false;
                        break;
                    }
                }
            }

            if (isMXRFBXFile)
            {
                Debug.Log("====isMXRFBXFile===");
                GameGlobal.m_mxrsdkfunction.LoadMXRFBXModel(modelResourcePath, modelScale, isModelAnimationLoop, modelAnimationName);

            }
            else if (!isMXRFBXFile)
            {
                Debug.Log("====!isMXRFBXFile===");
                // The substring checks run in order, so a path containing both "cutout" and
                // "_plane" loads as a cut-out.
                if (modelResourcePath.Contains("cutout"))
                {
                    isCutOutModel = true;
                    GameGlobal.m_mxrsdkfunction.LoadCutOutModel(modelResourcePath, markerId);
                }
                else if (modelResourcePath.Contains("_plane"))
                {
                    isPlaneModel = true;
                    lock (this)
                    {
                        StartCoroutine(GameGlobal.m_mxrsdkfunction.LoadPlaneModel(modelResourcePath));
                    }
                }
                else if (modelResourcePath.Contains("_sphere"))
                {
                    lock (this)
                    {
                        StartCoroutine(GameGlobal.m_mxrsdkfunction.LoadSphereModel(modelResourcePath));
                    }
                }
                else if (modelResourcePath.Contains("_dzcbs"))
                {
                    lock (this)
                    {
                        Debug.Log("======================modelResourcePath========================" + modelResourcePath);
                        StartCoroutine(GameGlobal.m_fourdexperiencecontrol.LoadLittleGame(modelResourcePath));
                    }
                }
                else
                {
                    Debug.Log("====normal mode=====");
                    lock (this)
                    {
                        // Word-recognition modes show the model as a 4D detail model, course ware
                        // loads it through the course-ware loader, and every other mode stops
                        // audio and spine animation and loads a normal model.
                        if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.WordRecognitionMode) || GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
                        {
           
                            GameGlobal.m_vxmlparse.ReadModeo();
                            Book book = Book.instance();
                            VideoPlaneControl.Instance.openOrCloseBg();
                            // For a downloaded resource (type "2"), the path is rebuilt as store
                            // root + "/" + ResStore_Path + "_0".
                            if (GameGlobal.m_gamecontrol.ResStore_Type.Equals("2"))
                            {
                                modelResourcePath = GameInteraction.MsgGetResStoreRootPath() + "/" + GameGlobal.m_gamecontrol.ResStore_Path + "_0";
                            }
                            if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
                            {
                                // In button-list mode, isModelLoading stays true until
                                // ShowFourDModelDetailEvent or PreLoadBookMarker clears it.
                                isModelLoading = true;
                            }
                            StartCoroutine(GameGlobal.m_fourdexperiencecontrol.ShowFourDModelDetail(modelResourcePath));
                        }
                        else if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.CourseWareMode))
                        {
                            StartCoroutine(GameGlobal.m_mxrsdkfunction.CourseWareLoadUThreeDModel(modelResourcePathTemp));
                        }
                        else
                        {

                            GameInteraction.MsgStopAllAudio();
                            Debug.Log("===LoadUThreeDModel=====");
                            SpineAnimationHelper.Instance.ClearAll();
                            StartCoroutine(GameGlobal.m_mxrsdkfunction.LoadUThreeDModel(modelResourcePathTemp));
                        }
                    }
                }
            }
        }
        else
        {
            GameGlobal.m_mxrsdkfunction.SwitchToGyroTrackingMode();
            GameGlobal.m_vxmlparse.OnLineButtonClickEventTemp();
            // Tap-to-switch is re-enabled only when the model has no collider of its own and the
            // marker has more than one button.
            if (!MXRSDKFunction.isModelContainCollider && !MXRSDKFunction.onlyHaveOneButton)
            {
                StartCoroutine(GameGlobal.m_mxrsdkfunction.EnableCanTapToSwitch());
            }
        }
    }

    /// <summary>
    /// isResStroe true means the path is already absolute, as for downloaded resources; otherwise
    /// it is resolved under the built-in resource folder. Audio stops before loading.
    /// </summary>
    public void LoadGame(string modelResourcePath, bool isResStroe)
    {
        string modelResourcePathTemp = string.Empty;
        if (isResStroe)
        {
            modelResourcePathTemp = modelResourcePath;
        }
        else
        {
            modelResourcePathTemp = GameGlobal.appPath + GameGlobal.defaultResourcePath + modelResourcePath;
        }
        Debug.Log("======LoadGamePathTemp=====" + modelResourcePathTemp);
        GameInteraction.MsgStopAllAudio();
        StartCoroutine(GameGlobal.m_mxrsdkfunction.LoadGame(modelResourcePathTemp));
    }

    /// <summary>
    /// Always resolves the path under the built-in resource folder, then stops audio and loads the
    /// AB-button game.
    /// </summary>
    public void LoadABBtnGame(string modelResourcePath) {
        string modelResourcePathTemp = GameGlobal.appPath + GameGlobal.defaultResourcePath + modelResourcePath;
        Debug.Log("======LoadGamePathTemp=====" + modelResourcePathTemp);
        GameInteraction.MsgStopAllAudio();
        StartCoroutine(GameGlobal.m_mxrsdkfunction.LoadABBtnGame(modelResourcePathTemp));
    }

    public void ModelColliderTouchEvent(string colliderId, string colliderName)
    {
        GameInteraction.MsgModelColliderTouchEvent(colliderId, colliderName);
    }

    /// <summary>
    /// The product click controller's audio animation keeps running in
    /// WordRecognitionModeForBtnList; the aim-at control's animation is set to 0 in every mode.
    /// </summary>
    public void StopAllAudioAnimation()
    {
        Debug.Log("=111=");
        if (!dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
        {
            GameGlobal.m_modelclickcontrolforproduct.StopPlayAudioAnimation();
        }
        RenZhiKaAimAtControl.instance.PlayAudioAnimation(0);
    }

    /// <summary>
    /// Buttons are hidden by scaling them to zero instead of deactivating them.
    /// FindGameObjectsWithTag returns only active objects, so they stay findable for the next call.
    /// "1" shows, "0" hides, and any other value does nothing.
    /// </summary>
    public void ShowAndHideOnLineButtons(string index)
    {
        GameObject[] onLineButtons = GameObject.FindGameObjectsWithTag("OnLineButton");
        if (onLineButtons.Length != 0)
        {
            foreach (GameObject t_OnLineBtn in onLineButtons)
            {
                if (index.Equals("1"))
                {
                    t_OnLineBtn.transform.localScale = Vector3.one;
                }
                else if (index.Equals("0"))
                {
                    t_OnLineBtn.transform.localScale = Vector3.zero;
                }
            }
        }
    }

    /// <summary>
    /// Same scale-based show and hide as ShowAndHideOnLineButtons, applied to objects tagged
    /// "CustomButton".
    /// </summary>
    public void ShowAndHideCustomButtons(string index)
    {
        GameObject[] customButtons = GameObject.FindGameObjectsWithTag("CustomButton");
        if (customButtons.Length != 0)
        {
            foreach (GameObject t_customButton in customButtons)
            {
                if (index.Equals("1"))
                {
                    t_customButton.transform.localScale = Vector3.one;
                }
                else if (index.Equals("0"))
                {
                    t_customButton.transform.localScale = Vector3.zero;
                }
            }
        }
    }

    /// <summary>
    /// Host entry that shows a model in the free 4D view. It clears word buttons, reopens the
    /// camera plane, rereads the book's tracking mode, reads isSuperFourD, frees the current model
    /// and resets. The current mode is saved into bookMode (8 for course ware) with some per-mode
    /// work. Non-course-ware books then switch every controller to FourDExperienceMode and load the
    /// model; course ware loads through its own controller.
    /// </summary>
    void ShowFourDModelDetailEvent(string u3dModelPath)
    {
        GameGlobal.m_modelclickcontrolforproduct.canClickModel = true;

        DestroyWordRecBtn();
        isShowBtnList = false;
        isMoreBtn = false;
        isModelLoading = false;

        VideoPlaneControl.Instance.openVideoPlaneFunc();

        // The tracking mode is reread before bookMode is computed, so the saved code comes from
        // whatever mode that call leaves.
        GameGlobal.m_vxmlparse.ReadMarkerTrackingMode(bookName);

        isSuperFourD = GameInteraction.MsgIsSuperColorEggs();
        Debug.Log("isSuperFourD=====" + isSuperFourD);

        JudgetCameraisOpen();

        InitQualitySettings(false);
        if (ModelOperate.Instance.modelGameObject != null)
        {
            ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject);
        }

        ResetParameterWhenFourDExperience();
        GameInteraction.MsgIsNewCwScreenShotMode(false);
		GameInteraction.MsgSetHeadFooterVisibility(true);
        GameInteraction.MsgIsNewResetModel(false);

        if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            bookMode = 0;
        }
        else if (dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
        {
            bookMode = 1;
            canscan = true;
        }
        else if (dreamBookMode.Equals(DreamBookModes.PuzzleMode))
        {
            bookMode = 2;
        }
        else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
        {
            bookMode = 3;
            // Word recognition takes the current model id from the host and rereads its model data
            // before the switch.
            GameGlobal.m_vxmlparse.currentModelID = GameInteraction.MsgGetCurrentModelID();
            GameGlobal.m_vxmlparse.ReadModeo();
        }
        else if (dreamBookMode.Equals(DreamBookModes.TaoBaoCardMode))
        {
            bookMode = 4;
        }
        else if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            bookMode = 5;
            // BaiKe and class schedule books stop recognition so nothing is recognised behind the
            // 4D model.
            Globals.TrackMgr.RunRecognition = false;
        }
        else if (dreamBookMode.Equals(DreamBookModes.ClassScheduleMode))
        {
            bookMode = 6;
            Globals.TrackMgr.RunRecognition = false;
        }
        else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
        {
            bookMode = 7;
        }
        else if (dreamBookMode.Equals(DreamBookModes.CourseWareMode))
        {
            bookMode = 8;
        }

        // The class schedule controller keeps a word-recognition mode when coming from one and is
        // set to ClassScheduleMode otherwise. The two word-recognition controllers always keep
        // their own modes.
        if (!dreamBookMode.Equals(DreamBookModes.CourseWareMode))
        {
            if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
            {
                GameGlobal.m_classschedulecontrol.dreamBookMode = DreamBookModes.WordRecognitionMode;
            }
            else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
            {
                GameGlobal.m_classschedulecontrol.dreamBookMode = DreamBookModes.WordRecognitionModeForBtnList;
            }
            else
            {
                GameGlobal.m_classschedulecontrol.dreamBookMode = DreamBookModes.ClassScheduleMode;
            }


            dreamBookMode = DreamBookModes.FourDExperienceMode;
            GameGlobal.m_puzzlecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
            GameGlobal.m_taobaocardmodelcontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
            GameGlobal.m_fourdexperiencecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
            GameGlobal.m_mxrsdkfunction.dreamBookMode = DreamBookModes.FourDExperienceMode;
            GameGlobal.m_modelclickcontrolforproduct.dreamBookMode = DreamBookModes.FourDExperienceMode;
            GameGlobal.m_wordrecognitioncontrol.dreamBookMode = DreamBookModes.WordRecognitionMode;
            GameGlobal.m_WordRecognitionControlForBtnList.dreamBookMode = DreamBookModes.WordRecognitionModeForBtnList;
            GameGlobal.m_baikebookcontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
            StartCoroutine(GameGlobal.m_fourdexperiencecontrol.ShowFourDModelDetail(u3dModelPath));
        }
        else
        {
            // Course ware resolves the model as appPath + "/" + path, without defaultResourcePath.
            string commonPath = GameGlobal.appPath + "/" + u3dModelPath;//输出配置信息路径
            StartCoroutine(GameGlobal.m_courseWareControl.LoadCourseWareModelByClick(commonPath));
        }


        AnliOperation();
    }

    /// <summary>
    /// Shows a mini-game: frees the shown model, resets and loads the game through the 4D control,
    /// but leaves dreamBookMode unchanged.
    /// </summary>
    public void ShowLittleGame(string u3dModelPath)
    {
        // Frees the shown model and resets for 4D before loading the little game, with the same
        // head and footer state as the course-ware loaders.
        if (ModelOperate.Instance.modelGameObject != null)
        {
            ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject);
        }
        ResetParameterWhenFourDExperience();

        GameInteraction.MsgIsNewCwScreenShotMode (false);
		GameInteraction.MsgSetHeadFooterVisibility (true);
        StartCoroutine(GameGlobal.m_fourdexperiencecontrol.LoadLittleGame(u3dModelPath));
    }

    /// <summary>
    /// Stores the preview type ("1", "2" or "3") for other components to read.
    /// </summary>
    public void ShowPreviewFourDModelDetailEventType(string type)
    {
        previewType = type;
    }

    /// <summary>
    /// Preview path. It does not save bookMode, turns off automatic model scale adjustment and puts
    /// every controller, including class schedule, into FourDExperienceMode, apart from the two
    /// word-recognition controllers, which keep their own modes.
    /// </summary>
    void ShowPreviewFourDModelDetailEvent(string u3dModelPath)
    {
        ResetParameterWhenFourDExperience();
        GameGlobal.needAdjustModelScale = false;
        dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_puzzlecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_taobaocardmodelcontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_fourdexperiencecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_mxrsdkfunction.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_modelclickcontrolforproduct.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_wordrecognitioncontrol.dreamBookMode = DreamBookModes.WordRecognitionMode;
        GameGlobal.m_WordRecognitionControlForBtnList.dreamBookMode = DreamBookModes.WordRecognitionModeForBtnList;
        GameGlobal.m_baikebookcontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_classschedulecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        StartCoroutine(GameGlobal.m_fourdexperiencecontrol.ShowPreviewFourDModelDetail(u3dModelPath));
    }

    /// <summary>
    /// Same steps as ShowPreviewFourDModelDetailEvent; both load through
    /// ShowPreviewFourDModelDetail with the given path.
    /// </summary>
    void ShowPreviewCWFourDModelDetailEvent(string u3dModelPath)
    {
        ResetParameterWhenFourDExperience();
        GameGlobal.needAdjustModelScale = false;
        dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_puzzlecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_taobaocardmodelcontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_fourdexperiencecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_mxrsdkfunction.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_modelclickcontrolforproduct.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_wordrecognitioncontrol.dreamBookMode = DreamBookModes.WordRecognitionMode;
        GameGlobal.m_WordRecognitionControlForBtnList.dreamBookMode = DreamBookModes.WordRecognitionModeForBtnList;
        GameGlobal.m_baikebookcontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_classschedulecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        StartCoroutine(GameGlobal.m_fourdexperiencecontrol.ShowPreviewFourDModelDetail(u3dModelPath));
    }

    /// <summary>
    /// Destroys the 4D model and starts the new course-ware reset, which finishes on later frames.
    /// </summary>
    void DestroyFourDModel()
    {
        GameGlobal.m_fourdexperiencecontrol.DestroyFourDModelEvent();
        StartCoroutine(GameGlobal.m_NewCourseWareControl.NewCourseWareBookResetParameter());
    }

    /// <summary>
    /// Draw-book only. It hides every renderer under the finger tip, has the draw-book controller
    /// resend its index and reset its wireframe marker, reopens the camera plane and resumes frame
    /// tracking. Every child of fingerTip needs a MeshRenderer, or the loop throws.
    /// </summary>
    void ResetDrawBookWhenClickButton()
    {
        if (dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
        {
            if (fingerTip != null)
            {
                foreach (Transform child in fingerTip.transform)
                {
                    child.GetComponent<MeshRenderer>().enabled = false;
                }
            }
            GameGlobal.m_drawbookcontrol.isNeedSendIndex = true;
            StartCoroutine(GameGlobal.m_drawbookcontrol.ResetWireframeDrawBookMarker());
            VideoPlaneControl.Instance.openVideoPlaneFunc();
            Globals.TrackMgr.RunFrameTrack = true;
        }
    }


    /// <summary>
    /// Host back-button handler. It clears link, resource-store and audio-only state, then handles
    /// game modes first and returns early. A plain game goes back to scanning; an AB-button game,
    /// outside button-list mode, also clears joystick data and the camera controller. Otherwise the
    /// mode blocks below run in sequence. Each block checks dreamBookMode on its own, and
    /// GameGlobal.isSpecialMode adds one more back message.
    /// </summary>
    public void ResetParameterWhenBack()
    {
        Debug.Log("==ResetParameterWhenBack==");
        Debug.Log("===isGameMode=111==" + isGameMode);
        Debug.Log("===isABBtnGameMode=111==" + isABBtnGameMode);
        Debug.Log("===isGshowmodel=111==" + isShowModel);
        Debug.Log("===dreamBookMode=111==" + dreamBookMode);
        GameGlobal.m_modelclickcontrolforproduct.canClickModel = true;
        linkModelAllPath = string.Empty;
        show_style = "1";
        linkModelID = string.Empty;
        ResStore_Type = "1";
        ResStore_Path = string.Empty;
        CustomResource_Path = string.Empty;
        // The next book load reads marker files again unless the host says otherwise.
        isNeedLoadMarker = true;
        GameGlobal.m_mxrsdkfunction.isOnlyAudioBtn = false;

        GameInteraction.MsgShowToOffLineView();
        if (isGameMode)
        {
            GameGlobal.m_mxrsdkfunction.isGameCallBack = false;
            ScanUI.transform.localScale = Vector3.one;
            isGameMode = false;
            Debug.Log("==ResetParameterWhenBack==isShowModel====game====");
            ResetCustomBooksWhenShowModel();
            ResetCWModel();
            GameInteraction.MsgIsScanMode();
            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
            // The shake UI comes back only while the marker is still tracked and has more than one
            // button.
            if (isTracking && !MXRSDKFunction.onlyHaveOneButton)
            {

                GameGlobal.m_gamecontrol.yaoyiyaoUI.SetActive(true);
                GameGlobal.m_yaoyiyaoscript.reset(true);
            }

            if (!dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
            {
                Debug.Log("===1====");
                GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
            }
            else
            {
                Debug.Log("===2====");
                GameGlobal.m_linemove.enabled = false;
                Screen.orientation = ScreenOrientation.Portrait;
            }
            return;
        }
        else if (isABBtnGameMode && !dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
        {
            GameGlobal.m_mxrsdkfunction.isGameCallBack = false;
            ScanUI.transform.localScale = Vector3.one;
            isABBtnGameMode = false;
            Debug.Log("==ResetParameterWhenBack==isShowModel====game====");
            ResetCustomBooksWhenShowModel();
            ResetCWModel();
            ResetJoystickGameData();
            GameInteraction.MsgShowOperatinView(true);
            GameInteraction.MsgSetHeadFooterVisibility(true);
            if (!isMoreBtn)
            {
                Debug.Log("==!isMoreBtn==");
                GameInteraction.MsgIsScanMode();
            }
            else
            {
                Debug.Log("== isMoreBtn==");
            }

            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
            if (isTracking && !MXRSDKFunction.onlyHaveOneButton)
            {
                GameGlobal.m_gamecontrol.yaoyiyaoUI.SetActive(true);
                GameGlobal.m_yaoyiyaoscript.reset(true);
            }

            // Without gyro, the CamCtrlForAnd component is removed from the main camera when the
            // game ends.
            if (!m_gyrogameupdate.gyroBool)
            {
                Destroy(Camera.main.transform.gameObject.GetComponent<CamCtrlForAnd>());
                Debug.Log("===CamCtrlForAnd Destroy====");
            }

            Debug.Log("==dreamBookMode==" + dreamBookMode);
            // Button-list word recognition returns to scanning or to the button list depending on
            // isMoreBtn. Other non-custom modes tell the host to go back. Custom books only set
            // portrait.
            if (!dreamBookMode.Equals(DreamBookModes.CustomBooksMode) && !dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
            {
                Debug.Log("===1====");
                GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
            }
            else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
            {
                if (!isMoreBtn)
                {

                    Debug.Log("==返回到扫描==");
                    GameGlobal.m_wordrecognitioncontrol.ResetWhenOnlyScan();
                    GameGlobal.m_linemove.enabled = true;
                }
                else
                {
                    Debug.Log("==返回到按钮列表==");
                    setWordRecBtnVisible(true);
                }
                modelButtonId = string.Empty;
                Debug.Log("===reset modelButtonId===");

                Screen.orientation = ScreenOrientation.Portrait;
            }
            else
            {
                Debug.Log("===2====");
                Screen.orientation = ScreenOrientation.Portrait;

            }
            return;
        }

        // Custom-book back. With a model shown, the model returns to the marker and scanning
        // resumes. Without one, a tracked marker or a video only brings back the scan line and
        // resets the shake UI. When nothing is tracked, a pending shake only stops audio;
        // otherwise the host is told to go back.
        if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            Debug.Log("===CustomBooksMode===");
            StartCoroutine(ResetTipUIS());

            if (isShowModel)
            {
                Debug.Log("==ResetParameterWhenBack==isShowModel====");
                ResetCustomBooksWhenShowModel();
                ResetCWModel();
                GameInteraction.MsgIsScanMode();
                GameInteraction.MsgIsShowModel(false);
                GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
            }
            else
            {
                Debug.Log("=!!!!=ResetParameterWhenBack==isShowModel====");
                ScanUI.transform.localScale = Vector3.one;

                if (isShowVideo)
                {
                    Debug.Log("==MsgDisActiveResetButton==");
                    GameInteraction.MsgDisActiveResetButton();
                }

                if (isTracking || isShowVideo)
                {
                    GameGlobal.m_linemove.enabled = true;
                    GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
                    isTracking = false;
                    GameGlobal.m_gamecontrol.yaoyiyaoUI.SetActive(false);
                    GameGlobal.m_yaoyiyaoscript.reset(false);
                }
                else
                {
                    Debug.Log("==MsgClickBackBtnWhenCustomBooksMode====");
                    if (isNeedOpenShake)
                    {
                        Debug.Log("==isNeedOpenShake==1111");
                        GameInteraction.MsgStopAllAudio();
                        isNeedOpenShake = false;
                        GameInteraction.MsgDisActiveResetButton();
                    }
                    else
                    {
                        isNeedOpenShake = false;
                        GameInteraction.MsgDisActiveResetButton();
                        GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
                    }

                }
                resetVideoPlane();
            }


            // These clean-ups run on every custom-book back, whichever branch above was taken.
            ResetJoystickGameData();
            ResetTwoStageNodeData();
            resetBtn();
            resetModelPath();
            resetCustomBtn();

            GameGlobal.m_mxrsdkfunction.isGameCallBack = false;

            GameInteraction.MsgSetResetType(1);
            SpineAnimationHelper.Instance.StopSpineAnimaionAudio();
            SpineAnimationHelper.Instance.Stop();
            isSuperFourD = false;
            GameGlobal.m_gamecontrol.isCWModel = false;

        }

        // Course ware and 4D modes always hand the back action to the host; course ware also stops
        // the camera background from being closed.
        if (dreamBookMode.Equals(DreamBookModes.CourseWareMode))
        {
            StartCoroutine(ResetTipUIS());
            VideoPlaneControl.Instance.m_needCloseBg = false;
            GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
        }

        if (dreamBookMode.Equals(DreamBookModes.FourDExperienceMode))
        {
            GameGlobal.m_gamecontrol.isCWModel = false;
            GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
        }

        if (dreamBookMode.Equals(DreamBookModes.PuzzleMode))
        {
            GameGlobal.m_puzzlecontrol.PuzzleResetParameterWhenBack();
        }

        if (dreamBookMode.Equals(DreamBookModes.TaoBaoCardMode))
        {
            GameGlobal.m_taobaocardmodelcontrol.PuzzleResetParameterWhenBack();
        }

        if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
        {
            GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
        }

        // Button-list word recognition has four levels, checked in order. A shown model is
        // destroyed and the view returns to scanning or to the list, depending on isMoreBtn. A
        // shown resource returns the same way. A shown button list is destroyed and scanning
        // restarts. Otherwise the host leaves the mode.
        if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
        {
            GameGlobal.m_WordRecognitionControlForBtnList.dreamBookMode = DreamBookModes.WordRecognitionModeForBtnList;
            Debug.Log("wordrec  " + isShowModel);
            linkModelAllPath = string.Empty;
            show_style = "1";
            linkModelID = string.Empty;
            ResStore_Type = "1";
            ResStore_Path = string.Empty;
            CustomResource_Path = string.Empty;
            GameGlobal.m_mxrsdkfunction.isOnlyAudioBtn = false;
            Debug.Log("===WordRec===");
            StartCoroutine(ResetTipUIS());

            Debug.Log("==isShowModel==" + isShowModel);
            Debug.Log("==isShowBtnList==" + isShowBtnList);
            Debug.Log("==isShowRes==" + isShowRes);
            if (isShowModel)
            {
                Debug.Log("==如果模型未清除 清除模型==");
                if (ModelOperate.Instance.modelGameObject != null)
                {
                    ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject);
                }
                GameInteraction.MsgStopAllAudio();
                isShowModel = false;
                GameGlobal.m_mxrsdkfunction.SwitchToNormalTrackingMode();
                isShowModel = false;
                isShowRes = false;
                GameGlobal.m_modelclickcontrolforproduct.canTap = false;
                VideoPlaneControl.Instance.openVideoPlaneFunc();

                ResetCWModel();
                GameInteraction.MsgIsScanMode();
                GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
                if (!isMoreBtn)
                {
                    Debug.Log("==返回到扫描==000");
                    GameGlobal.m_linemove.enabled = true;
                    isABBtnGameMode = false;
                    ResetJoystickGameData();
                    ResetTwoStageNodeData();
                    resetBtn();
                    resetModelPath();
                    resetCustomBtn();

                    Debug.Log("==返回到扫描==111");
                    GameGlobal.m_mxrsdkfunction.isGameCallBack = false;
                    GameInteraction.MsgSetResetType(1);
                    SpineAnimationHelper.Instance.StopSpineAnimaionAudio();
                    SpineAnimationHelper.Instance.Stop();
                    isSuperFourD = false;
                    GameGlobal.m_gamecontrol.isCWModel = false;
                    Debug.Log("==返回到扫描==222");
                    GameGlobal.m_WordRecognitionControlForBtnList.ResetWhenOnlyScan();
                }
                else
                {
                    Debug.Log("==返回到按钮列表==");
                    setWordRecBtnVisible(true);
                    GameInteraction.MsgActiveResetButton();
                }
                modelButtonId = string.Empty;
                Debug.Log("===reset modelButtonId===");
            }
            else if (isShowRes)
            {
                isShowRes = false;
                if (!isMoreBtn)
                {
                    Debug.Log("==返回到扫描==");
                    GameGlobal.m_WordRecognitionControlForBtnList.ResetWhenOnlyScan();
                    GameGlobal.m_linemove.enabled = true;
                }
                else
                {
                    Debug.Log("==返回到按钮列表==");
                    setWordRecBtnVisible(true);
                    GameInteraction.MsgActiveResetButton();
                    Debug.Log("=222=");
                    GameGlobal.m_modelclickcontrolforproduct.StopPlayAudioAnimation();
                }
            }
            else if (isShowBtnList)
            {
                Debug.Log("==若正在显示按钮列表==");
                if (ModelOperate.Instance.modelGameObject != null)
                {
                    ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject);
                }
                GameInteraction.MsgStopAllAudio();
                isShowModel = false;
                GameGlobal.m_mxrsdkfunction.SwitchToNormalTrackingMode();
                isShowModel = false;
                GameGlobal.m_modelclickcontrolforproduct.canTap = false;
                VideoPlaneControl.Instance.openVideoPlaneFunc();

                ResetCWModel();
                GameInteraction.MsgIsScanMode();
                GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
                DestroyWordRecBtn();
                ResetJoystickGameData();
                ResetTwoStageNodeData();
                resetBtn();
                resetModelPath();
                resetCustomBtn();


                GameGlobal.m_mxrsdkfunction.isGameCallBack = false;
                GameInteraction.MsgSetResetType(1);
                SpineAnimationHelper.Instance.StopSpineAnimaionAudio();
                SpineAnimationHelper.Instance.Stop();
                isSuperFourD = false;
                GameGlobal.m_gamecontrol.isCWModel = false;

                modelButtonId = string.Empty;
                // Recognition restarts only after ResetModelWhenOnlyScanMode's half-second wait.
                StartCoroutine(ResetModelWhenOnlyScanMode());
                isShowBtnList = false;
                isMoreBtn = false;
                GameGlobal.m_linemove.enabled = true;
                isABBtnGameMode = false;

            }
            else
            {
                Debug.Log("退到离线");
                isShowBtnList = false;
                isShowModel = false;
                isMoreBtn = false;
                GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
            }
        }

        if (dreamBookMode.Equals(DreamBookModes.MagicMirrorMode))
        {
            GameGlobal.m_magicMirrorBookControl.MagicMirrorBookBack();
        }

        if (dreamBookMode.Equals(DreamBookModes.PanoramaBookMode))
        {
            GameGlobal.m_panoramaControl.PanoramaBookResetParameter();
        }

        // In special mode the host gets the back message whatever mode block ran above.
        if (GameGlobal.isSpecialMode)
        {
            GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
        }

        if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
        }

        if (dreamBookMode.Equals(DreamBookModes.ClassScheduleMode))
        {
            GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
        }
    }

    /// <summary>
    /// Same steps as ResetDrawBookWhenClickButton without the mode check, so it works from any
    /// mode.
    /// </summary>
    public void DrawBookReset()
    {
        if (fingerTip != null)
        {
            foreach (Transform child in fingerTip.transform)
            {
                child.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        GameGlobal.m_drawbookcontrol.isNeedSendIndex = true;
        StartCoroutine(GameGlobal.m_drawbookcontrol.ResetWireframeDrawBookMarker());
        VideoPlaneControl.Instance.openVideoPlaneFunc();
        Globals.TrackMgr.RunFrameTrack = true;
    }

    /// <summary>
    /// Alternate back handler. It first calls MsgWake_Book, which switches the camera when
    /// mirroring is not 1. Then it handles the custom, 4D, word, magic mirror, panorama, BaiKe,
    /// class schedule and draw-book modes. For custom, BaiKe and draw books with nothing shown to
    /// go back from, it calls Application.Quit instead of notifying the host.
    /// </summary>
    public void ResetParameterWhenBack_New()
    {
        Debug.Log("==ResetParameterWhenBack_New==");
        Debug.Log("===isGshowmodel=111==" + isShowModel);
        Debug.Log("===dreamBookMode=111==" + dreamBookMode);
        GameGlobal.m_modelclickcontrolforproduct.canClickModel = true;
        linkModelAllPath = string.Empty;
        show_style = "1";
        linkModelID = string.Empty;
        ResStore_Type = "1";
        ResStore_Path = string.Empty;
        CustomResource_Path = string.Empty;
        isNeedLoadMarker = true;
        GameGlobal.m_mxrsdkfunction.isOnlyAudioBtn = false;

        MsgWake_Book();
        if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            Debug.Log("===CustomBooksMode===");
            StartCoroutine(ResetTipUIS());

            if (isShowModel)
            {
                Debug.Log("==ResetParameterWhenBack==isShowModel====");
                ResetCustomBooksWhenShowModel();
                ResetCWModel();
                GameInteraction.MsgSetHeadFooterVisibility(true);
                GameInteraction.MsgIsShowModel(false);
                GameInteraction.MsgShowOperatinView(false);
                GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
            }
            else
            {
                Debug.Log("=!!!!=ResetParameterWhenBack==isnotShowModel====");
                ScanUI.transform.localScale = Vector3.one;

                if (isShowVideo)
                {
                    Debug.Log("==MsgDisActiveResetButton==");
                    GameInteraction.MsgDisActiveResetButton();
                }

                if (isTracking || isShowVideo)
                {
                    GameGlobal.m_linemove.enabled = true;
                    GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
                    isTracking = false;
                    GameGlobal.m_gamecontrol.yaoyiyaoUI.SetActive(false);
                    GameGlobal.m_yaoyiyaoscript.reset(false);
                }
                else
                {
                    // With no pending shake, back from an untracked custom book quits the
                    // application.
                    Debug.Log("==MsgClickBackBtnWhenCustomBooksMode====");
                    if (isNeedOpenShake)
                    {
                        Debug.Log("==isNeedOpenShake==1111");
                        GameInteraction.MsgStopAllAudio();
                        isNeedOpenShake = false;
                        GameInteraction.MsgDisActiveResetButton();
                    }
                    else
                    {
                        isNeedOpenShake = false;
                        GameInteraction.MsgDisActiveResetButton();
						Debug.Log("==isNeedOpenShake==2222");
						Application.Quit();
                    }

                }
                resetVideoPlane();
            }


            ResetJoystickGameData();
            ResetTwoStageNodeData();
            resetBtn();
            resetModelPath();
            resetCustomBtn();

            GameGlobal.m_mxrsdkfunction.isGameCallBack = false;

            GameInteraction.MsgSetResetType(1);
            SpineAnimationHelper.Instance.StopSpineAnimaionAudio();
            SpineAnimationHelper.Instance.Stop();
            isSuperFourD = false;
            GameGlobal.m_gamecontrol.isCWModel = false;

        }

        if (dreamBookMode.Equals(DreamBookModes.FourDExperienceMode))
        {
            GameGlobal.m_gamecontrol.isCWModel = false;
            GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
        }

        if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
        {
            GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
        }

        if (dreamBookMode.Equals(DreamBookModes.MagicMirrorMode))
        {
            GameGlobal.m_magicMirrorBookControl.MagicMirrorBookBack();
        }

        if (dreamBookMode.Equals(DreamBookModes.PanoramaBookMode))
        {
            GameGlobal.m_panoramaControl.PanoramaBookResetParameter();
        }

        if (GameGlobal.isSpecialMode)
        {
            Debug.Log("==isSpecialMode==");
        }

        // With a model shown, BaiKe pauses recognition for a second, resets the model, aim UI and
        // course ware, and shows the guide tips again; otherwise the application quits.
        if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            if (isShowModel)
            {
                Debug.Log("111bbbb");
                StopCoroutine("BaikeDelayScan");
                StartCoroutine("BaikeDelayScan");

                isShowModel = false;
                GameInteraction.MsgShowOperatinView(false);
                RenZhiKaAimAtControl.instance.SetAimAtUITex(-1);
                ResetCWModel();

                StartCoroutine(GameGlobal.m_baikebookcontrol.BaiKeBookResetParameter());

                ShowGuideUITip();
            }
            else
            {
                Debug.Log("222bbbb");
				Application.Quit();
            }
        }

        if (dreamBookMode.Equals(DreamBookModes.ClassScheduleMode))
        {
            GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
        }

        // A shown draw-book model is hidden by scaling LoadModel to zero.
        // WhenSwitchOnLineToOffline then resets for 4D and records bookMode 1, and the draw-book
        // scan is reset.
        if (dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
        {
            if (isShowModel)
            {
                Debug.Log("111aaaa");

				isShowModel = false;
                GameInteraction.MsgShowOperatinView(false);
                GameObject loadModel = GameObject.Find("LoadModel");
                if(loadModel != null)
                {
                    Debug.Log("111bbbb");
                    loadModel.transform.localScale = Vector3.zero;
                }
                WhenSwitchOnLineToOffline();
                ResetDrawBookWhenClickButton();
            }
            else
            {
                Debug.Log("222aaaa");
				Application.Quit();
            }
        }
    }

    /// <summary>
    /// Returns a shown custom-book model to marker tracking. TrackMarkerEvent restores its
    /// transform, then buttons (2) show if still tracked, or the scan line and scanning UI (3)
    /// otherwise. Model sound and particles are turned off, audio stops and tapping is disabled.
    /// With isMoreBtn set, the scan line and frame tracking stay off.
    /// </summary>
    void ResetCustomBooksWhenShowModel()
    {
        TrackMarkerEvent();
        if (!isTracking)
        {
            if (!isMoreBtn)
            {
                GameGlobal.m_linemove.enabled = true;
            }

            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
        }
        else
        {
            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(2);
        }

        HideClickBackBtnModel();
        GameInteraction.MsgStopAllAudio();
        GameGlobal.m_mxrsdkfunction.SwitchToNormalTrackingMode();
        isShowModel = false;
        GameGlobal.m_modelclickcontrolforproduct.canTap = false;
        VideoPlaneControl.Instance.openVideoPlaneFunc();
        if (!isMoreBtn)
        {
            Globals.TrackMgr.RunFrameTrack = true;
        }
    }

    /// <summary>
    /// Mutes the model and hides its particles; its materials stay visible.
    /// </summary>
    void HideClickBackBtnModel()
    {
        if (customBookModelGameObject != null)
        {
            SoundControl.setSoundVolumeByModel(customBookModelGameObject, 0);
            ModelControl.modelParticleRendererSetVisible(customBookModelGameObject, false);
        }
    }

    /// <summary>
    /// Restores sound and particles of the model that was kept, reopens the operation view, and
    /// asks the host to hide the ground through resetPlaneBtn.
    /// </summary>
    void ShowClickBackBtnModel()
    {
        if (customBookModelGameObject != null)
        {
            Debug.Log("==ShowClickBackBtnModel==customBookModelGameObject====");
            GameInteraction.MsgSetLandscapeScanUIVisible();
            GameInteraction.MsgShowOperatinView(true);
            SoundControl.setSoundVolumeByModel(customBookModelGameObject, 1);
            ModelControl.modelParticleRendererSetVisible(customBookModelGameObject, true);
            VideoPlaneControl.Instance.openOrCloseBg();

        }
        resetPlaneBtn();
    }

    void EnableTrackWhenGame()
    {
        Globals.TrackMgr.RunFrameTrack = true;
    }

    /// <summary>
    /// Restarts recognition on the word controller that matches the current mode; other modes are
    /// ignored.
    /// </summary>
    void EnableWordRecognitionEvent()
    {
        if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
        {
            GameGlobal.m_wordrecognitioncontrol.EnableWordRecognition();
        }

        if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
        {
            GameGlobal.m_WordRecognitionControlForBtnList.EnableWordRecognition();
        }
    }

    /// <summary>
    /// Adds the runtime touch controller that matches each settings component found on
    /// touchModelRoot; a root with both settings gets both controllers.
    /// CheckIfNewModelAnimationMode later detects them.
    /// </summary>
    public void AddModelAnimationControl()
    {
        if (touchModelRoot != null)
        {
            ModelAnimationTouchSetting_V103 t_ModelAnimationTouchSetting_V103 = touchModelRoot.GetComponent<ModelAnimationTouchSetting_V103>();
            if (t_ModelAnimationTouchSetting_V103 != null)
            {
                touchModelRoot.AddComponent<ModelAnimationTouchControl_V103>();
            }

            ModelAnimationTouchSetting t_ModelAnimationTouchSetting = touchModelRoot.GetComponent<ModelAnimationTouchSetting>();
            if (t_ModelAnimationTouchSetting != null)
            {
                touchModelRoot.AddComponent<ModelAnimationTouchControl>();
            }
        }
    }

    /// <summary>
    /// True when touchModelRoot carries either new animation controller; false when it is null or
    /// carries neither.
    /// </summary>
    public bool CheckIfNewModelAnimationMode()
    {
        bool isNewModelAnimationMode = false;
        if (touchModelRoot != null)
        {
            ModelAnimationTouchControl_V103 t_ModelAnimationTouchControl_V103 = touchModelRoot.GetComponent<ModelAnimationTouchControl_V103>();
            ModelAnimationTouchControl t_ModelAnimationTouchControl = touchModelRoot.GetComponent<ModelAnimationTouchControl>();
            if (t_ModelAnimationTouchControl_V103 != null || t_ModelAnimationTouchControl != null)
            {
                isNewModelAnimationMode = true;
            }
        }
        return isNewModelAnimationMode;
    }

    /// <summary>
    /// Sends the touch to both controller variants when both are present. touchModelRoot must be
    /// set, or GetComponent throws.
    /// </summary>
    public void NewModelAnimationTouchEvent(string touchColliderName)
    {
        ModelAnimationTouchControl_V103 t_ModelAnimationTouchControl_V103 = touchModelRoot.GetComponent<ModelAnimationTouchControl_V103>();
        if (t_ModelAnimationTouchControl_V103 != null)
        {
            t_ModelAnimationTouchControl_V103.TouchModelEvent(touchColliderName);
        }

        ModelAnimationTouchControl t_ModelAnimationTouchControl = touchModelRoot.GetComponent<ModelAnimationTouchControl>();
        if (t_ModelAnimationTouchControl != null)
        {
            t_ModelAnimationTouchControl.TouchModelEvent(touchColliderName);
        }
    }

    /// <summary>
    /// Watermark visibility is toggled through the renderer of GameGlobal.waterMark, which must
    /// have one.
    /// </summary>
    void ShowWaterMark()
    {
        GameGlobal.waterMark.GetComponent<Renderer>().enabled = true;
    }

    void HideWaterMark()
    {
        GameGlobal.waterMark.GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Shows the rotate and scale finger hint once per install. After a one-second wait it reads
    /// the PlayerPrefs key "ShowFingerUITip"; 0, which is also the default for a missing key, shows
    /// the hint and stores 1 so later calls skip it.
    /// </summary>
    public IEnumerator ShowFingerUITip(GameObject model, bool isShowRotateUI, bool isShowScaleUI)
    {
        Debug.Log("===ShowFingerUITip===" + GameGlobal.m_gamecontrol.isNeedShowModelTip);
        if (GameGlobal.m_gamecontrol.isNeedShowModelTip)
        {
            yield return new WaitForSeconds(1f);
            if (PlayerPrefs.GetInt("ShowFingerUITip").Equals(0))
            {
                GameGlobal.m_uitipcontrol.ShowUITip2(bookName, isShowRotateUI, isShowScaleUI);
                PlayerPrefs.SetInt("ShowFingerUITip", 1);
            }
        }
    }

    public void HideFingerUITip()
    {
        GameGlobal.m_uitipcontrol.HideAllUITip();
    }

    bool isNotFirstToGuideUITip = false;
    /// <summary>
    /// Shows the mode's scanning guidance and restarts the reminder sequence at step 0. Custom
    /// books start the reminder chain and sound 6 only when the language is not switched to
    /// English. Draw books always show the host toast; BaiKe shows it only the first time, guarded
    /// by isNotFirstToShow.
    /// </summary>
    public void ShowGuideUITip()
    {
        Debug.Log("===ShowGuideUITip===");
        soundTipIndex = 0;
        switch (dreamBookMode)
        {
            case DreamBookModes.CustomBooksMode:
                if (!LanguageController.Instant().isNeedChangeEnglish())
                {
                    StartCoroutine("ContinueToPlaySoundTip");
                    GameGlobal.m_soundcontrol.soundPlayByIndex(6);
                }
                GameInteraction.MsgShowARTipToast();
                break;
            case DreamBookModes.DrawBooksMode:
                GameGlobal.m_switchtipui.SwitchTipUIS(0);
                if (!isNotFirstToShow)
                {
                    isNotFirstToShow = true;
                    GameInteraction.MsgShowARTipToast();
                }

                GameInteraction.MsgShowARTipToast();
                break;
            case DreamBookModes.BaiKeBookMode:
                // Setting this flag makes every later BaiKe load in PreLoadBookMarker show the
                // guide and pause recognition.
                isNotFirstToGuideUITip = true;
                GameGlobal.m_uitiprecwordcontrol.enabled = true;
                if (!isNotFirstToShow)
                {
                    isNotFirstToShow = true;
                    GameInteraction.MsgShowARTipToast();
                }

                break;
            case DreamBookModes.ClassScheduleMode:
                GameGlobal.m_uitipSchedule.enabled = true;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Turns recognition off, waits one second of scaled time and turns it back on. It is started
    /// by name so StopCoroutine("BaikeDelayScan") can cancel it.
    /// </summary>
    public IEnumerator BaikeDelayScan()
    {
        Globals.TrackMgr.RunRecognition = false;
        yield return new WaitForSeconds(1f);
        Globals.TrackMgr.RunRecognition = true;
    }

    /// <summary>
    /// Hides aim, finger and recognition tips, stops the scan line and all reminder sounds.
    /// </summary>
    public void HideAllUITip()
    {

        RenZhiKaAimAtControl.instance.SetAimAtUITex(-1);
        RenZhiKaAimAtControl.instance.PlayAudioAnimation(-1);
        GameGlobal.m_uitipcontrol.enabled = false;
        GameGlobal.m_linemove.enabled = false;
        HideFingerUITip();
        StopAllSoundTip();
    }

    /// <summary>
    /// Cancels the reminder chain and stops sound indexes 0 through 13 except 3 and 5, which keep
    /// playing. Sound 5 is the one started when a marker appears.
    /// </summary>
    public void StopAllSoundTip()
    {
		StopCoroutine("ContinueToPlaySoundTip");

        GameGlobal.m_uitiprecwordcontrol.enabled = false;
        GameGlobal.m_uitipSchedule.enabled = false;
        for (int i = 0; i < 14; i++)
        {
            if (i != 3 && i != 5)
            {
                GameGlobal.m_soundcontrol.soundStopByIndex(i);
            }
        }
    }

    /// <summary>
    /// Reminder chain. Every 12 seconds without a tracked marker it plays the next sound (7, then
    /// 8, then 9) and restarts itself by name, so StopCoroutine("ContinueToPlaySoundTip") stops the
    /// whole chain. Started at t=0, it plays 7 at 12 s, 8 at 24 s and 9 at 36 s, then ends. At step
    /// 3 or above it plays nothing.
    /// </summary>
    public IEnumerator ContinueToPlaySoundTip()
    {
        yield return new WaitForSeconds(12);
        if (!isAlreadyTrackedMarker)
        {
            switch (soundTipIndex)
            {
                case 0:
                    GameGlobal.m_soundcontrol.soundPlayByIndex(7);
                        soundTipIndex += 1;
						StartCoroutine("ContinueToPlaySoundTip");
                    break;
                case 1:
                    GameGlobal.m_soundcontrol.soundPlayByIndex(8);
                        soundTipIndex += 1;
						StartCoroutine("ContinueToPlaySoundTip");
                    break;
                case 2:
                    GameGlobal.m_soundcontrol.soundPlayByIndex(9);
                    break;
            }
        }
    }

    void SetBookLockIndex(string index)
    {
        int indexInt = int.Parse(index);
        indexInt = -1;
        if (templateModeValue == 22 || templateModeValue == 23 || templateModeValue == 24)
        {
            GameGlobal.m_baikebookcontrol.setLockIndex = indexInt;
        }
        if (templateModeValue == 17)
        {
            GameGlobal.m_classschedulecontrol.setLockIndex = indexInt;
        }
    }

    /// <summary>
    /// In BaiKe mode it restarts recognition and clears the BaiKe recognition index to -1; for
    /// template 17 it does the same for the class schedule.
    /// </summary>
    void BaiKeBookEnableTrack()
    {
        if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            Globals.TrackMgr.RunRecognition = true;
            GameGlobal.m_baikebookcontrol.setRecognitionIndex = -1;
        }
        else if (templateModeValue == 17)
        {
            ClassScheduleEnableTrack();
        }
    }

    /// <summary>
    /// Template 17 removes the face-detection canvas and routes to the class schedule; other
    /// templates pass event kind 0 to BaiKe. The value must parse as an int, or int.Parse throws.
    /// </summary>
    public void BaiKeBookModelMarkerChanged(string recIndexValue)
    {
        if (templateModeValue != 17)
        {
            GameGlobal.m_baikebookcontrol.BaiKeBookMarkerChangedEvent(0, int.Parse(recIndexValue));
        }
        else
        {
            resetFaceUI();
            ClassScheduleModelMarkerChanged(recIndexValue);
        }
    }

    /// <summary>
    /// Same routing as BaiKeBookModelMarkerChanged with event kind 1.
    /// </summary>
    public void BaiKeBookOtherMarkerChanged(string recIndexValue)
    {
        if (templateModeValue != 17)
        {
            GameGlobal.m_baikebookcontrol.BaiKeBookMarkerChangedEvent(1, int.Parse(recIndexValue));
        }
        else
        {
            resetFaceUI();
            ClassScheduleOtherMarkerChanged(recIndexValue);
        }
    }

    void ClassScheduleEnableTrack()
    {
        if (dreamBookMode.Equals(DreamBookModes.ClassScheduleMode))
        {
            Globals.TrackMgr.RunRecognition = true;
            GameGlobal.m_classschedulecontrol.setRecognitionIndex = -1;
        }
    }

    private void ClassScheduleModelMarkerChanged(string recIndexValue)
    {
        GameGlobal.m_classschedulecontrol.ClassScheduleMarkerChangedEvent(0, int.Parse(recIndexValue));
    }

    private void ClassScheduleOtherMarkerChanged(string recIndexValue)
    {
        GameGlobal.m_classschedulecontrol.ClassScheduleMarkerChangedEvent(1, int.Parse(recIndexValue));
    }

    /// <summary>
    /// "0" sets landscape-left; any other value, including an empty string, sets portrait.
    /// </summary>
    public void ChangeScreenOrientation(string type)
    {
        if (type.Equals("0"))
        {
            Debug.Log("== Screen.orientation = ScreenOrientation.LandscapeLeft==222");
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        else
        {
            Debug.Log("== Screen.orientation = ScreenOrientation.Portrait==111");
            Screen.orientation = ScreenOrientation.Portrait;
        }

    }

    /// <summary>
    /// Stops every coroutine started on this component, including reminder sounds, BaikeDelayScan
    /// and loads started here, not only the finger hint.
    /// </summary>
    public void StopFingerCor()
    {
        StopAllCoroutines();
    }

    public IEnumerator HideFingerUITipCor()
    {
        yield return new WaitForSeconds(1f);
        GameGlobal.m_uitipcontrol.HideAllUITip();
    }

    /// <summary>
    /// Waits one frame, hides all tips, and switches the tip UI to 0 only when the tip renderer is
    /// currently enabled.
    /// </summary>
    IEnumerator ResetTipUIS()
    {
        yield return 10;
        GameGlobal.m_uitipcontrol.HideAllUITip();
        if (GameGlobal.tipUI.GetComponent<Renderer>().enabled)
        {
            GameGlobal.m_switchtipui.SwitchTipUIS(0);
        }

    }

    /// <summary>
    /// Expects "bookId,url". With fewer than two comma-separated parts only isPanoMode is set, and
    /// extra parts are ignored. For "b1,page.xml", bookID becomes "b1" and ReadButtonURL gets
    /// "page.xml".
    /// </summary>
    private void ShowPanoramaEvent(string panoArgs)
    {
        GameGlobal.isPanoMode = true;
        string[] args = panoArgs.Split(',');
        if (args.Length < 2)
            return;

        Globals.TrackMgr.needStayLoading = true;
        GameGlobal.m_pointControl.bookID = args[0];
        GameGlobal.m_pointControl.ReadButtonURL(args[1]);
    }

    /// <summary>
    /// Custom-book model reset. Only with gyro on is the 4D transform reinitialised, and
    /// customBookModelGameObject must exist then; without gyro nothing changes.
    /// </summary>
    public IEnumerator resetModel()
    {
        if (m_gyrogameupdate.gyroBool)
        {
            FourDExperienceModelControl t_fourDExperienceModelControl = customBookModelGameObject.GetComponent<FourDExperienceModelControl>();
            if (t_fourDExperienceModelControl != null)
            {
                t_fourDExperienceModelControl.InitModelTransformRotAndScale();
            }
        }
        yield return 1;
    }

    /// <summary>
    /// Starts the reset coroutine of the controller that owns the current model. Draw books use the
    /// 4D reset when isFourDResetType is set; modes without a branch do nothing.
    /// </summary>
    public void ResetModelPosAndScale()
    {
        if (dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
        {
            if (!GameGlobal.m_drawbookcontrol.isFourDResetType)
            {
                StartCoroutine(GameGlobal.m_drawbookcontrol.resetModel());
            }
            else
            {
                StartCoroutine(GameGlobal.m_fourdexperiencecontrol.resetModel());
            }
        }
        else if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            StartCoroutine(GameGlobal.m_baikebookcontrol.resetModel());
        }
        else if (dreamBookMode.Equals(DreamBookModes.FourDExperienceMode))
        {
            StartCoroutine(GameGlobal.m_fourdexperiencecontrol.resetModel());
        }
        else if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            StartCoroutine(resetModel());
        }
        else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode) || dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
        {
            StartCoroutine(GameGlobal.m_fourdexperiencecontrol.resetModel());
        }
        else if (dreamBookMode.Equals(DreamBookModes.ClassScheduleMode))
        {
            StartCoroutine(GameGlobal.m_classschedulecontrol.resetModel());
        }
        else if (dreamBookMode.Equals(DreamBookModes.CourseWareMode))
        {
            StartCoroutine(GameGlobal.m_courseWareControl.resetModel());
        }
    }

    /// <summary>
    /// canChange is set before ResetUIPosAndrScale so that call applies the landscape layout; the
    /// scan UI is then enlarged 1.8 times.
    /// </summary>
    public void MsgChangeToLandScape()
    {
        Debug.Log("======MsgChangeToLandScape=====");
        m_gyrogameupdate.isAlreadyLandScape = true;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Debug.Log("== Screen.orientation = ScreenOrientation.LandscapeLeft==444");

        canChange = true;
        ResetUIPosAndrScale();
        ScanUI.transform.localScale = Vector3.one * 1.8f;
    }

    /// <summary>
    /// canChange false makes ResetUIPosAndrScale apply the portrait reset; the scan UI returns to
    /// scale 1.
    /// </summary>
    public void MsgChangeToPortrait()
    {
        Debug.Log("== Screen.orientation = ScreenOrientation.Portrait=222");
        m_gyrogameupdate.isAlreadyLandScape = false;
        Screen.orientation = ScreenOrientation.Portrait;

        canChange = false;
        ResetUIPosAndrScale();
        ScanUI.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Chooses the offline orientation. Draw books act only on their first call: the portrait
    /// layout is applied, and portrait is set unless the mode is already DrawBooksMode. Other books
    /// follow the string: "Landscape" gives landscape-left and records that portrait should not be
    /// resumed; anything else gives portrait. The screen orientation never changes while
    /// dreamBookMode is DrawBooksMode.
    /// </summary>
    public void MsgGetOfflineOritation(string oritation)
    {
        Debug.Log("====oritation====" + oritation);
        if (isDrawBook)
        {
            if (isFirstToDrawBook)
            {
                canChange = false;
                ResetUIPosAndrScale();
                if (!dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
                {
                    needResumePortrait = true;
                    m_gyrogameupdate.isAlreadyLandScape = false;
                    // 这一行会触发加载慢, 在扫画册会卡半秒~2秒左右.
                    Screen.orientation = ScreenOrientation.Portrait;
                    Debug.Log("== Screen.orientation = ScreenOrientation.Portrait==333");
                }
                isFirstToDrawBook = false;
            }
        }
        else
        {
            if (oritation.Equals("Landscape"))
            {
                canChange = true;
                ResetUIPosAndrScale();
                if (!dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
                {
                    ResetUIPosAndScale.canChange = false;
                    needResumePortrait = false;
                    m_gyrogameupdate.isAlreadyLandScape = true;
                    Screen.orientation = ScreenOrientation.LandscapeLeft;
                    Debug.Log("== Screen.orientation = ScreenOrientation.LandscapeLeft==555");
                }
            }
            else
            {
                canChange = false;
                ResetUIPosAndrScale();
                if (!dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
                {
                    needResumePortrait = true;
                    m_gyrogameupdate.isAlreadyLandScape = false;
                    Screen.orientation = ScreenOrientation.Portrait;
                }
            }
        }

    }

    /// <summary>
    /// Restores the orientation recorded by MsgGetOfflineOritation and lays out the UI to match,
    /// unless isNeedChangeScreenOrientation was cleared for this one call.
    /// </summary>
    public void resumeOritation()
    {
        if (isNeedChangeScreenOrientation)
        {
            if (needResumePortrait)
            {
                Screen.orientation = ScreenOrientation.Portrait;
                Debug.Log("== Screen.orientation = ScreenOrientation.Portrait==555");

                canChange = false;
                ResetUIPosAndrScale();
            }
            else
            {
                Debug.Log("== Screen.orientation = ScreenOrientation.LandscapeLeft==666");
                Screen.orientation = ScreenOrientation.LandscapeLeft;
                canChange = true;
                ResetUIPosAndrScale();
            }
        }
        isNeedChangeScreenOrientation = true;

    }

    /// <summary>
    /// Lays out the tip UI for the current orientation. On first use, while fingerTip is still
    /// null, it finds the objects by name and computes the ratios. With canChange set it applies a
    /// landscape layout to four objects and clears canChange; otherwise ResetUiPosScl applies the
    /// portrait layout. Both paths finish by restarting model UI controllers.
    /// </summary>
    public void ResetUIPosAndrScale()
    {
        Debug.Log("===ResetUIPosAndrScale===");

        // These factors enlarge landscape scales. An aim UI of 70 on a 1080-wide screen becomes 70
        // × 1.6875 × 1.3 ≈ 153.6.
        float ptToPix = 1.3f;
        float ptToPix2 = 1.5f;
        if (fingerTip == null)
        {
            fingerTip = GameObject.Find("FingerTip");
            TipUI = GameObject.Find("TipUI");
            AimATUI = GameObject.Find("AimATUI");
            RecWordTipUI = GameObject.Find("RecWordTipUI");
            RenZhiAimAtUI = GameObject.Find("RenZhiAimAtUI");
            ScheduleBookTipUI = GameObject.Find("ScheduleBookTipUI");

            scanFrameObj = GameObject.Find("ScanFrame");
            scanLine = GameObject.Find("ScanLine");
            DrawBookScanUI = GameObject.Find("SaoMiao");

            float stdWidth = 640;
            float stdHeight = 960;

            // The short side always maps to 640 and the long side to 960, so the ratios do not
            // depend on the current orientation.
            if (Screen.width < Screen.height)
            {
                widthRatio = Screen.width / stdWidth;
                heightRatio = Screen.height / stdHeight;
            }
            else
            {
                widthRatio = Screen.height / stdWidth;
                heightRatio = Screen.width / stdHeight;
            }

            fingerTipPos = Vector3.zero;
            fingerTipScl = Vector3.one;

            scanFrameObjPos = Vector3.zero;
            scanFrameObjScl = new Vector3(433, 309, 1);
            scanLinePos = Vector3.zero;
            scanLineScl = new Vector3(500, 10, 1);
            TipUIObjPos = Vector3.one;
            TipUIObjScl = new Vector3(480, 320, 1);
            RecWordTipUIPos = Vector3.zero;
            RecWordTipUIScl = new Vector3(594, 360, 1);
            AimATUIPos = Vector3.zero;
            AimATUIScl = new Vector3(70, 70, 1);

            RenZhiAimAtUIPos = Vector3.zero;
            RenZhiAimAtUIScl = new Vector3(156, 156, 1);

            ScheduleBookTipUIPos = new Vector3(0, 0, 0);
            ScheduleBookTipUIScl = new Vector3(594, 360, 1);
        }

        if (canChange)
        {
            fingerTip.transform.localPosition = new Vector3(fingerTipPos.x * widthRatio, fingerTipPos.y * heightRatio, fingerTipPos.z);
            fingerTip.transform.localScale = new Vector3(fingerTipScl.x * widthRatio * ptToPix, fingerTipScl.y * widthRatio * ptToPix, 1);

            TipUI.transform.localPosition = new Vector3(TipUIObjPos.x * widthRatio, TipUIObjPos.y * heightRatio, TipUIObjPos.z);
            TipUI.transform.localScale = new Vector3(TipUIObjScl.x * widthRatio * ptToPix2, TipUIObjScl.y * widthRatio * ptToPix2, 1);

            AimATUI.transform.localPosition = new Vector3(AimATUIPos.x * widthRatio, AimATUIPos.y * heightRatio, AimATUIPos.z);
            AimATUI.transform.localScale = new Vector3(AimATUIScl.x * widthRatio * ptToPix, AimATUIScl.y * widthRatio * ptToPix, 1);

            RenZhiAimAtUI.transform.localPosition = new Vector3(RenZhiAimAtUIPos.x * widthRatio, RenZhiAimAtUIPos.y * heightRatio, RenZhiAimAtUIPos.z);
            RenZhiAimAtUI.transform.localScale = new Vector3(RenZhiAimAtUIScl.x * widthRatio * ptToPix, RenZhiAimAtUIScl.y * widthRatio * ptToPix, 1);

            canChange = false;
        }
        else
        {
            ResetUiPosScl(fingerTip.transform, fingerTipPos, fingerTipScl);
            ResetUiPosScl(TipUI.transform, TipUIObjPos, TipUIObjScl);
            ResetUiPosScl(RecWordTipUI.transform, RecWordTipUIPos, RecWordTipUIScl);
            ResetUiPosScl(AimATUI.transform, AimATUIPos, AimATUIScl);
            ResetUiPosScl(RenZhiAimAtUI.transform, RenZhiAimAtUIPos, RenZhiAimAtUIScl);
            ResetUiPosScl(ScheduleBookTipUI.transform, ScheduleBookTipUIPos, ScheduleBookTipUIScl);
            ResetUiPosScl(scanFrameObj.transform, scanFrameObjPos, scanFrameObjScl);

            if (!OritationController.GetInstace().GetOritationTYPE().Equals(Oritation_TYPE.Landscape))
            {
                Debug.Log("===reset Oritation_TYPE.Landscape==000==");
                ResetUiPosScl(scanLine.transform, scanLinePos, scanLineScl);
            }
            else
            {
                Debug.Log("===reset Oritation_TYPE.Landscape==111==");
                 ResetUiPosScl(scanLine.transform, scanLinePos, scanLineScl);
            }
        }
        resumeModelPhere();
    }

    /// <summary>
    /// Portrait placement of one tip object. On a 1136-pixel-high screen the current position only
    /// moves 88 units up or down according to the sign of the reference y, and a reference y of 0
    /// leaves it alone. Other screens place it at reference × ratio. A scan frame of 433x309 on
    /// 1080x1920 uses the smaller ratio 1.6875 and becomes about 730.7 x 521.4.
    /// </summary>
    public void ResetUiPosScl(Transform trans, Vector3 pos, Vector3 scl)
    {
        if (Screen.height == 1136)
        { // 1136 iPhone标准设备的长边像素点
            if (pos.y > 0)
            {
                trans.localPosition += new Vector3(0, 88, 0);
            }
            else if (pos.y < 0)
            {
                trans.localPosition -= new Vector3(0, 88, 0);
            }
        }
        else
        {
            trans.localPosition = new Vector3(pos.x * widthRatio, pos.y * heightRatio, pos.z);
        }

        // A reference width within 2 of 960 counts as full width: its width keeps widthRatio, and
        // its height scales by screen width over 960 in portrait or screen height over 960 in
        // landscape.
        if (Mathf.Abs(scl.x - 960) >= 2)
        {
            float minRatio = Mathf.Min(widthRatio, heightRatio);
            trans.localScale = new Vector3(scl.x * minRatio, scl.y * minRatio, 1);
        }
        else if (Screen.width < Screen.height)
        {
			// 横版图片
            trans.localScale = new Vector3(scl.x * widthRatio, scl.y * Screen.width / 960f, 1);
        }
        else
        {
			 // 竖版图片
            trans.localScale = new Vector3(scl.x * widthRatio, scl.y * Screen.height / 960f, 1);
        }
    }

    /// <summary>
    /// Sends "Start" to the UIController under each loaded model so its UI lays out again for the
    /// new screen. The BaiKe model is handled after a one-second wait in resumeModelPhereBaiKe.
    /// </summary>
    public void resumeModelPhere()
    {
        if (GameGlobal.m_baikebookcontrol.getModel != null)
        {
            StartCoroutine(resumeModelPhereBaiKe());
        }
        if (customBookModelGameObject != null)
        {
            UIController modelUC = customBookModelGameObject.GetComponentInChildren<UIController>();
            if (modelUC != null)
            {
                modelUC.gameObject.SendMessage("Start");
            }
        }
        if (GameGlobal.m_fourdexperiencecontrol.getFourDModelGameObject != null)
        {
            UIController modelUC = GameGlobal.m_fourdexperiencecontrol.getFourDModelGameObject.GetComponentInChildren<UIController>();
            if (modelUC != null)
            {
                modelUC.gameObject.SendMessage("Start");
            }
        }
        if (GameGlobal.m_drawbookcontrol.getModel != null)
        {
            UIController modelUC = GameGlobal.m_drawbookcontrol.getModel.GetComponentInChildren<UIController>();
            if (modelUC != null)
            {
                modelUC.gameObject.SendMessage("Start");
            }
        }

    }

    /// <summary>
    /// After one second, every UIController under the BaiKe model gets "Start" again.
    /// GetComponentsInChildren returns an empty array rather than null when there are none.
    /// </summary>
    IEnumerator resumeModelPhereBaiKe()
    {
        yield return new WaitForSeconds(1);
        UIController[] ucs = GameGlobal.m_baikebookcontrol.getModel.GetComponentsInChildren<UIController>();
        if (ucs != null)
        {
            foreach (var uc in ucs)
            {
                if (uc != null)
                {
                    uc.gameObject.SendMessage("Start");
                }
                
            }
        }
    }

    /// <summary>
    /// Immediate version of the BaiKe UI restart; the BaiKe model must exist.
    /// </summary>
    public void resetBaikePhere()
    {
        foreach (var uc in GameGlobal.m_baikebookcontrol.getModel.GetComponentsInChildren<UIController>())
        {
            if (uc != null)
            {
                uc.gameObject.SendMessage("Start");
            }
        }
    }

    /// <summary>
    /// Resets for 4D first so the course-ware model does not load on top of the previous buttons
    /// and model.
    /// </summary>
    void CourseWareLoadUThreeDModel(string path)
    {
        ResetParameterWhenFourDExperience();
        StartCoroutine(GameGlobal.m_mxrsdkfunction.CourseWareLoadUThreeDModel(path));
    }

    void ModelUIReset()
    {
        UIController modelUC = new UIController();
        if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            if (GameGlobal.m_baikebookcontrol.getModel != null)
            {
                modelUC = GameGlobal.m_baikebookcontrol.getModel.GetComponentInChildren<UIController>();
            }

        }
        else if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            if (customBookModelGameObject != null) {
                modelUC = customBookModelGameObject.GetComponentInChildren<UIController>();
            }

        }
        else if (dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
        {
            if (GameGlobal.m_drawbookcontrol.getModel != null)
            {
                modelUC = GameGlobal.m_drawbookcontrol.getModel.GetComponentInChildren<UIController>();
            }
        }
        if (modelUC != null)
        {
            modelUC.gameObject.SendMessage("Start");
        }
    }

    /// <summary>
    /// Switches the camera and flips three mirroring states together. TELLALORFunctionS.mirroring
    /// goes from 0 to 1 and from any other value to 0, the tracker's MIRROR option is inverted, and
    /// the camera material's _YAxis receives the new mirroring value.
    /// </summary>
    public void MsgFrontCameraSwitch()
    {
        Debug.Log(" SwitchCameraUI.SetActive(true)");
        milpc.MILThread_SwitchCamera();
        int t_Mirroring;
        if (TELLALORFunctionS.mirroring == 0)
        {
            t_Mirroring = 1;
        }
        else
        {
            t_Mirroring = 0;
        }
        TELLALORFunctionS.mirroring = t_Mirroring;
        GameObject.Find("SDK").GetComponentInChildren<TrackerOptions>().trackOptions.MIRROR = !GameObject.Find("SDK").GetComponentInChildren<TrackerOptions>().trackOptions.MIRROR;
        cameraShowMat.SetFloat("_YAxis", TELLALORFunctionS.mirroring);

        Debug.Log(" SwitchCameraUI.SetActive(false)");
    }

    /// <summary>
    /// Switches only when mirroring is not 1: a value of 0 becomes 1, and a value of 1 is left as
    /// it is.
    /// </summary>
    public void MsgWake_Book()
    {
        Debug.Log("===TELLALORFunctionS.mirroring===" + TELLALORFunctionS.mirroring);
        if (TELLALORFunctionS.mirroring != 1)
        {
            MsgFrontCameraSwitch();
        }
    }

    /// <summary>
    /// Switches the camera twice, one frame apart.
    /// </summary>
    IEnumerator Switch_Camera()
    {
        milpc.MILThread_SwitchCamera();
        yield return 5;
        milpc.MILThread_SwitchCamera();
    }

    public void MsgGetBookGUID(string bookGuid)
    {
        bookName = bookGuid;
    }

    public void unlockCollBack()
    {
        GameGlobal.m_classschedulecontrol.openRec();
    }

    /// <summary>
    /// Only "1" turns the model tip on; null or any other value turns it off.
    /// </summary>
    public void MsgReturnShowTipType(string needtip)
    {
        if (needtip != null && needtip.Equals("1"))
        {
            isNeedShowModelTip = true;
        }
        else
        {
            isNeedShowModelTip = false;
        }
    }

    /// <summary>
    /// 保存图书解锁TjsonString
    /// </summary>
    /// <param name="tJsonString">T json string.</param>
    public void MsgGetSecurityBookLockedBtn(string tJsonString)
    {
        jsonString = tJsonString;
    }

    /// <summary>
    /// 获取已解锁btnlist
    /// </summary>
    /// <returns>The locked BTN list string.</returns>
    public string getLockedBtnListString()
    {
        return jsonString;
    }

    //清除人脸检测cancas画布
    public void resetFaceUI()
    {
        // The global is cleared after Destroy so later checks see null instead of a destroyed
        // object.
        if (GameGlobal.faceUI != null)
        {
            Destroy(GameGlobal.faceUI);
            GameGlobal.faceUI = null;
        }
    }

    //打开摄像头Bg
    public void MsgOpenCamBg()
    {
        VideoPlaneControl.Instance.openVideoPlaneFunc();
    }

    //关闭摄像头Bg
    public void MsgCloseCamBg()
    {
        VideoPlaneControl.Instance.closeVideoPlaneFunc();
    }

    //　打开识别NFT功能
    public void MsgOpenRecFunc()
    {
        VideoPlaneControl.Instance.openNFTFunc();
    }

    //关闭识别NFT功能
    public void MsgCloseRecFunc()
    {
        VideoPlaneControl.Instance.closeNFTFunc();
    }

    public void ResetBaikeIndex()
    {
        if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            GameGlobal.m_baikebookcontrol.resetCurrentIndex();
        }
    }

    public void CloseGrounds()
    {
        // Asks the CloseGround component in the scene, if there is one, to close the grounds.
        if (FindObjectOfType<CloseGround>() != null)
        {
            FindObjectOfType<CloseGround>().CloseGrounds();
        }
    }

    /// <summary>
    /// The host is asked to hide its ground button only when a CloseGround component exists in the
    /// scene.
    /// </summary>
    public void resetPlaneBtn()
    {
        if (FindObjectOfType<CloseGround>() != null)
        {
            GameInteraction.MsgUnityHideGroudShow();
        }
    }

    /// <summary>
    /// Frame tracking stops even when the folders are missing and nothing loads.
    /// </summary>
    public void ShowNewEggsTemplates(string tempPath)
    {
        ShowNewEggs(tempPath);
        Globals.TrackMgr.RunFrameTrack = false;
    }

    /// <summary>
    /// Checks the camera state first, then starts the coroutine that may wait for the orientation.
    /// </summary>
    public void Show4DCourseWareTemplates(string tempPath)
    {
        JudgetCameraisOpen();
        StartCoroutine(Show4DCourseWareIE(tempPath));
    }

    /// <summary>
    /// After a game (isNeedWaitChangeScreenOrientation set), it hides the scan line, waits 0.5 s,
    /// switches to portrait and waits 1 s more, so loading starts 1.5 s after the request and in
    /// portrait. The flag is cleared, so this happens once per game. Otherwise it waits one frame.
    /// </summary>
    public IEnumerator Show4DCourseWareIE(string tempPath)
    {
        Debug.Log("===tempPath===" + tempPath);
        if (isNeedWaitChangeScreenOrientation)
        {
            GameGlobal.m_linemove.enabled = false;
            isNeedWaitChangeScreenOrientation = false;
            Debug.Log("===Show4DCourseWareIE===1111");
            yield return new WaitForSeconds(0.5f);
            Screen.orientation = ScreenOrientation.Portrait;
            yield return new WaitForSeconds(1f);
        }
        else
        {
            Debug.Log("===Show4DCourseWareIE===222");
            yield return 1;
        }
        Show4DCourseWare(tempPath);
        Debug.Log("===tempPath===" + tempPath);
        Globals.TrackMgr.RunFrameTrack = false;
    }

    /// <summary>
    /// Loads a new 4D model template from tempPath with an optional shared common folder: an empty
    /// common path is accepted, a non-empty one must exist. It hides the head and footer, frees the
    /// current model, resets, switches to 4D mode and loads as NewFourDModel. Missing folders load
    /// nothing and report nothing, unlike Show4DCourseWare.
    /// </summary>
    public void ShowNewEggs(string tempPath)
    {
		
        string t_commonPath = GameInteraction.MsgGetCommonPath();
		
        AnliOperation();
        if (Directory.Exists(tempPath))
        {
            if (t_commonPath == string.Empty || Directory.Exists(t_commonPath))
            {
                GameInteraction.MsgIsNewCwScreenShotMode(true);
                GameInteraction.MsgSetHeadFooterVisibility(false);
                GameGlobal.m_gamecontrol.isCWModel = true;
                GameInteraction.MsgShowModelLoadingView();
                if (ModelOperate.Instance.modelGameObject != null)
                {
                    ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject);
                }
                ResetParameterWhenCW();
                setFourDMode();

                StartCoroutine(GameGlobal.m_NewCourseWareControl.NewCourseWareBookResetParameter());
                GameGlobal.m_NewCourseWareControl.courseWareMode = NewCourseWareModes.NewFourDModel;
                StartCoroutine(GameGlobal.m_NewCourseWareControl.LoadNewCourseWareModel(tempPath, t_commonPath));
            }
           
        }
    }

    /// <summary>
    /// Same checks and steps as ShowNewEggs, but the head and footer stay visible, the mode is
    /// NewFourDCourseWare and missing folders are reported to the host.
    /// </summary>
    public void Show4DCourseWare(string tempPath)
    {
        string t_commonPath = GameInteraction.MsgGetCommonPath();

        AnliOperation();
        Debug.Log("==tempPath==" + tempPath);
        Debug.Log("==commonPath==" + t_commonPath);
        if (Directory.Exists(tempPath))
        {
            if (t_commonPath == string.Empty || Directory.Exists(t_commonPath))
            {
                GameInteraction.MsgIsNewCwScreenShotMode(true);
                GameInteraction.MsgShowModelLoadingView();
                GameGlobal.m_gamecontrol.isCWModel = true;
                if (ModelOperate.Instance.modelGameObject != null)
                {
                    ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject);
                }

                ResetParameterWhenCW();
                setFourDMode();
                StartCoroutine(GameGlobal.m_NewCourseWareControl.NewCourseWareBookResetParameter());
                GameGlobal.m_NewCourseWareControl.courseWareMode = NewCourseWareModes.NewFourDCourseWare;
                StartCoroutine(GameGlobal.m_NewCourseWareControl.LoadNewCourseWareModel(tempPath, t_commonPath));
            }
            else
            {
                Debug.Log("===========无资源=====Show4DCourseWare========");
                GameInteraction.MsgMissingResources();
            }
        }
        else
        {
            Debug.Log("===========无资源=====Show4DCourseWare========");
            GameInteraction.MsgMissingResources();
        }
    }

    /// <summary>
    /// There is a one-to-one correspondence between the data in the editor folder,
    /// and the edited terminal, which can saves the debugging time for loading data.
    /// </summary>
    /// <returns>The custom4 d course ware.</returns>
    /// <param name="tempPath">Path TEMP.</param>
    /// <param name="commonPath">Path COMMON.</param>
    public IEnumerator ShowCustom4DCourseWare(bool isNotScan, string tempPath, string commonPath)
    {
        GameInteraction.MsgStopAllAudio();
        AnliOperation();
        ResetJoystickGameData();
        ResetTwoStageNodeData();
        Debug.Log("===tempPath===" + tempPath);
        Debug.Log("===commonPath===" + commonPath);
        yield return 1;
        if (Directory.Exists(tempPath))
        {
            GameInteraction.MsgShowModelLoadingView();
            if (ModelOperate.Instance.modelGameObject != null)
            {
                ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject); // 释放模型内存，避免重复添加。
            }
            ResetParameterWhenCW();
            if (isNotScan)
            {
                setFourDMode();
            }
            isShowModel = true;
            GameInteraction.MsgIsShowModel(true);
            StartCoroutine(GameGlobal.m_NewCourseWareControl.NewCourseWareBookResetParameter());

            // 如果存在libConfig/PreProcessData.gmk，按旧流程，否则按新流程
            Debug.Log("===commonPath + GlobalPath.s_Path_DataPath===   " + commonPath + GloBalScript.GlobalPath.s_Path_DataPath);
            if (System.IO.File.Exists(commonPath + GloBalScript.GlobalPath.s_Path_DataPath))
            {
                // Waiting on the inner coroutine makes courseWareMode final before
                // LoadNewCourseWareModel starts.
                yield return StartCoroutine(LoadPreProcessData(commonPath));
                StartCoroutine(GameGlobal.m_NewCourseWareControl.LoadNewCourseWareModel(tempPath, commonPath));
            }
            else
            {
                GameGlobal.m_NewCourseWareControl.courseWareMode = NewCourseWareModes.CustomTemplete_PML;
                StartCoroutine(GameGlobal.m_NewCourseWareControl.LoadPreviewModel("file://" + tempPath + "/NMLBundle/NmlBundle.unity3d"));
            }

        }
        else
        {
            Debug.Log("===========无资源=ShowCustom4DCourseWare============");
            GameInteraction.MsgMissingResources();
        }
    }

    /// <summary>
    /// Turns off the scan line, frame tracking and recognition before the coroutine's one-frame
    /// wait, so nothing is tracked or recognised while the model loads.
    /// </summary>
    public void ShowJSXFModelForClick(string tempPath)
    {
        Debug.Log("===ShowJSXFModelForClick===");
        GameGlobal.m_linemove.enabled = false;
        Globals.TrackMgr.RunFrameTrack = false;
        Globals.TrackMgr.RunRecognition = false;
        StartCoroutine(ShowJSXFModel(tempPath));
    }

    /// <summary>
    /// Loads a single model file (checked with File.Exists, not as a folder) as a JingShiModel
    /// course ware with no common path. It marks the model as non-normal, clears loaded children
    /// and modelButtonId so a later model-button click reloads, shows the model state (1) and stops
    /// recognition again after the load starts.
    /// </summary>
    public IEnumerator ShowJSXFModel(string tempPath)
    {
        GameInteraction.MsgStopAllAudio();
        AnliOperation();
        ResetJoystickGameData();
        ResetTwoStageNodeData();
        Debug.Log("===tempPath===" + tempPath);
        GameInteraction.MsgDisActiveResetButton();
        yield return 1;
        if (System.IO.File.Exists(tempPath))
        {
            GameInteraction.MsgShowModelLoadingView();
            if (ModelOperate.Instance.modelGameObject != null)
            {
                ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject); // 释放模型内存，避免重复添加。
            }
            ResetParameterWhenCW();
            StartCoroutine(GameGlobal.m_NewCourseWareControl.NewCourseWareBookResetParameter());
            setFourDMode();
            Debug.Log("1111111111111=========" + dreamBookMode);
            Debug.Log("=jsxf=");
            GameGlobal.m_NewCourseWareControl.courseWareMode = NewCourseWareModes.JingShiModel;
            GameGlobal.isModelType = true;
            GameGlobal.isNormalModel = false;
            GameGlobal.m_mxrsdkfunction.DestroyLoadModelChilds();
            GameGlobal.m_gamecontrol.modelButtonId = string.Empty;
            Debug.Log("==modelButtonId==" + GameGlobal.m_gamecontrol.modelButtonId);
            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(1);
            GameGlobal.m_baikebookcontrol.isShowModel = true;
            RenZhiKaAimAtControl.instance.SetAimAtUITex(-1);
            StartCoroutine(GameGlobal.m_NewCourseWareControl.LoadNewCourseWareModel(tempPath, string.Empty));
            Globals.TrackMgr.RunRecognition = false;

        }
        else
        {
            Debug.Log("===========无资源=ShowJSXFModel============");
            GameInteraction.MsgMissingResources();
        }
    }



    /// <summary>
    /// There is a one-to-one correspondence between the data in the editor folder,
    /// and the edited terminal, which can saves the debugging time for loading data.
    /// </summary>
    /// <returns>The custom4 d course ware.</returns>
    /// <param name="tempPath">Path TEMP.</param>
    /// <param name="commonPath">Path COMMON.</param>

    public IEnumerator ShowCustom4DCourseWareByScan(bool isScan, string tempPath, string commonPath)
    {
        GameInteraction.MsgStopAllAudio();
        setWordRecBtnVisible(false);
        AnliOperation();
        ResetJoystickGameData();
        ResetTwoStageNodeData();
        Globals.TrackMgr.RunFrameTrack = false;
        Debug.Log("===tempPath===" + tempPath);
        Debug.Log("===commonPath===" + commonPath);
        yield return 1;
        if (Directory.Exists(tempPath))
        {
            GameInteraction.MsgShowModelLoadingView();
            if (ModelOperate.Instance.modelGameObject != null)
            {
                ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject); // 释放模型内存，避免重复添加。
            }
            GameGlobal.m_linemove.enabled = false;
            GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
			RenZhiKaAimAtControl.instance.SetAimAtUITex(-1);
			StopAllSoundTip();
			HideFingerUITip();
            isShowModel = true;
            GameInteraction.MsgIsShowModel(true);
            StartCoroutine(GameGlobal.m_NewCourseWareControl.NewCourseWareBookResetParameter());
            // 如果存在libConfig/PreProcessData.gmk，按旧流程，否则按新流程
            Debug.Log("===commonPath + GlobalPath.s_Path_DataPath===   " + commonPath + GloBalScript.GlobalPath.s_Path_DataPath);
            if (System.IO.File.Exists(commonPath + GloBalScript.GlobalPath.s_Path_DataPath))
            {
                yield return StartCoroutine(LoadPreProcessData(commonPath));
                StartCoroutine(GameGlobal.m_NewCourseWareControl.LoadNewCourseWareModel(tempPath, commonPath));
            }
            else
            {
                GameGlobal.m_NewCourseWareControl.courseWareMode = NewCourseWareModes.CustomTemplete_PML;
                StartCoroutine(GameGlobal.m_NewCourseWareControl.LoadPreviewModel("file://" + tempPath + "/NMLBundle/NmlBundle.unity3d"));
            }

        }
        else
        {
            Debug.Log("===========无资源====ShowCustom4DCourseWareByScan=========");
            GameInteraction.MsgMissingResources();
        }
    }

    public void ShowCustom4DCourseWareByPreviewModel(string path)
    {
        AnliOperation();
        ResetJoystickGameData();
        ResetTwoStageNodeData();
        Globals.TrackMgr.RunFrameTrack = false;
        {
            GameInteraction.MsgShowModelLoadingView();
            if (ModelOperate.Instance.modelGameObject != null)
            {
                ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject); // 释放模型内存，避免重复添加。
            }
            GameGlobal.m_linemove.enabled = false;
            GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
            RenZhiKaAimAtControl.instance.SetAimAtUITex(-1);
            StopAllSoundTip();
            HideFingerUITip();
            isShowModel = true;
            GameInteraction.MsgIsShowModel(true);
            StartCoroutine(GameGlobal.m_NewCourseWareControl.NewCourseWareBookResetParameter());
            StartCoroutine(GameGlobal.m_NewCourseWareControl.LoadPreviewModel(path));
        }
    }

    /// <summary>
    /// Reads the preprocess data from commonPath, then sets courseWareMode from its edit mode; edit
    /// modes other than JoyStick and CustomTemplete leave courseWareMode unchanged.
    /// </summary>
    public IEnumerator LoadPreProcessData(string commonPath)
    {
        Debug.Log("==PreProcessData configPath==" + commonPath);
        yield return StartCoroutine(PreProcessData.LoadPreProcessData(commonPath));
        if (PreProcessData.GetPreProcessData().editMode.Equals(EditMode.JoyStick))
        {
            // 摇杆模式
            GameGlobal.m_NewCourseWareControl.courseWareMode = NewCourseWareModes.JoystickTemplete;
        }
        else if (PreProcessData.GetPreProcessData().editMode.Equals(EditMode.CustomTemplete))
        {
            // 二段式模板
            GameGlobal.m_NewCourseWareControl.courseWareMode = NewCourseWareModes.TwoStageNode;
        }
    }

    /// <summary>
    /// Switches this component and the mode-aware controllers to FourDExperienceMode. The two
    /// word-recognition controllers are set to their own modes, and the class schedule controller
    /// is not changed.
    /// </summary>
    public void setFourDMode()
    {
        dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_puzzlecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_taobaocardmodelcontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_fourdexperiencecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_mxrsdkfunction.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_modelclickcontrolforproduct.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_wordrecognitioncontrol.dreamBookMode = DreamBookModes.WordRecognitionMode;
        GameGlobal.m_WordRecognitionControlForBtnList.dreamBookMode = DreamBookModes.WordRecognitionModeForBtnList;
        GameGlobal.m_baikebookcontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
    }

    /// <summary>
    /// Starts the new course-ware reset as a coroutine; it finishes on later frames.
    /// </summary>
    public void ResetCWModel()
    {
        StartCoroutine(GameGlobal.m_NewCourseWareControl.NewCourseWareBookResetParameter());
    }

    /// <summary>
    /// 获取标题名称
    /// </summary>
    /// <param name="title">Title.</param>
    public void GetCWTitleName(string title)
    {
        _CWTitleName = title;
        GameGlobal.m_NewCourseWareControl.BookName = _CWTitleName;
    }

    /// <summary>
    /// Once per component lifetime, outside magic mirror and panorama books, it asks the host
    /// whether anti-aliasing must be off and sets it to 0 if so. After the first check, later calls
    /// do nothing.
    /// </summary>
    public void AnliOperation()
    {
        if (dreamBookMode != DreamBookModes.MagicMirrorMode &&
            dreamBookMode != DreamBookModes.PanoramaBookMode)
        {
            if (!doNeedCloseAntiAliasing)
            {
                if (GameInteraction.MsgNeedCloseAntiAliasing())
                {
                    QualitySettings.antiAliasing = 0;
                }
                doNeedCloseAntiAliasing = true;
            }
        }
    }

    /// <summary>
    /// Loads the color eggs files. 加载色蛋文件
    /// </summary>
    /// <returns>The color eggs files.</returns>
    /// <param name="modelPathTemp">Model path temp.</param>
    /// <param name="loadModel">Load model.</param>
    public IEnumerator LoadRandomColorEggs(string modelPathTemp, GameObject loadModel)
    {
        if (bundle == null)
        {
            var modelPath = "file://" + modelPathTemp;
            modelPath = modelPath.Substring(0, modelPath.LastIndexOf('.')) + "5x_android.unity3d";
            WWW www = new WWW(modelPath);
            yield return www;
            bundle = www.assetBundle;
        }

        customBookModelGameObject = Instantiate(bundle.mainAsset) as GameObject;
        yield return new WaitForSeconds(0.01f);

        GameGlobal.m_gamecontrol.setTouchModelRoot = customBookModelGameObject;
        GameGlobal.m_gamecontrol.AddModelAnimationControl();
        customBookModelGameObject.transform.parent = loadModel.transform;
        customBookModelGameObject.transform.localScale = Vector3.one;
        customBookModelGameObject.transform.localPosition = new Vector3(0, 0, 0);

        GestureControlForARGyro t_gesturecontrolforargyro = customBookModelGameObject.GetComponent<GestureControlForARGyro>();

        // A gesture component is added, switched to mode 2, only when the bundle's model does not
        // already have one.
        if (t_gesturecontrolforargyro == null)
        {
            customBookModelGameObject.AddComponent<GestureControlForARGyro>();
            t_gesturecontrolforargyro = customBookModelGameObject.GetComponent<GestureControlForARGyro>();
            t_gesturecontrolforargyro.switchGestureMode(2);
        }
    }

    /// <summary>
    /// Video counterpart of the appear coroutines. A new marker clears video, model and button
    /// state and builds buttons for it; the same marker attaches the video plane to it again.
    /// </summary>
    private IEnumerator markerAppearWhenIsShowVideo(int markerIdTemp)
    {
        GameGlobal.m_linemove.enabled = false;
        yield return 5;
        if (markerId != markerIdTemp)
        {
			markerId = markerIdTemp;
            isCutOutModel = false;
            isPlaneModel = false;
            isShowVideo = false;
            isShowModel = false;
            resetVideoPlane();
            GameInteraction.MsgStopAllAudio();
            modelButtonId = string.Empty;
            isLockModel = false;
            InstantiateTrackButtons(markerId);
        }
        else
        {
            TrackMarkerEventForVideo();
        }
    }

    /// <summary>
    /// Ensures the shared video plane exists, instantiating it from videoGameObject on first use.
    /// It parks the plane under the main camera rotated (90, -180, 0), hides it, and stops and
    /// rewinds its movie. It also clears isShowVideo and isShowModel. The prefab needs a
    /// MeshRenderer and a MoviePlayTrackControl.
    /// </summary>
    public void resetVideoPlane()
    {
        isShowVideo = false;
        isShowModel = false;
        if (GameGlobal.videoTrackingPlane == null)
        {
            GameGlobal.videoTrackingPlane = GameObject.Instantiate(videoGameObject);
        }

        GameGlobal.videoTrackingPlane.transform.parent = Camera.main.transform;
        GameGlobal.videoTrackingPlane.transform.localEulerAngles = new Vector3(90, -180, 0);
        GameGlobal.videoTrackingPlane.GetComponent<MeshRenderer>().enabled = false;
        GameGlobal.videoTrackingPlane.GetComponent<MoviePlayTrackControl>().stop();
        GameGlobal.videoTrackingPlane.GetComponent<MoviePlayTrackControl>().resetMovie();
    }

    void TrackMarkerEventForVideo()
    {
        resetVideoPosAndrRotation();
    }

    /// <summary>
    /// Attaches the video plane to LoadModel at the marker's size: scale is (markerScaleX, 1,
    /// markerScaleZ) × 0.585 × markerRatio. Marker scales 2 and 1.5 with ratio 1 give (1.17, 0.585,
    /// 0.8775). LoadModel is turned 90 degrees about y. Nothing happens when LoadModel is missing.
    /// </summary>
    public void resetVideoPosAndrRotation()
    {
        GameObject loadModel = GameObject.Find("LoadModel");
        if (loadModel != null)
        {
            if (GameGlobal.videoTrackingPlane != null)
            {
                GameGlobal.videoTrackingPlane.transform.parent = Camera.main.transform;
                loadModel.transform.localEulerAngles = new Vector3(0, 90, 0);
                GameGlobal.videoTrackingPlane.transform.parent = loadModel.transform;
                GameGlobal.videoTrackingPlane.transform.localScale = new Vector3(TrackerManager.markerScaleX, 1, TrackerManager.markerScaleZ) * 0.585f * GameGlobal.markerRatio;
                GameGlobal.videoTrackingPlane.transform.localPosition = Vector3.zero;
                GameGlobal.videoTrackingPlane.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(1);
        }


    }

    /// <summary>
    /// Plays a looping video on the marker plane. videoTrackingPlane must already exist;
    /// resetVideoPlane creates it. Clearing modelButtonId makes the next model-button click load
    /// again.
    /// </summary>
    public void PlayVideo(string videoPath)
    {
        if (GameGlobal.m_MoviePlayTrackControl == null)
        {
            GameGlobal.m_MoviePlayTrackControl = GameGlobal.videoTrackingPlane.GetComponent<MoviePlayTrackControl>();
        }

        GameGlobal.m_MoviePlayTrackControl.SetMoviesPath(videoPath);
        GameGlobal.m_MoviePlayTrackControl.startPlayMoive();
        GameGlobal.m_MoviePlayTrackControl.openVideoPlane();
        GameGlobal.m_MoviePlayTrackControl.LoopMovie(true);
        initVideoPlan();
        isShowVideo = true;
        modelButtonId = string.Empty;
    }

    /// <summary>
    /// Resets the plane's world position and scale, then sizes and attaches it to the marker.
    /// </summary>
    public void initVideoPlan()
    {
        if (GameGlobal.videoTrackingPlane != null)
        {
            GameGlobal.videoTrackingPlane.transform.position = Vector3.zero;
            GameGlobal.videoTrackingPlane.transform.localScale = new Vector3(1, 1, 1);
        }

        resetVideoPosAndrRotation();

    }

    /// <summary>
    /// Every frame, keeps the scan line off while a video or model is shown, overriding anything
    /// that turned it on.
    /// </summary>
    void Update()
    {
        if (isShowVideo || isShowModel)
        {
            if (GameGlobal.m_linemove.enabled)
            {
                GameGlobal.m_linemove.enabled = false;
            }
        }
    }

	public IEnumerator countDownToShowBook()
	{
		yield return new WaitForSeconds(6);
		GameInteraction.MsgShowBookCover();
	}

	/// <summary>
	/// Asks the host to show the book cover six seconds later; the coroutine is started by name.
	/// </summary>
	public void ShowBook()
	{
		StartCoroutine("countDownToShowBook");
	}





    /// <summary>
    /// Fades every UI Graphic on go itself, not its children, to alpha type over one second,
    /// ignoring time scale: 1 shows and 0 hides.
    /// </summary>
    public void imageFaded(GameObject go, int type)
    {
        foreach (Component component in go.GetComponents(typeof(Component)))
        {
            if (component is UnityEngine.UI.Graphic)
            {
                (component as UnityEngine.UI.Graphic).CrossFadeAlpha(type, 1f, true);
            }
        }
    }

    public void openStarValue()
    {
        isUpdateNFTStats = true;
    }

    public void closeStarValue()
    {
        isUpdateNFTStats = false;
    }

    /// <summary>
    /// Only while the 4D controller allows shaking: it cancels the shake, hides its UI and resets
    /// the scan state.
    /// </summary>
    public void resetYaoyiyao()
    {
        if (GameGlobal.m_fourdexperiencecontrol.canShake)
        {
            Debug.Log("==resetYaoyiyao==");
            isNeedOpenShake = false;
            yaoyiyaoUI.SetActive(false);
            GameGlobal.m_yaoyiyaoscript.reset(false);
            resetScanWhenClickBack();
        }
    }

    /// <summary>
    /// Matches the scan UI scale to the orientation: 1.8 in landscape-left, 1 otherwise. It returns
    /// at once when ScanUI is not assigned.
    /// </summary>
    public void resetScanUI()
    {
        if (ScanUI == null)
        {
            return;
        }
        if (Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            ScanUI.transform.localScale = Vector3.one * 1.8f;
        }
        else
        {
            ScanUI.transform.localScale = Vector3.one;
        }
    }

    public void resetLandScapeScanUI()
    {
        ScanUI.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Host callback when a download finishes; button colors reset first. For a model, it loads
    /// only when the index string matches this component's or either word controller's current
    /// marker, so a download for another marker is dropped. With currentMarkerIdTemp 3, "3" loads
    /// and "4" is ignored. A non-model download replays the saved button click.
    /// </summary>
    public void LoadResSuc(string markerIndex)
    {
        Debug.Log("===markerIndex===" + markerIndex);
        Debug.Log("===currentMarkerIdTemp===" + currentMarkerIdTemp);

        resetBtnColor();

        if (GameGlobal.isModelType)
        {
            if (markerIndex.Equals(currentMarkerIdTemp.ToString()) ||
                markerIndex.Equals(GameGlobal.m_wordrecognitioncontrol.currentMarkerIdTemp.ToString()) ||
                markerIndex.Equals(GameGlobal.m_WordRecognitionControlForBtnList.currentMarkerIdTemp.ToString()))
            {
                Debug.Log("===LoadDownloadedModel===");
                LoadDownloadedModel();
            }
        }
        else
        {
            Debug.Log("=====LoadResSuc===OnLineButtonClickEvent=");
            OnLineButtonClickEvent(m_buttonType, m_buttonId, m_url, m_position, m_isMoreButton);
        }
    }

    public void LoadResSucTest()
    {

        resetBtnColor();
        LoadDownloadedModel();

    }

    /// <summary>
    /// Does nothing when all three global paths are empty. Normal models load by mode: custom books
    /// load the model, or the game after a game callback, clearing that flag; word modes show a 4D
    /// detail model; other modes do nothing. Non-normal models load as new course ware from allPath
    /// and commonPath with recognition stopped.
    /// </summary>
    public void LoadDownloadedModel()
    {
        if (GameGlobal.downLoadingModelPath != string.Empty ||
            GameGlobal.allPath != string.Empty ||
            GameGlobal.commonPath != string.Empty)
        {
            Debug.Log("=======GameGlobal.isNormalModel=======" + GameGlobal.isNormalModel);
            if (GameGlobal.isNormalModel)
            {
                Debug.Log("===GameGlobal.downLoadingModelPath=zzzzzzzzzzzzzzzzzz==" + GameGlobal.downLoadingModelPath);
                if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
                {
                    if (!GameGlobal.m_mxrsdkfunction.isGameCallBack)
                    {
                        Debug.Log("===DreamBookModes.CustomBooksMode==");
                        StartCoroutine(GameGlobal.m_mxrsdkfunction.LoadNormalModel(GameGlobal.downLoadingModelPath));
                    }
                    else
                    {
                        Debug.Log("===DreamBookModes.CustomBooksMode=LoadGame=");
                        GameGlobal.m_mxrsdkfunction.isGameCallBack = false;
                        StartCoroutine(GameGlobal.m_mxrsdkfunction.LoadGame(GameGlobal.downLoadingModelPath));
                    }

                }
                else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
                {
                    Debug.Log("===DreamBookModes.WordRecognitionMode==");
                    StartCoroutine(GameGlobal.m_fourdexperiencecontrol.ShowFourDModelDetail(GameGlobal.downLoadingModelPath));
                }
                else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
                {
                    Debug.Log("===DreamBookModes.WordRecognitionMode==");
                    StartCoroutine(GameGlobal.m_fourdexperiencecontrol.ShowFourDModelDetail(GameGlobal.downLoadingModelPath));
                }
                else
                {
                    Debug.Log("===DreamBookModes.Baike==");
                }
            }
            else
            {
                Debug.Log("===GameGlobal.downLoadingModelPath=xxxxxxxxxxxxxxxxxxxxxxx==" + GameGlobal.allPath);
                GameInteraction.MsgIsShowModel(true);
                GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(1);
                GameGlobal.m_baikebookcontrol.isShowModel = true;
                RenZhiKaAimAtControl.instance.SetAimAtUITex(-1);
                Debug.Log("==GameGlobal.allPath==" + GameGlobal.allPath);
                Debug.Log("== GameGlobal.commonPath==" + GameGlobal.commonPath);
                StartCoroutine(GameGlobal.m_NewCourseWareControl.LoadNewCourseWareModel(GameGlobal.allPath, GameGlobal.commonPath));
                Globals.TrackMgr.RunRecognition = false;
            }
        }
    }

    /// <summary>
    /// Clears the three global download paths, so a pending LoadDownloadedModel finds nothing to
    /// load.
    /// </summary>
    public void resetModelPath()
    {
        GameGlobal.downLoadingModelPath = string.Empty;
        GameGlobal.allPath = string.Empty;
        GameGlobal.commonPath = string.Empty;
    }

    public void resetBtnColor()
    {
        GameGlobal.m_mxrsdkfunction.resetOnlineBtnColor();
    }

    public void resetBtn()
    {
        GameGlobal.m_mxrsdkfunction.resetOnlineBtns();
    }

    public void resetMarkerIndex()
    {
        markerId = -1;
    }

    public void resetModelID()
    {
        modelButtonId = string.Empty;
    }

    /// <summary>
    /// Clears the saved click so LoadResSuc has nothing valid to replay.
    /// </summary>
    public void resetCustomBtn()
    {
        m_buttonType = -1;
        m_buttonId = string.Empty;
        m_url = string.Empty;
        m_position = Vector3.zero;
        m_isMoreButton = false;
    }

    /// <summary>
    /// Back-to-scan clean-up shared by callers: video, buttons, paths, saved click and game flags
    /// reset. Word recognition also restarts scanning through ResetModelWhenOnlyScanMode.
    /// </summary>
    public void resetScanWhenClickBack()
    {
        Debug.Log("=======resetScanWhenClickBack=======");
        resetVideoPlane();
        resetBtn();
        resetModelPath();
        resetCustomBtn();
        CustomResource_Path = string.Empty;
        isGameMode = false;
        isABBtnGameMode = false;
        ResStore_Type = "1";
        ResStore_Path = string.Empty;
        ResetSpeed();
        if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
        {
            Debug.Log("new--ResetModelWhenOnlyScanMode------");
            StartCoroutine(ResetModelWhenOnlyScanMode());
        }
    }

    /// <summary>
    /// Marks the next back press as leaving a game and makes Show4DCourseWareIE wait for portrait
    /// before loading.
    /// </summary>
    public void IsGameTypeModel()
    {
        Debug.Log("=======isGameMode=======");
        isGameMode = true;
        isNeedWaitChangeScreenOrientation = true;
    }

    /// <summary>
    /// Same as IsGameTypeModel for AB-button games, and the host is told a joystick game is
    /// running.
    /// </summary>
    public void IsABBtnGameTypeModel()
    {
        Debug.Log("=======isGameMode=======");
        isABBtnGameMode = true;
        isNeedWaitChangeScreenOrientation = true;
        GameInteraction.MsgIsJoystickGameModel(true);
    }

    /// <summary>
    /// For bookName "B1" and id "m.mxrfbx", the path is appPath + defaultResourcePath +
    /// "B1/others/m.mxrfbx".
    /// </summary>
    public void setLinkModelPath(string LinkModelID)
    {

        linkModelAllPath = GameGlobal.appPath + GameGlobal.defaultResourcePath +
            bookName + "/others/" + LinkModelID;

        Debug.Log("==== GameGlobal.m_gamecontrol.linkModelAllPath====" + linkModelAllPath);
    }



    public void Gameshowmodel()
    {
        StartCoroutine(GameOverShowModel());
    }

    /// <summary>
    /// Shows the linked model one frame after a game. It marks a model as shown, clears the old
    /// models and sets portrait. linkModelID must be "name.type": "mxrfbx" loads
    /// others/name5x_android.unity3d as a normal model, and "cml" opens the others/name folder as a
    /// 4D course ware. An id without a '.' makes the [1] index throw.
    /// </summary>
    public IEnumerator GameOverShowModel()
    {

        yield return 1;

        Debug.Log("===LoadLinkModel===");

        setLinkModelPath(linkModelID);
        GameGlobal.m_gamecontrol.SetIsShowModel = true;
        GameInteraction.MsgIsShowModel(true);
        GameGlobal.m_mxrsdkfunction.DestroyLoadModelChilds();
        GameGlobal.m_fourdexperiencecontrol.DestroyFourDModelEvent();
        Screen.orientation = ScreenOrientation.Portrait;

        if (linkModelAllPath != string.Empty)
        {
            string[] linkModelPathSplit = linkModelID.Split('.');
            string modelname = linkModelPathSplit[0];
            string modeltype = linkModelPathSplit[1];
            Debug.Log("===modelname===" + modelname);
            Debug.Log("===modeltype===" + modeltype);

            if (modeltype.Equals("mxrfbx"))
            {
                Debug.Log("===linkModelAllPath==111=" + linkModelAllPath);
                linkModelAllPath = GameGlobal.m_gamecontrol.linkModelAllPath = GameGlobal.appPath + GameGlobal.defaultResourcePath + bookName +
                    "/others/" + modelname + "5x_android.unity3d";
                Debug.Log("===linkModelAllPath==222=" + linkModelAllPath);
                StartCoroutine(GameGlobal.m_mxrsdkfunction.LoadNormalModel(linkModelAllPath));
                GameInteraction.MsgShowHeadViews();
            }
            else if (modeltype.Equals("cml"))
            {
                Debug.Log("===linkModelAllPath==333=" + linkModelAllPath);
                linkModelAllPath = GameGlobal.m_gamecontrol.linkModelAllPath = GameGlobal.appPath + GameGlobal.defaultResourcePath + bookName +
                    "/others/" + modelname;
                Debug.Log("===linkModelAllPath==444=" + linkModelAllPath);
                Show4DCourseWareTemplates(linkModelAllPath);
                GameGlobal.m_NewCourseWareControl.courseWareMode = NewCourseWareModes.NewFourDCourseWare;
                GameGlobal.m_NewCourseWareControl.GetBookName(string.Empty);
            }
        }
    }

    public void SetGameLinkModelID(string id)
    {

        linkModelID = id;
    }

    public void SetGameShowType(string showtype)
    {
        show_style = showtype;
    }

    public void ResetSpeed()
    {
    }



    // 显示扫一扫功能的预览模型
    public void ShowQrCodeScanningPreviewModel(string path)
    {
        // Same controller switch as the preview path, then loads the scanned preview model.
        ResetParameterWhenFourDExperience();
        GameGlobal.needAdjustModelScale = false;
        dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_puzzlecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_taobaocardmodelcontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_fourdexperiencecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_mxrsdkfunction.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_modelclickcontrolforproduct.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_wordrecognitioncontrol.dreamBookMode = DreamBookModes.WordRecognitionMode;
        GameGlobal.m_WordRecognitionControlForBtnList.dreamBookMode = DreamBookModes.WordRecognitionModeForBtnList;
        GameGlobal.m_baikebookcontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        GameGlobal.m_classschedulecontrol.dreamBookMode = DreamBookModes.FourDExperienceMode;
        Debug.Log("===ShowQrCodeScanningPreviewModel===" + path);
        StartCoroutine(GameGlobal.m_fourdexperiencecontrol.IShowQrCodeScanningPreviewModel(path));
    }

    // 显示扫一扫功能的预览模型预览类型
    public void ShowQrCodeScanningPreviewModelType(string type)
    {
        Debug.Log("===type===" + type);
        scanningPreviewModeltype = type;
    }

    public void resetBaikeScan()
    {
        StartCoroutine(GameGlobal.m_baikebookcontrol.ReEnableRecognitionTracked());
    }

    public void ReEnableRecognitionTrackedForVideo()
    {
        Debug.Log("====dreamBookMode===" + dreamBookMode);
        if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode))
        {
            StartCoroutine(GameGlobal.m_baikebookcontrol.ReEnableRecognitionTrackedForVideo());
        }
    }

    /// <summary>
    /// When the host reports the AR camera off, the camera plane closes and the no-camera
    /// background shows; draw books keep their camera.
    /// </summary>
    public void JudgetCameraisOpen()
    {
        Debug.Log("====dreamBookMode=初始化摄像头==" + dreamBookMode);
        if (!GameInteraction.MsgGetIsARCamereOn())
        {
            if (!dreamBookMode.Equals(DreamBookModes.DrawBooksMode))
            {
                isNoCamera = true;
                StopCam();
                Debug.Log("===关闭摄像头==");
            }
        }
        else
        {

            Debug.Log("===未关闭摄像头==");
        }
    }

    bool isNoCamera = false;
    bool smoothStyle = false;
    public Light[] m_Light;
    // 流畅模式/正常模式
    public void InitQualitySettings(bool isMagicMirror)
    {
        bool t_smoothStyle = GameInteraction.MsgGetIsSmoothStyle();
        if (t_smoothStyle)
        {
            m_Light[0].enabled = false;
            m_Light[1].enabled = false;
            Debug.Log("===流畅模式i==");
        }
        else if (!t_smoothStyle)
        {
            m_Light[0].enabled = true;
            m_Light[1].enabled = true;
            Debug.Log("===正常模式i==");
        }
    }

    // 全局设置
    private void ResetQualitySettings(int qualityLevel, int texLimit, int antiAliasing, AnisotropicFiltering filtering)
    {
        QualitySettings.SetQualityLevel(qualityLevel);
        QualitySettings.masterTextureLimit = texLimit;
        QualitySettings.antiAliasing = antiAliasing;
        QualitySettings.anisotropicFiltering = filtering;
    }

    public GameObject m_NoCameraBg;
    /// <summary>
    /// Closes the camera plane and shows the no-camera background object.
    /// </summary>
    public void StopCam()
    {
        Debug.Log("==milpc.MILThread_Stop();StopCamNoRestartSence==");
        VideoPlaneControl.Instance.closeVideoPlaneFunc();
        m_NoCameraBg.SetActive(true);
    }

    AudioSource[] audioSources;
    /// <summary>
    /// Asks the host to show its no-camera dialog when the AR camera is off.
    /// </summary>
    public void showNoCameraLog()
    {
        Debug.Log("==showNoCameraLog==" + GameInteraction.MsgGetIsARCamereOn());
        if (!GameInteraction.MsgGetIsARCamereOn())
        {
            Debug.Log("==isNoCamera==");
            GameInteraction.MsgShowNoCameraDialog();
        }
    }

    public bool isMuteMode = false;

    /// <summary>
    /// "1" sets the flag and turns AudioListener.volume to 0; "0" only clears the flag; other
    /// strings are ignored.
    /// </summary>
    public void MsgIsMuteMode(string muteMode)
    {

        if (muteMode.Equals("0"))
        {
            isMuteMode = false;
            Debug.Log("==MsgIsMuteMode==false");
        }
        else if (muteMode.Equals("1"))
        {
            isMuteMode = true;
            Debug.Log("==MsgIsMuteMode==true");

            AudioListener.volume = 0;
        }
    }

    private float dayAndNight = -1; //-1 为昼间  0为夜间
    public float DayAndNight { get { return dayAndNight; } set { dayAndNight = value; } }

    private bool on = true;
    /// <summary>
    /// float.Parse uses the current culture and throws on non-numeric text; null keeps the default
    /// -1.
    /// </summary>
    public void IsDayAndNight(string hour)
    {
        DayAndNight = -1;
        if (hour != null)
        {
            DayAndNight = float.Parse(hour);
        }
        Debug.Log("===DayAndNight===" + DayAndNight);
    }

    /// <summary>
    /// "0" selects KeJian_PML and "1" selects CustomTemplete_PML; other values leave the mode
    /// unchanged.
    /// </summary>
    public void getCustomModelType(string type)
    {
        if (type.Equals("0"))
        {
            Debug.Log("===" + 0);
            GameGlobal.m_NewCourseWareControl.courseWareMode = NewCourseWareModes.KeJian_PML;
        }
        else if (type.Equals("1"))
        {
            GameGlobal.m_NewCourseWareControl.courseWareMode = NewCourseWareModes.CustomTemplete_PML;
            Debug.Log("===" + 1);
        }
    }

    public string u3dPath;
    public string resPath;
    public void getNewCourseWareModelPath(string u3dPath)
    {
        this.u3dPath = u3dPath;
        Debug.Log("===this.u3dPath===" + this.u3dPath);
    }

    public void getNewCourseWareResPath(string resPath)
    {
        this.resPath = resPath;
        Debug.Log("===resPath===" + this.resPath);
    }

    /// <summary>
    /// Uses the paths stored by getNewCourseWareModelPath and getNewCourseWareResPath, so those
    /// messages must arrive first. It loads with isNotScan true, which switches to 4D mode.
    /// </summary>
    public void getCustomModel()
    {
        Debug.Log("===getCustomModel===");
        GameGlobal.m_linemove.enabled = false;
        Globals.TrackMgr.RunFrameTrack = false;
        JudgetCameraisOpen();
        StartCoroutine(ShowCustom4DCourseWare(true, u3dPath, resPath));
    }

    public void SetFootViewInVisible()
    {
        GameInteraction.MsgShowOperatinView(false);
    }

    public bool isUpDownRotate = false;
    /// <summary>
    /// "0" turns rotation off and resets the model: course ware gets KnowledgePointReset on the
    /// NewCourseWareBook object, and other models use ResetModelPosAndScale. "1" turns rotation on;
    /// other strings do nothing.
    /// </summary>
    public void OpenOrCloseUpDownRotate(string message)
    {
        if (message == "0")
        {
            GameGlobal.m_gamecontrol.IsCanUpDownRotate = false;
            Debug.Log("OpenOrCloseUpDownRotate 0");
            if (isCWModel == true)
            {
                Debug.Log("is cwmode");
                GameObject.Find("NewCourseWareBook").SendMessage("KnowledgePointReset", string.Empty);
            }
            else
            {
                ResetModelPosAndScale();
            }
            isUpDownRotate = false;
        }
        if (message == "1")
        {
            GameGlobal.m_gamecontrol.IsCanUpDownRotate = true;
            Debug.Log("OpenOrCloseUpDownRotate 1");
            isUpDownRotate = true;
        }
    }

    /// <summary>
    /// markerId -1 makes the next appearance rebuild buttons, even for the marker seen last.
    /// </summary>
    public void EnableNFTRecog()
    {
        GameGlobal.m_linemove.enabled = true;
        Globals.TrackMgr.RunFrameTrack = true;
        markerId = -1;
        Debug.Log("tz---2222");
    }

    /// <summary>
    /// Word modes restart recognition and custom books restart NFT tracking; other modes are
    /// ignored.
    /// </summary>
    public void MsgResetScanMarkerData()
    {
        if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
        {
            EnableWordRecognitionEvent();
            Debug.Log("tz---3333");
        }
        else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
        {
            EnableWordRecognitionEvent();
            Debug.Log("tz---3333");
        }
        else if (dreamBookMode.Equals(DreamBookModes.CustomBooksMode))
        {
            EnableNFTRecog();
            Debug.Log("tz---4444");
        }
    }

    /// <summary>
    /// The actor and the joystick UI are destroyed only when both exist.
    /// </summary>
    public void ResetJoystickGameData()
    {
        Debug.Log("ExitGame");
        GameObject actorGameObject = GameObject.Find("Actor");
        GameObject joystickUIGameObject = GameObject.Find("Joystick_Template");
        if (actorGameObject != null && joystickUIGameObject != null)
        {
            Destroy(actorGameObject);
            Destroy(joystickUIGameObject);
        }
    }

    /// <summary>
    /// Removes the two-stage objects by name. An actor with a parent is removed together with that
    /// parent; the image canvas, word tag player and preview canvas go if present.
    /// </summary>
    public void ResetTwoStageNodeData()
    {
        GameObject actorGameObject = GameObject.Find("Actor");
        if (actorGameObject != null)
        {
            if (actorGameObject.transform.parent != null)
            {
                Destroy(actorGameObject.transform.parent.gameObject);
            }
            else
            {
                Destroy(actorGameObject);
            }
        }

        GameObject canvasUIImageObject = GameObject.Find("Canvas_UIImage");
        if (canvasUIImageObject != null)
        {
            Destroy(canvasUIImageObject);
        }

        GameObject wordTagGameObject = GameObject.Find("WordTagPlayer");
        if (wordTagGameObject != null)
        {
            Destroy(wordTagGameObject);
        }
        GameObject cavansPreviewGameObject = GameObject.Find("CanvasPreview");
        if (cavansPreviewGameObject != null)
        {
            Destroy(cavansPreviewGameObject);
        }
        else
        {
            Debug.Log("No CanvasPreview");
        }
    }


    /// <summary>
    /// Stops the product click audio animation. In word modes outside the button list, scanning
    /// also restarts.
    /// </summary>
    public void MsgStopUnityAnimation()
    {
        Debug.Log("==MsgStopUnityAnimation==");
        Debug.Log("=444=");
        GameGlobal.m_modelclickcontrolforproduct.StopPlayAudioAnimation();
        if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList) && !isMoreBtn)
        {
            GameGlobal.m_WordRecognitionControlForBtnList.EnableWordRecognition();
        }

        if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode) && !isMoreBtn)
        {
            MsgResetModelWhenOnlyScanMode();
        }
    }

    /// <summary>
    /// Reports the current isShowModel value to the host.
    /// </summary>
    public void IsShowingModel()
    {
        Debug.Log("===isShowModel==" + isShowModel);
        GameInteraction.MsgIsShowModel(isShowModel);
    }

    /// <summary>
    /// Fully resets, then puts the controllers into BookCoverMode (puzzle, TaoBao card and class
    /// schedule keep their modes) and loads the cover recognition file.
    /// </summary>
    public void LoadBookCoverMarker()
    {
        ResetParameter();
        dreamBookMode = DreamBookModes.BookCoverMode;
        GameGlobal.m_fourdexperiencecontrol.dreamBookMode = DreamBookModes.BookCoverMode;
        GameGlobal.m_mxrsdkfunction.dreamBookMode = DreamBookModes.BookCoverMode;
        GameGlobal.m_modelclickcontrolforproduct.dreamBookMode = DreamBookModes.BookCoverMode;
        GameGlobal.m_wordrecognitioncontrol.dreamBookMode = DreamBookModes.BookCoverMode;
        GameGlobal.m_WordRecognitionControlForBtnList.dreamBookMode = DreamBookModes.BookCoverMode;
        GameGlobal.m_baikebookcontrol.dreamBookMode = DreamBookModes.BookCoverMode;
        GameGlobal.m_ScanCoverToBookControl.dreamBookMode = DreamBookModes.BookCoverMode;
        StartCoroutine(GameGlobal.m_ScanCoverToBookControl.LoadRunRecognitionFile(null, string.Empty));
    }

    public void RunRecognitionFile()
    {
        StartCoroutine(GameGlobal.m_ScanCoverToBookControl.LoadRunRecognitionFile(null, string.Empty));
    }

    public void LoadRecognitionFile()
    {
        GameGlobal.m_ScanCoverToBookControl.loadMarkerRec();
    }

    public void OpenHomeScan()
    {
        GameGlobal.m_ScanCoverToBookControl.ScanCoverOpenOrClose(true);
    }

    public void CloseHomeScan()
    {
        GameGlobal.m_ScanCoverToBookControl.ScanCoverOpenOrClose(false);
    }

    /// <summary>
    /// Back-to-scan handler for word recognition that keeps the current book. Game modes return
    /// early, as in ResetParameterWhenBack. Otherwise the model or video is cleared, the usual
    /// clean-ups run and ResetModelWhenOnlyScanMode restarts recognition.
    /// </summary>
    public void MsgResetModelWhenOnlyScanMode()
    {
        Debug.Log("==MsgResetModelWhenOnlyScanMode==");
        Debug.Log("===isGameMode=111==" + isGameMode);
        Debug.Log("===isABBtnGameMode=111==" + isABBtnGameMode);
        Debug.Log("===isGshowmodel=111==" + isShowModel);
        linkModelAllPath = string.Empty;
        show_style = "1";
        linkModelID = string.Empty;
        ResStore_Type = "1";
        ResStore_Path = string.Empty;
        CustomResource_Path = string.Empty;
        GameGlobal.m_mxrsdkfunction.isOnlyAudioBtn = false;

        GameInteraction.MsgShowToOffLineView();
        if (isGameMode)
        {
            GameGlobal.m_mxrsdkfunction.isGameCallBack = false;
            ScanUI.transform.localScale = Vector3.one;
            isGameMode = false;
            Debug.Log("==ResetParameterWhenBack==isShowModel====game====");
            ResetCustomBooksWhenShowModel();
            ResetCWModel();
            GameInteraction.MsgIsScanMode();
            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
            if (isTracking && !MXRSDKFunction.onlyHaveOneButton)
            {
                GameGlobal.m_gamecontrol.yaoyiyaoUI.SetActive(true);
                GameGlobal.m_yaoyiyaoscript.reset(true);
            }
            return;
        }
        else if (isABBtnGameMode)
        {
            GameGlobal.m_mxrsdkfunction.isGameCallBack = false;
            ScanUI.transform.localScale = Vector3.one;
            isABBtnGameMode = false;
            Debug.Log("==ResetParameterWhenBack==isShowModel====game====");
            ResetCustomBooksWhenShowModel();
            ResetCWModel();
            ResetJoystickGameData();
            GameInteraction.MsgShowOperatinView(true);
            GameInteraction.MsgSetHeadFooterVisibility(true);
            GameInteraction.MsgIsScanMode();
            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
            if (isTracking && !MXRSDKFunction.onlyHaveOneButton)
            {
                GameGlobal.m_gamecontrol.yaoyiyaoUI.SetActive(true);
                GameGlobal.m_yaoyiyaoscript.reset(true);
            }

            if (!m_gyrogameupdate.gyroBool)
            {
                Destroy(Camera.main.transform.gameObject.GetComponent<CamCtrlForAnd>());
                Debug.Log("===CamCtrlForAnd Destroy====");
            }

            Debug.Log("==dreamBookMode==" + dreamBookMode);
            return;
        }

        Debug.Log("===WordRec===");
        StartCoroutine(ResetTipUIS());

        if (isShowModel)
        {
            Debug.Log("==ResetParameterWhenBack==isShowModel====");
            if (ModelOperate.Instance.modelGameObject != null)
            {
                ModelOperate.Instance.DestroyModelMemory(ModelOperate.Instance.modelGameObject);
            }
            GameInteraction.MsgStopAllAudio();
            isShowModel = false;
            GameGlobal.m_mxrsdkfunction.SwitchToNormalTrackingMode();
            isShowModel = false;
            GameInteraction.MsgIsShowModel(false);
            GameGlobal.m_modelclickcontrolforproduct.canTap = false;
            VideoPlaneControl.Instance.openVideoPlaneFunc();

            ResetCWModel();
            GameInteraction.MsgIsScanMode();
            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
        }
        else
        {
            Debug.Log("=!!!!=ResetParameterWhenBack==isShowModel====");
            ScanUI.transform.localScale = Vector3.one;

            if (isShowVideo)
            {
                Debug.Log("==MsgDisActiveResetButton==");
                GameInteraction.MsgDisActiveResetButton();
            }

            if (isTracking || isShowVideo)
            {
                GameGlobal.m_linemove.enabled = true;
                GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(3);
                isTracking = false;
                GameGlobal.m_gamecontrol.yaoyiyaoUI.SetActive(false);
                GameGlobal.m_yaoyiyaoscript.reset(false);
            }
            resetVideoPlane();
        }

        ResetJoystickGameData();
        ResetTwoStageNodeData();
        resetBtn();
        resetModelPath();
        resetCustomBtn();

        GameGlobal.m_mxrsdkfunction.isGameCallBack = false;

        GameInteraction.MsgSetResetType(1);
        SpineAnimationHelper.Instance.StopSpineAnimaionAudio();
        SpineAnimationHelper.Instance.Stop();
        isSuperFourD = false;
        GameGlobal.m_gamecontrol.isCWModel = false;
        modelButtonId = string.Empty;
        StartCoroutine(ResetModelWhenOnlyScanMode());
    }

    /// <summary>
    /// Resets the word controller for the current mode, waits half a second, sets the recognizer
    /// aim and turns recognition back on.
    /// </summary>
    public IEnumerator ResetModelWhenOnlyScanMode()
    {
        if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode))
        {
            GameGlobal.m_wordrecognitioncontrol.ResetWhenOnlyScan();

        }
        else if (dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
        {
            Debug.Log("=ResetModelWhenOnlyScanMode=WordRecognitionModeForBtnList==");
            GameGlobal.m_WordRecognitionControlForBtnList.ResetWhenOnlyScan();
        }
        yield return new WaitForSeconds(0.5f);

        //三挡
        milpc.Options.Recognizer.setAim(240, 180);
        Globals.TrackMgr.RunRecognition = true;
    }

    public bool isNeedLoadMarker = true;
    /// <summary>
    /// "0" means the book was opened by tapping a model, so marker files are skipped; any other
    /// value means scanning and also hides the operation view.
    /// </summary>
    public void MsgIsNeedLoadMarker(string needLoadMarker)
    {
        if (needLoadMarker.Equals("0"))
        {
            Debug.Log("点模型进");
            isNeedLoadMarker = false;
        }
        else
        {
            Debug.Log("从扫描进");
            isNeedLoadMarker = true;
            GameInteraction.MsgShowOperatinView(false);
        }
    }

    public void unityStartBuiltInGame()
    {
        Debug.Log("=====unityStartBuiltInGame=======");
        GameGlobal.m_NewCourseWareControl.StartGame();
    }

    /// <summary>
    /// Shows or hides each child of WordUIBtn; does nothing when that object is missing.
    /// </summary>
    public void setWordRecBtnVisible(bool isVisible)
    {
        GameObject wordUIBtn = GameObject.Find("WordUIBtn");
        if (wordUIBtn != null)
        {
            Debug.Log("===setWordRecBtnVisible===");
            int childCount = wordUIBtn.transform.childCount;
            Debug.Log("==setWordRecBtnVisible=childCount===" + childCount);
            for (int i = 0; i < childCount; i++)
            {
                wordUIBtn.transform.GetChild(i).gameObject.SetActive(isVisible);
            }
        }
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the child count and indexes stay valid while
    /// the loop runs.
    /// </summary>
    public void DestroyWordRecBtn()
    {
        GameObject wordUIBtn = GameObject.Find("WordUIBtn");
        if (wordUIBtn != null)
        {
            int childCount = wordUIBtn.transform.childCount;
            Debug.Log("===DestroyWordRecBtn===" + childCount);
            for (int i = 0; i < childCount; i++)
            {

                if (wordUIBtn.transform.GetChild(i).gameObject != null)
                {
                    Destroy(wordUIBtn.transform.GetChild(i).gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Moves the HomePage rect 3 units up; minus moves it 3 units down.
    /// </summary>
    public void add()
    {
        GameObject.Find("HomePage").GetComponent<RectTransform>().anchoredPosition += new Vector2(0, 3);
    }

    public void minus()
    {
        GameObject.Find("HomePage").GetComponent<RectTransform>().anchoredPosition -= new Vector2(0, 3);
    }

    public void TakePicture()
    {
        GameInteraction.MsgTakePicture();
    }

    /// <summary>
    /// Shows or hides the bottomView object, which must be assigned.
    /// </summary>
    public void MsgShowOperatinView(bool isVisible)
    {
        bottomView.SetActive(isVisible);
    }

    public GameObject bottomView;

    public bool isNotFirstToShow = false;
    /// <summary>
    /// Acts only while a model is shown, and then runs the alternate back handler.
    /// </summary>
    public void ScanNow()
    {
        if (GameGlobal.m_gamecontrol.SetIsShowModel)
        {
            GameGlobal.m_gamecontrol.ResetParameterWhenBack_New();
        }
    }

    /// <summary>
    /// "1" shows the home page and any other value hides it; the call returns quietly when the page
    /// or its HomePageControl is missing.
    /// </summary>
    public void HideOrShowWind(string isShow = "0")
    {
        Debug.Log("+++++++  HomePageControl script");
        GameObject newCourseWarePage = GameObject.Find("NewCourseWarePage");
        if (newCourseWarePage == null)
        {
            Debug.Log("+++ Not find NewCourseWarMode item");
            return;
        }
        HomePageControl t_homePageControl = newCourseWarePage.GetComponent<HomePageControl>();
        if (t_homePageControl == null)
        {
            Debug.Log("+++ not find HomePageControl script");
            return;
        }
        t_homePageControl.HideOrShowHomePage(isShow == "1");
    }
}
