/*
 * Static fields are written here and read by every other script, so every script works with one
 * shared copy. FourDExperienceControl turns a relative path into appPath + defaultResourcePath +
 * path. CourseWareControl records a courseware that is not on disk in allPath, commonPath,
 * isModelType and isNormalModel before asking the host to download it. Static fields outlive a
 * scene, which is why Awake resets each of them rather than relying on initializers. Unity does
 * not order Awake calls across objects, so a script that reads an m_ reference in its own Awake
 * may still see null.
 */
using UnityEngine;

/// <summary>
/// Shared state of the player: resource paths, mode flags, a few scene objects and one static
/// reference per controller, so scripts reach each other as GameGlobal.m_x. The program fills them
/// when the scene starts.
/// </summary>
public class GameGlobal : MonoBehaviour
{
    // Resource paths; the download paths are empty while nothing is pending.
    public static string appPath = string.Empty;
    public static string defaultResourcePath = string.Empty;
    /// <summary>
    /// allPath and commonPath hold the courseware download that is waiting; CourseWareControl fills
    /// them when the path exists neither as a folder nor as a file.
    /// </summary>
    public static string allPath = string.Empty;
    public static string commonPath = string.Empty;
    public static string downLoadingModelPath = string.Empty;

    // Mode flags and values.
    public static bool canMove;
    /// <summary>
    /// canMove is true only while FourDExperienceControl has a free model placed;
    /// DestroyFourDModelEvent clears it.
    /// </summary>
    public static DreamBookModes dreamBookModePub;
    public static bool isColorEggs;
    public static bool isModelType;
    public static bool isNormalModel;
    public static bool isPanoMode;
    public static bool isSpecialMode;
    public static bool needAdjustModelScale;
    /// <summary>
    /// markerRatio is a multiplier that starts at 1, so it has no effect until something changes
    /// it.
    /// </summary>
    public static float markerRatio;
    public static int unityVersionInt;
    public static float unityVersionValue;

    // Scene objects.
    public static GameObject videoTrackingPlane;
    public static GameObject tipUI;
    public static GameObject waterMark;
    public static GameObject faceUI;

    // Controllers.
    public static GameControl m_gamecontrol;
    public static ModelClickControlForProduct m_modelclickcontrolforproduct;
    public static OnlineButtonController m_onlineButtonController;
    public static MXRSDKFunction m_mxrsdkfunction;
    public static VXMLParse m_vxmlparse;
    public static VJsonParse m_vjsonparse;
    public static LINE_MOVE m_linemove;
    public static SoundControl m_soundcontrol;
    public static SwitchTipUI m_switchtipui;
    public static YaoYiYaoScript m_yaoyiyaoscript;
    public static UITipControl m_uitipcontrol;
    public static UITipRecWordControl m_uitiprecwordcontrol;
    public static UITipScheduleControl m_uitipSchedule;
    public static MoviePlayTrackControl m_MoviePlayTrackControl;
    public static DrawBookControl m_drawbookcontrol;
    public static FourDExperienceControl m_fourdexperiencecontrol;
    public static PuzzleControl m_puzzlecontrol;
    public static TaoBaoCardModelControl m_taobaocardmodelcontrol;
    public static BaiKeBookControl m_baikebookcontrol;
    public static ClassScheduleControl m_classschedulecontrol;
    public static MagicMirrorBookControl m_magicMirrorBookControl;
    public static WordRecognitionControl m_wordrecognitioncontrol;
    public static WordRecognitionControlForBtnList m_WordRecognitionControlForBtnList;
    public static ScanCoverToBookControl m_ScanCoverToBookControl;
    public static PanoramaControl m_panoramaControl;
    public static PointControl m_pointControl;
    public static CourseWareControl m_courseWareControl;
    public static NewCourseWareControl m_NewCourseWareControl;

    /// <summary>
    /// Fills the shared state when the scene starts: the resource root is the app's data folder,
    /// bundles are the engine-5 builds ("...5x_android.unity3d"), and every controller and scene
    /// object is looked up once.
    /// </summary>
    void Awake()
    {
        // persistentDataPath is the app's writable data folder.
        appPath = Application.persistentDataPath;
        // The slashes on both sides let the parts be joined without separators: an appPath of
        // "/data" plus a relative path of "a/m.unity3d" gives "/data/books/a/m.unity3d".
        defaultResourcePath = "/books/";
        allPath = commonPath = downLoadingModelPath = string.Empty;
        // needAdjustModelScale is the only flag here that starts true.
        canMove = isColorEggs = isModelType = isNormalModel = isPanoMode = isSpecialMode = false;
        needAdjustModelScale = true;
        dreamBookModePub = DreamBookModes.CustomBooksMode;
        markerRatio = 1f;
        unityVersionInt = 5;
        unityVersionValue = 5f;

        // videoTrackingPlane and faceUI are not looked up here and start as null.
        videoTrackingPlane = null;
        faceUI = null;
        // GameObject.Find returns only an active object with that exact name, else null; an object
        // that starts inactive is never found.
        tipUI = GameObject.Find("TipUI");
        waterMark = GameObject.Find("WaterMark");

        // FindObjectOfType returns one active instance of the type, or null when none is loaded. A
        // controller whose object is missing or inactive at this point leaves its reference null
        // for the rest of the scene.
        m_gamecontrol = FindObjectOfType<GameControl>();
        m_modelclickcontrolforproduct = FindObjectOfType<ModelClickControlForProduct>();
        m_onlineButtonController = FindObjectOfType<OnlineButtonController>();
        m_mxrsdkfunction = FindObjectOfType<MXRSDKFunction>();
        m_vxmlparse = FindObjectOfType<VXMLParse>();
        m_vjsonparse = FindObjectOfType<VJsonParse>();
        m_linemove = FindObjectOfType<LINE_MOVE>();
        m_soundcontrol = FindObjectOfType<SoundControl>();
        m_switchtipui = FindObjectOfType<SwitchTipUI>();
        m_yaoyiyaoscript = FindObjectOfType<YaoYiYaoScript>();
        m_uitipcontrol = FindObjectOfType<UITipControl>();
        m_uitiprecwordcontrol = FindObjectOfType<UITipRecWordControl>();
        m_uitipSchedule = FindObjectOfType<UITipScheduleControl>();
        // No lookup is made for the movie tracking control, so m_MoviePlayTrackControl starts as
        // null.
        m_MoviePlayTrackControl = null;
        m_drawbookcontrol = FindObjectOfType<DrawBookControl>();
        m_fourdexperiencecontrol = FindObjectOfType<FourDExperienceControl>();
        m_puzzlecontrol = FindObjectOfType<PuzzleControl>();
        m_taobaocardmodelcontrol = FindObjectOfType<TaoBaoCardModelControl>();
        m_baikebookcontrol = FindObjectOfType<BaiKeBookControl>();
        m_classschedulecontrol = FindObjectOfType<ClassScheduleControl>();
        m_magicMirrorBookControl = FindObjectOfType<MagicMirrorBookControl>();
        m_wordrecognitioncontrol = FindObjectOfType<WordRecognitionControl>();
        m_WordRecognitionControlForBtnList = FindObjectOfType<WordRecognitionControlForBtnList>();
        m_ScanCoverToBookControl = FindObjectOfType<ScanCoverToBookControl>();
        m_panoramaControl = FindObjectOfType<PanoramaControl>();
        m_pointControl = FindObjectOfType<PointControl>();
        m_courseWareControl = FindObjectOfType<CourseWareControl>();
        m_NewCourseWareControl = FindObjectOfType<NewCourseWareControl>();
    }
}
