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
    public static string allPath = string.Empty;
    public static string commonPath = string.Empty;
    public static string downLoadingModelPath = string.Empty;

    // Mode flags and values.
    public static bool canMove;
    public static DreamBookModes dreamBookModePub;
    public static bool isColorEggs;
    public static bool isModelType;
    public static bool isNormalModel;
    public static bool isPanoMode;
    public static bool isSpecialMode;
    public static bool needAdjustModelScale;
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
    public static WordRecognitionControl m_wordrecognitioncpntrol;
    public static WordRecognitionControlForBtnList m_WordRecognitionControlForBtnList;
    public static ScanCoverToBookControl m_ScanCoverToBookControl;
    public static PanoramaControl m_panoramaControl;
    public static PointControl m_pointControl;
    public static CourseWareControl m_courseWareControl;
    public static NewCourseWareControl m_NewCourseWareControl;
}
