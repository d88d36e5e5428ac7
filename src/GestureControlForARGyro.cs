/*
 * Lets the user turn, pinch-scale and two-finger-move a model in an AR view, and shows arrow
 * markers when the model drifts off screen. FingerGestures callbacks, subscribed in OnEnable,
 * record what the fingers did: drag moves either turn the transform at once or add to
 * deltaRotateVec, pinches set idealScaleValue, and two-finger drags set prevValue and dragValue or
 * move MoveObj under a camera-aligned parent. Apply, run from Start and every LateUpdate, reads
 * device tilt to set LandscapeLeft and LandscapeRight and eases rotation, scale and position
 * toward the recorded values. Update checks the model's viewport position every fifth frame to
 * toggle the arrows, then asks the host to show a reset bubble. switchGestureMode picks which
 * rotation scheme the drag callbacks use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GestureControlForARGyro : MonoBehaviour
{
    /// <summary>
    /// Runs after Awake, so m_gyrogameupdate is already found when Init reads it. TrsBackRot is
    /// captured before any drag. Init runs before Apply so Apply sees the copied gyroBool and the
    /// initial scale, and Apply sets the landscape flags before the first gesture.
    /// </summary>
    void Start()
    {
        FirstLoadModel = true;
        m_ARObj = GameObject.Find("m_ARCamera").gameObject;
        TrsBackRot = transform.rotation;
        Init();
        Apply();
        JudgeInitialLandSpace();
    }
    #region 最开始进入ar模式时判断当前状态

    /// <summary>
    /// Records how the device is held from the x part of gravity in g: -1 to -0.2 gives CrossLeft,
    /// 0.2 to 1 gives CrossRight, and anything else, including a reading past ±1, gives Vertical.
    /// For example x = -0.5 gives CrossLeft and x = 0.1 gives Vertical. The default drag scheme
    /// branches on m_BornLandSpace.
    /// </summary>
    public void JudgeInitialLandSpace()
    {
        float nAccelerationX = Input.acceleration.x;

        if (nAccelerationX >= -1f && nAccelerationX <= -0.2f)
        {
            m_BornLandSpace = BornLandSpace.CrossLeft;
        }
        else if (nAccelerationX <= 1f && nAccelerationX >= 0.2f)
        {
            m_BornLandSpace = BornLandSpace.CrossRight;
        }
        else
        {
            m_BornLandSpace = BornLandSpace.Vertical;
        }
        MDLog.Log("M_BornLandSPace!!!!!!!" + m_BornLandSpace);
    }
    #endregion

    #region Public Variables

    #region Rotation

    /// <summary>
    /// Can the Game Object rotate?
    /// </summary>
    public bool canRotate = true;

    /// <summary>
    /// Sensitivity of Rotation (Speed of adjustment according to finger movement)
    /// </summary>
    public float rotateSensitivity = 0.15f;

    /// <summary>
    /// Speed of Rotation (Speed at which object is rotating)
    /// </summary>
    public float rotateSpeed = 8f;

    //记录相机旋转值
    private Vector3 deltaRotateVec = Vector3.zero;
    #endregion Rotation

    #region Zoom

    /// <summary>
    /// Can the Game Object zoom?
    /// </summary>
    public bool canZoom = true;

    /// <summary>
    /// Sensitivity of Zoom (Speed of adjustment according to movement of fingers)
    /// </summary>
    public float zoomSensitivity = 0.005f;

    /// <summary>
    /// Speed of Zoom (Speed at which the object is zooming)
    /// </summary>
    public float zoomSpeed = 8f;

    /// <summary>
    /// Clamp the scale of the Game Object?
    /// </summary>
    public bool clampScale = true;

    /// <summary>
    /// Minimum local Scale value
    /// </summary>
    public float minScaleValue = 0.5f;

    /// <summary>
    /// Maximum local Scale value
    /// </summary>
    public float maxScaleValue = 3.0f;
    #endregion Zoom

    #region Dragging

    /// <summary>
    /// Can the Game Object drag?
    /// </summary>
    public bool canDrag = true;

    /// <summary>
    /// Sensitivity of Drag (Speed of adjustment according to finger movement)
    /// </summary>
    public float dragSensitivity = 0.5f;

    /// <summary>
    /// Speed of Drag (Speed at which object is dragging)
    /// </summary>
    public float dragSpeed = 8f;
    #endregion Dragging
    #endregion Public Variables

    #region Private Variables
    /// <summary>
    /// Correct the difference between camera and game object rotations
    /// </summary>
    private Quaternion correctQuat;

    /// <summary>
    /// Use Apply() only when the game object is rotating
    /// </summary>
    private bool isRotating;

    // bool variable to determine whether object is being dragged
    private bool isDraging;

    /// <summary>
    /// Local Scale of game object is stored in here 
    /// and this value is the local scale value that the object have when the game started runnig
    /// </summary>
    private Vector3 initialScaleValue;

    /// <summary>
    /// Bool variable to determine whether object is being zoomed or not
    /// </summary>
    private bool isZooming;

    /// <summary>
    /// Current zoom multiplier applied to initialScaleValue; Apply eases it toward idealScaleValue,
    /// which pinch moves set.
    /// </summary>
    private float scaleValue = 1.0f;
    private float idealScaleValue = 1.0f;

    /// <summary>
    /// Latest and last-applied two-finger positions in pixels; Apply moves the model by the world
    /// difference between them once they are more than 5 pixels apart.
    /// </summary>
    private Vector2 dragValue = Vector2.one;
    private Vector2 prevValue = Vector2.one;

    /// <summary>
    /// Rotation scheme flags set by switchGestureMode; after any call with 0 to 4 at most one is
    /// true, and all false selects the default scheme in the drag handlers.
    /// </summary>
    [HideInInspector]
    public bool isGestureControlForARGyrol1, isGestureControlForARGyrol2, isGestureControlForAR, isGestureControlForAR1;

    /// <summary>
    /// Drag angles in degrees. The default scheme zeroes them through RestRotValue on every move,
    /// so they hold one step only, while the Gyrol1 scheme lets deltaY accumulate.
    /// </summary>
    private float deltaY;
    private float deltaX;//双指控制旋转
    /// <summary>
    /// Euler x and z captured at drag begin and held fixed while the Gyrol schemes change only the
    /// yaw.
    /// </summary>
    private float angleX;
    private float angleZ;//每次执行gyro操作时记录x,z轴的数值;

    /// <summary>
    /// LandscapeLeft and LandscapeRight are rewritten by Apply every frame from the accelerometer,
    /// and at most one is true. isNormalToFourDMode only changes the axis the AR schemes use in the
    /// gyro branch.
    /// </summary>
    [HideInInspector]
    public bool LandscapeLeft,//竖屏状态下，主按钮向左摆
                LandscapeRight,//竖屏状态下，主按钮向右摆
                isNormalToFourDMode;//横屏状态向左摆（左边模式）

    /// <summary>
    /// Set from SystemInfo in Awake, then replaced in Init with the value held by GyroGameUpdate.
    /// </summary>
    public bool gyroBool;
    /// <summary>
    /// Turns false for good if the single check in jugeGyro finds an all-zero or identity attitude.
    /// </summary>
    bool canGetGyro = true;
    Gyroscope gyro;
    private GyroGameUpdate m_gyrogameupdate;
    /// <summary>
    /// Static, so every instance shares the same eight arrow markers; the last Awake to run sets
    /// them.
    /// </summary>
    [HideInInspector]
    public static GameObject m_SphereLeft, m_SphereRight, m_SphereTop, m_SphereBottom, m_SphereTop_Right,
                            m_SphereTop_Left, m_SphereBottom_Right, m_SphereBottom_Left;


    /// <summary>
    /// Counts jugeGyro calls; only the first call reads the gyroscope.
    /// </summary>
    private int gyroTestCount;//第一次启用仅读取一次，节省运算资源
    private Vector3 viewportPos;
    private Vector3 forward;
    private GameObject ModelNode;
    /// <summary>
    /// Used as a scratch transform: drag steps write a one-step rotation into its localRotation and
    /// then apply that rotation to the model.
    /// </summary>
    public GameObject m_ARObj;
    /// <summary>
    /// Base rotation that the next default-scheme step is applied to; RestRotValue refreshes it
    /// from the model before each step.
    /// </summary>
    private Quaternion TrsBackRot;

    public BornLandSpace m_BornLandSpace;
    public static GameObject m_CP;
    public bool FirstLoadModel;
    /// <summary>
    /// When true, two-finger moves outside super-4D swap the Y and Z parts of the world move, so
    /// vertical finger motion moves the model along Z.
    /// </summary>
    public bool isNoGyroMove;

    #endregion
    #region Init
    /// <summary>
    /// Runs before OnEnable and Start, so the markers and ModelNode are set before Update or
    /// OnDisable use them. Each lookup expects the named object to exist; a missing ModelPosTips or
    /// child throws here, and Init needs GyroGameUpdate on the main camera.
    /// </summary>
    void Awake()
    {
        //增加一个组件
        gameObject.AddComponent<CheckModelForCameraView>();
        m_gyrogameupdate = Camera.main.GetComponent<GyroGameUpdate>();
        gyroBool = SystemInfo.supportsGyroscope;

        var modelPosTips = GameObject.Find("ModelPosTips");
        m_SphereLeft = modelPosTips.transform.Find("SphereLeft").gameObject;
        m_SphereRight = modelPosTips.transform.Find("SphereRight").gameObject;
        m_SphereTop = modelPosTips.transform.Find("SphereTop").gameObject;
        m_SphereBottom = modelPosTips.transform.Find("SphereBottom").gameObject;

        m_SphereTop_Right = modelPosTips.transform.Find("SphereTop_Right").gameObject;
        m_SphereTop_Left = modelPosTips.transform.Find("SphereTop_Left").gameObject;
        m_SphereBottom_Right = modelPosTips.transform.Find("SphereBottom_Right").gameObject;
        m_SphereBottom_Left = modelPosTips.transform.Find("SphereBottom_Left").gameObject;

        m_CP = modelPosTips.transform.Find("CenterPoint").gameObject;
        ModelNode = GameObject.Find("ModelNode");
    }
    #region 复原旋转值
    /// <summary>
    /// Makes the model's current rotation the new base for the next drag step, so each step starts
    /// from where the last one ended, with no turn of its own yet.
    /// </summary>
    public void RestRotValue(Transform Item)
    //控制上下左右的旋转
    {
        // Zeroing both angles here is what makes the default scheme's deltaX and deltaY hold only
        // the current move.
        deltaY = 0f;
        deltaX = 0f;
        TrsBackRot = Item.rotation;
    }
    #endregion
    #region 控制按钮显示的次数
    int showRestBtnTipTimes = 0;
    string restMarkStr = "ShowRestBtnTimes";

    /// <summary>
    /// Bumps the count saved in PlayerPrefs under restMarkStr and returns the count as it was
    /// before the call; a stored 2 is saved as 3 and 2 is returned, leaving the field at 2. With
    /// nothing stored the first call saves 1 and returns 0.
    /// </summary>
    int GetRestBtnTipTimes()
    {
        showRestBtnTipTimes = PlayerPrefs.GetInt(restMarkStr, 0);

        showRestBtnTipTimes++;

        PlayerPrefs.SetInt(restMarkStr, showRestBtnTipTimes);

        return showRestBtnTipTimes -= 1;
    }
    /// <summary>
    /// Runs every frame from Update. While any of the eight edge arrows is active it asks the host
    /// for the reset bubble and leaves immersion mode, so those calls repeat each frame while an
    /// arrow shows; otherwise it asks for the bubble only when up-down rotation is allowed and
    /// isRotate is set, which a vertical drag in the gyro branch does. Exceptions from the host
    /// calls are caught and logged.
    /// </summary>
    void CheckResetBtnTip()
    {
        MDLog.Log("not first enter book,not show restBtn tip");
        if (m_SphereLeft.activeSelf || m_SphereRight.activeSelf || m_SphereTop.activeSelf ||
                 m_SphereBottom.activeSelf || m_SphereTop_Right.activeSelf || m_SphereTop_Left.activeSelf ||
                     m_SphereBottom_Right.activeSelf || m_SphereBottom_Left.activeSelf)
        {
                try
                {
                    Debug.Log("++++ MsgNeedDisplayResetBubble1 true11111111111111111");
                    GameInteraction.MsgNeedDisplayResetBubble();
                    GameInteraction.MsgImmersionModel(false);
                }
                catch
                {
                    Debug.Log("++++ MsgSDKShowModelResetBubble1 error");
                }

                showRestBtnTipTimes++;

                return;
        }
        else
        {
            if (GameGlobal.m_gamecontrol.IsCanUpDownRotate && GameGlobal.m_gamecontrol.isRotate)
            {
                try
                {
                    Debug.Log("++++ MsgNeedDisplayResetBubble2 true2222222222222");
                    GameInteraction.MsgNeedDisplayResetBubble();
                }
                catch
                {
                    Debug.Log("++++ MsgNeedDisplayResetBubble2 error");
                }
                showRestBtnTipTimes++;
                return;
            }
        }
    }
    #endregion
    #endregion
    #region UpdateControl
    /// <summary>
    /// Refreshes the arrows on one frame in five, e.g. frames 5, 10 and 15, while CheckResetBtnTip
    /// at the end still runs every frame.
    /// </summary>
    void Update()
    {
        //平移越界提示
        if (Time.frameCount % 5 == 0)
        {
            // In super-4D mode the arrows follow ModelNode and are left as they are while a
            // two-finger move is in progress.
            if (GameGlobal.m_gamecontrol.isSuperFourD && !isDraging)
            {
                // Viewport space runs from 0 to 1 across the visible screen. These wider limits
                // (-0.6 to 1.5, and -1 to 1 vertically) let the model sit partly off screen
                // before an arrow appears.
                viewportPos = Camera.main.WorldToViewportPoint(ModelNode.transform.position);
                forward = Camera.main.transform.TransformDirection(Vector3.forward);

                // Worked case: viewport (-0.7, 0.5) lights only the left arrow, and (1.6, 1.2)
                // lights only the top-right one, since a side arrow needs the other coordinate
                // inside its band. At y exactly 1 the side test still passes and the corner test
                // (y > 1) does not.
                m_SphereLeft.SetActive(viewportPos.x < -0.6f && viewportPos.y <= 1f && viewportPos.y >= -1f);
                m_SphereRight.SetActive(viewportPos.x > 1.5f && viewportPos.y <= 1f && viewportPos.y >= -1f);
                m_SphereTop.SetActive(viewportPos.y > 1f && viewportPos.x < 1.5f && viewportPos.x > -0.6f);
                m_SphereBottom.SetActive(viewportPos.y < -1f && viewportPos.x < 1.5f && viewportPos.x > -0.6f);

                m_SphereTop_Right.SetActive(viewportPos.x > 1.5f && viewportPos.y > 1f);
                m_SphereTop_Left.SetActive(viewportPos.x < -0.6f && viewportPos.y > 1f);
                m_SphereBottom_Right.SetActive(viewportPos.y < -1f && viewportPos.x > 1.5f);
                m_SphereBottom_Left.SetActive(viewportPos.y < -1f && viewportPos.x < -0.6f);
            }
            else
            {
                // Outside super-4D the point tested is the model's localPosition, passed as a
                // world point.
                viewportPos = Camera.main.WorldToViewportPoint(transform.localPosition);
                forward = Camera.main.transform.TransformDirection(Vector3.forward);
                Vector3 toTarget = this.transform.position - Camera.main.transform.position;

                // Viewport coordinates of points behind the camera come out mirrored, so arrows
                // are only updated when the model is in front (positive dot with the camera
                // forward); otherwise they keep their last state.
                if (Vector3.Dot(forward, toTarget.normalized) > 0)
                {
                    // Arrows are recomputed only when movement is allowed and the mode is not DIY;
                    // an x beyond 5 viewport widths skips both branches and leaves the arrows as
                    // they were.
                    if (viewportPos.x <= 5 && GameGlobal.canMove && GameGlobal.m_gamecontrol.dreamBookMode != DreamBookModes.DIY)
                    {
                        // The allowed band here is -0.25 to 1.25, a quarter screen beyond each
                        // edge. For example, x = 1.4 with y = 0.5 sets only showRight, the right arrow.
                        bool showLeft = viewportPos.x < -0.25f && viewportPos.y <= 1.25f && viewportPos.y >= -0.25f;
                        bool showRight = viewportPos.x > 1.25f && viewportPos.y <= 1.25f && viewportPos.y >= -0.25f;
                        bool showTop = viewportPos.y > 1.25f && viewportPos.x <= 1.25f && viewportPos.x >= -0.25f;
                        bool showBottom = viewportPos.y < -0.25f && viewportPos.x <= 1.25f && viewportPos.x >= -0.25f;
                        bool showTopRight = viewportPos.y > 1.25f && viewportPos.x > 1.25f;
                        bool showTopLeft = viewportPos.y > 1.25f && viewportPos.x < -0.25f;
                        bool showBottomRight = viewportPos.y < -0.25f && viewportPos.x > 1.25f;
                        bool showBottomLeft = viewportPos.y < -0.25f && viewportPos.x < -0.25f;

                        // While either control reports tracking, every arrow and the center marker
                        // are hidden instead.
                        if (!GameGlobal.m_gamecontrol.isTracking && !GameGlobal.m_drawbookcontrol.isTracking)
                        {
                            m_SphereLeft.SetActive(showLeft);
                            m_SphereRight.SetActive(showRight);
                            m_SphereTop.SetActive(showTop);
                            m_SphereBottom.SetActive(showBottom);

                            m_SphereTop_Right.SetActive(showTopRight);
                            m_SphereTop_Left.SetActive(showTopLeft);
                            m_SphereBottom_Right.SetActive(showBottomRight);
                            m_SphereBottom_Left.SetActive(showBottomLeft);

                            // The center marker shows whenever any one arrow does.
                            m_CP.SetActive(showLeft || showRight || showTop || showBottom || showTopRight || showTopLeft || showBottomRight || showBottomLeft);
                        }
                        else
                        {
                            m_SphereLeft.SetActive(false);
                            m_SphereRight.SetActive(false);
                            m_SphereTop.SetActive(false);
                            m_SphereBottom.SetActive(false);

                            m_SphereTop_Right.SetActive(false);
                            m_SphereTop_Left.SetActive(false);
                            m_SphereBottom_Right.SetActive(false);
                            m_SphereBottom_Left.SetActive(false);

                            m_CP.SetActive(false);
                        }
                    }
                    else if (viewportPos.x <= 5 && !GameGlobal.canMove)
                    {
                        // With movement turned off everything is hidden, but only for in-front
                        // positions with x up to 5.
                        m_SphereLeft.SetActive(false);
                        m_SphereRight.SetActive(false);
                        m_SphereTop.SetActive(false);
                        m_SphereBottom.SetActive(false);

                        m_SphereTop_Right.SetActive(false);
                        m_SphereTop_Left.SetActive(false);
                        m_SphereBottom_Right.SetActive(false);
                        m_SphereBottom_Left.SetActive(false);

                        m_CP.SetActive(false);
                    }
                }
            }
        }

        CheckResetBtnTip();
    }

    /// <summary>
    /// Runs after every Update of the frame, so scale, drag and AR rotation easing happen once per
    /// frame here.
    /// </summary>
    void LateUpdate()
    {
        Apply();
    }

    /// <summary>
    /// Captures the base values the handlers work from: correctQuat ties the model's local rotation
    /// to the camera's, and initialScaleValue is what zoom multiplies. ZeroObj and ParentObj are
    /// only created when not assigned in the Inspector, and ShowCamera falls back to the object
    /// named Main Camera.
    /// </summary>
    void Init()
    {
        gyroBool = m_gyrogameupdate.gyroBool;
        // Multiplying the camera rotation back onto correctQuat gives the current local rotation,
        // so with a zero drag offset the AR target equals the present pose.
        correctQuat = Quaternion.Inverse(Camera.main.transform.rotation) * Quaternion.Euler(transform.localEulerAngles);
        isRotating = false;
        deltaRotateVec = transform.eulerAngles;

        isZooming = false;
        initialScaleValue = transform.localScale;//接受当前物体的大小

        deltaY = 0f;

        MoveObj = transform;

        ScreenW = Screen.width;
        ScreenH = Screen.height;

        if (ZeroObj == null)
        {
            ZeroObj = new GameObject();
        }
        // ZeroObj is put at the world origin whether it was new or assigned.
        ZeroObj.transform.position = Vector3.zero;

        if (ParentObj == null)
        {
            ParentObj = new GameObject();
        }
        if (ShowCamera == null)
        {
            ShowCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        }
    }
    #endregion
    #region OnEnable&OnDisable Events
    /// <summary>
    /// Each handler added here is removed in OnDisable; the FingerGestures events are static, so a
    /// handler left attached would keep being called while this component is off.
    /// </summary>
    void OnEnable()
    {
        // 注册手势回调
        FingerGestures.OnFingerDragBegin += OnFingerDragBegin;// Drag the stuff
        FingerGestures.OnFingerDragMove += OnFingerDragMove;// Drag the stuff
        FingerGestures.OnFingerDragEnd += OnFingerDragEnd;// Drag the stuff
        FingerGestures.OnFingerTap += OnFingerTap;
        FingerGestures.OnPinchMove += OnPinchMove;// Pinch the stuff
        FingerGestures.OnPinchBegin += OnPinchBegin;
        FingerGestures.OnPinchEnd += OnPinchEnd;
        FingerGestures.OnRotationBegin += OnRotationBegin;
        FingerGestures.OnRotationMove += OnRotationMove;
        FingerGestures.OnRotationEnd += OnRotationEnd;
        FingerGestures.OnFingerLongPress += OnFingerLongPress;
        FingerGestures.OnTwoFingerDragBegin += OnTwoFingerDragBegin;
        FingerGestures.OnTwoFingerDragMove += OnTwoFingerDragMove;
        FingerGestures.OnTwoFingerDragEnd += OnTwoFingerDragEnd;

        // Each enable adds one to the saved PlayerPrefs count.
        GetRestBtnTipTimes();
    }

    /// <summary>
    /// Also hides the eight arrows so none stays on screen while this component is off; the hiding
    /// is skipped when m_SphereLeft was never set.
    /// </summary>
    void OnDisable()
    {
        // 注销手势回调
        FingerGestures.OnFingerDragBegin -= OnFingerDragBegin;
        FingerGestures.OnFingerDragMove -= OnFingerDragMove;
        FingerGestures.OnFingerDragEnd -= OnFingerDragEnd;
        FingerGestures.OnFingerTap -= OnFingerTap;
        FingerGestures.OnPinchMove -= OnPinchMove;
        FingerGestures.OnPinchBegin -= OnPinchBegin;
        FingerGestures.OnPinchEnd -= OnPinchEnd;
        FingerGestures.OnRotationBegin -= OnRotationBegin;
        FingerGestures.OnRotationMove -= OnRotationMove;
        FingerGestures.OnRotationEnd -= OnRotationEnd;
        FingerGestures.OnFingerLongPress -= OnFingerLongPress;
        FingerGestures.OnTwoFingerDragBegin -= OnTwoFingerDragBegin;
        FingerGestures.OnTwoFingerDragMove -= OnTwoFingerDragMove;
        FingerGestures.OnTwoFingerDragEnd -= OnTwoFingerDragEnd;

        if(m_SphereLeft != null)
        {
            m_SphereLeft.SetActive(false);
            m_SphereRight.SetActive(false);
            m_SphereTop.SetActive(false);
            m_SphereBottom.SetActive(false);

            m_SphereTop_Right.SetActive(false);
            m_SphereTop_Left.SetActive(false);
            m_SphereBottom_Right.SetActive(false);
            m_SphereBottom_Left.SetActive(false);
        }
    }
    #endregion

    #region GestureCallBacks
    /// <summary>
    /// Turns off model clicks and cancels any pending ResetClickModel, so clicks stay off for the
    /// whole drag; OnFingerDragEnd turns them back on 0.2 s after release. Rotation starts only
    /// when allowed, outside super-4D and not mid-pinch. What is captured depends on the scheme:
    /// Gyrol2 keeps local x and z, AR resets the drag offset and re-bases correctQuat, AR1 captures
    /// nothing, and Gyrol1 and the default keep world x and z.
    /// </summary>
    void OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
    {
        GameGlobal.m_modelclickcontrolforproduct.canClickModel = false;
        StopCoroutine("ResetClickModel");
        Debug.Log("====OnFingerDragBegin====");
        if (canRotate && !GameGlobal.m_gamecontrol.isSuperFourD && !isZooming)
        {
            isRotating = true;
            if (isGestureControlForARGyrol2)
            {
                angleX = transform.localEulerAngles.x;
                angleZ = transform.localEulerAngles.z;
            }
            else if (isGestureControlForAR)
            {
                // Re-basing on this frame's camera makes the Apply target start equal to the
                // current pose, so the model does not jump when the drag begins.
                correctQuat = Quaternion.Inverse(Camera.main.transform.rotation) *
                                            Quaternion.Euler(transform.localEulerAngles);
                deltaRotateVec = Vector3.zero;
            }
            else if (isGestureControlForAR1)
            {
            }
            else
            {
                angleX = transform.eulerAngles.x;
                angleZ = transform.eulerAngles.z;
            }
        }
    }

    /// <summary>
    /// Branch order: landscape-left, then landscape-right (both set by Apply from the
    /// accelerometer), then any gyro-capable device, then devices without a gyro. Inside each, the
    /// larger of |delta.x| and |delta.y| picks the axis, and an exact tie, including a zero delta,
    /// returns without turning. rotateSensitivity is degrees per pixel: 20 pixels at 0.15 gives 3
    /// degrees.
    /// </summary>
    void OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        Debug.Log("xxx++旋转" + isRotating + "   " + GameGlobal.m_gamecontrol.isSuperFourD + "   " + DoubleClickCtrl.canRotateModel);
        if (isRotating && !GameGlobal.m_gamecontrol.isSuperFourD && DoubleClickCtrl.canRotateModel)
        {
            #region zhebi
            if (LandscapeLeft)
            {
                if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x))
                {
                    // In the AR schemes a move only adds to deltaRotateVec and Apply eases the
                    // model toward it while the finger is down; here a vertical drag turns about
                    // Z, opposite in sign to landscape-right.
                    if (isGestureControlForAR || isGestureControlForAR1)
                    {
                        //This part is for the record of any possible previous rotation
                        deltaRotateVec += new Vector3(0.0f, 0.0f, -delta.y * rotateSensitivity);
                    }
                    else if (isGestureControlForARGyrol1)
                    {
                        // Gyrol1: yaw accumulates in deltaY and is written as world euler angles
                        // with the x and z kept from drag begin. Subtracting -delta.y adds it: 20
                        // pixels at 0.15 raises the yaw by 3 degrees, then ClampAngle wraps it.
                        deltaRotateVec += new Vector3(-delta.y * rotateSensitivity, 0.0f, 0.0f);
                        deltaY -= -delta.y * rotateSensitivity;
                        deltaY = ClampAngle(deltaY);
                        transform.eulerAngles = new Vector3(angleX, deltaY, angleZ);
                    }
                    else if (isGestureControlForARGyrol2)
                    {
                        // Gyrol2 re-reads the current local yaw on each move, so the turn is
                        // relative to where the model is now: yaw 10 with delta.y 20 gives 13.
                        deltaRotateVec = transform.localEulerAngles;
                        deltaY = deltaRotateVec.y - -delta.y * rotateSensitivity;
                        deltaY = ClampAngle(deltaY);
                        transform.localEulerAngles = new Vector3(angleX, deltaY, angleZ);
                    }
                    else
                    {

                        Debug.Log("LandscapeLeft");
                        // Default scheme: RestRotValue makes TrsBackRot the current rotation and
                        // deltaX zero, so deltaX is just this step. m_ARObj takes yaw -deltaX and
                        // the model becomes Inverse(that) * TrsBackRot, a turn about world Y by
                        // +deltaX; delta.y 20 gives 3 degrees, and delta.y -20 gives -3, wrapped
                        // to 357, the same turn the other way.
                        RestRotValue(transform);

                        m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        deltaX += delta.y * rotateSensitivity;
                        deltaX = ClampAngle(deltaX);

                        // Every start orientation gives m_ARObj the same yaw here; only the log
                        // text differs.
                        if (m_BornLandSpace == BornLandSpace.CrossLeft)
                        {
                            m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                            Debug.Log("------CrossLeft" + m_BornLandSpace);
                            m_ARObj.transform.localRotation =
                                Quaternion.Euler(new Vector3(0, -1f * deltaX, 0));
                        }
                        else if (m_BornLandSpace == BornLandSpace.CrossRight)
                        {
                            m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                            Debug.Log("------CrossRight" + m_BornLandSpace);
                            m_ARObj.transform.localRotation =
                                Quaternion.Euler(new Vector3(0, -1f * deltaX, 0));
                        }
                        else
                        {
                            m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                            m_ARObj.transform.localRotation =
                                Quaternion.Euler(new Vector3(0, -1f * deltaX, 0));
                            Debug.Log("------Verital" + m_BornLandSpace);
                        }
                        transform.rotation = Quaternion.Inverse(m_ARObj.transform.localRotation) * TrsBackRot;
                        Debug.Log(transform.localRotation);
                    }
                }
                else
                {
                    // Horizontal step: an exact tie stops here, and the turn also needs up-down
                    // rotation enabled.
                    if (Mathf.Abs(delta.y) == Mathf.Abs(delta.x)) return;
                    if (!GameGlobal.m_gamecontrol.isUpDownRotate)
                    {
                        return;
                    }

                    // Parenting under the camera makes localRotation camera-relative, so
                    // pre-multiplying m_ARObj's yaw -deltaY turns the model about the camera's up
                    // axis; SetParent keeps the world pose both when attaching and when detaching
                    // with SetParent(null).
                    RestRotValue(transform);
                    deltaY += delta.x * rotateSensitivity;
                    deltaY = ClampAngle(deltaY);

                    if (m_BornLandSpace == BornLandSpace.CrossLeft)
                    {
                        transform.SetParent(Camera.main.transform);
                        m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        m_ARObj.transform.localRotation =
                            Quaternion.Euler(new Vector3(0, -1f * deltaY, 0));
                    }
                    else if (m_BornLandSpace == BornLandSpace.CrossRight)
                    {
                        transform.SetParent(Camera.main.transform);
                        m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        m_ARObj.transform.localRotation =
                            Quaternion.Euler(new Vector3(0, -1f * deltaY, 0));
                    }
                    else
                    {
                        transform.SetParent(Camera.main.transform);


                        m_ARObj.transform.localRotation =
                            Quaternion.Euler(Vector3.zero);
                        m_ARObj.transform.localRotation =
                            Quaternion.Euler(new Vector3(0, -1f * deltaY, 0));
                        Debug.Log("------Verital" + m_BornLandSpace);
                    }
                    transform.localRotation = m_ARObj.transform.localRotation * transform.localRotation;
                    transform.SetParent(null);
                }
            }
            else if (LandscapeRight)
            {
                if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x))
                {
                    if (isGestureControlForAR || isGestureControlForAR1)
                    {
                        // Same as the landscape-left path with the sign flipped: a vertical drag
                        // adds +delta.y about Z.
                        deltaRotateVec += new Vector3(0.0f, 0.0f, delta.y * rotateSensitivity);
                    }
                    else if (isGestureControlForARGyrol1)
                    {
                        // Gyrol1 here lowers the yaw by delta.y times sensitivity, the reverse of
                        // landscape-left.
                        deltaRotateVec += new Vector3(delta.y * rotateSensitivity, 0.0f, 0.0f);
                        deltaY -= delta.y * rotateSensitivity;
                        deltaY = ClampAngle(deltaY);
                        transform.eulerAngles = new Vector3(angleX, deltaY, angleZ);
                    }
                    else if (isGestureControlForARGyrol2)
                    {
                        deltaRotateVec = transform.localEulerAngles;
                        deltaY = deltaRotateVec.y - delta.y * rotateSensitivity;
                        deltaY = ClampAngle(deltaY);
                        transform.localEulerAngles = new Vector3(angleX, deltaY, angleZ);
                    }
                    else
                    {
                        Debug.Log("LandscapeRight");
                        // Default scheme, landscape-right: m_ARObj gets yaw +deltaX, so the
                        // world-Y turn is -deltaX, the opposite way to landscape-left for the same
                        // drag.
                        RestRotValue(transform);
                        m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        deltaX += delta.y * rotateSensitivity;
                        deltaX = ClampAngle(deltaX);

                        if (m_BornLandSpace == BornLandSpace.CrossLeft)
                        {
                            m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                            m_ARObj.transform.localRotation =
                                Quaternion.Euler(new Vector3(0, deltaX, 0));
                        }
                        else if (m_BornLandSpace == BornLandSpace.CrossRight)
                        {
                            m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                            m_ARObj.transform.localRotation =
                                Quaternion.Euler(new Vector3(0, deltaX, 0));
                        }
                        else
                        {
                            m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                            m_ARObj.transform.localRotation =
                                Quaternion.Euler(new Vector3(0, deltaX, 0));
                        }
                        transform.rotation = Quaternion.Inverse(m_ARObj.transform.localRotation) * TrsBackRot;
                        Debug.Log(transform.localRotation);
                    }
                }
                else
                {
                    if (Mathf.Abs(delta.y) == Mathf.Abs(delta.x)) return;
                    if (!GameGlobal.m_gamecontrol.isUpDownRotate)
                    {
                        return;
                    }

                    // The horizontal step matches the landscape-left one: a yaw of -deltaY about
                    // the camera's up axis.
                    RestRotValue(transform);
                    m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    deltaY += delta.x * rotateSensitivity;
                    deltaY = ClampAngle(deltaY);

                    if (m_BornLandSpace == BornLandSpace.CrossLeft)
                    {
                        transform.SetParent(Camera.main.transform);
                        m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        m_ARObj.transform.localRotation =
                            Quaternion.Euler(new Vector3(0, -1f * deltaY, 0));
                    }
                    else if (m_BornLandSpace == BornLandSpace.CrossRight)
                    {
                        transform.SetParent(Camera.main.transform);
                        m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        m_ARObj.transform.localRotation =
                            Quaternion.Euler(new Vector3(0, -1f * deltaY, 0));
                    }
                    else
                    {
                        transform.SetParent(Camera.main.transform);

                        m_ARObj.transform.localRotation =
                            Quaternion.Euler(Vector3.zero);
                        m_ARObj.transform.localRotation =
                            Quaternion.Euler(new Vector3(0, -1f * deltaY, 0));
                    }
                    transform.localRotation = m_ARObj.transform.localRotation * transform.localRotation;
                    transform.SetParent(null);
                }
            }
            else if (gyroBool)
            {
                // Gyro branch: a vertical-dominant drag is handled here only when up-down rotation
                // is enabled; otherwise it falls to the horizontal branch and turns by delta.x.
                // Taking this branch sets isRotate, which CheckResetBtnTip reads.
                if (Mathf.Abs(delta.y) > Mathf.Abs(delta.x) && GameGlobal.m_gamecontrol.isUpDownRotate)
                {
                    GameGlobal.m_gamecontrol.isRotate = true;
                    if (isGestureControlForAR || isGestureControlForAR1)
                    {
                        // AR schemes map delta.x here: to -Y when isNormalToFourDMode is on,
                        // otherwise to +Z.
                        if (isNormalToFourDMode)
                            deltaRotateVec += new Vector3(0.0f, -delta.x * rotateSensitivity, 0.0f);
                        else
                            deltaRotateVec += new Vector3(0.0f, 0.0f, delta.x * rotateSensitivity);
                    }
                    else if (isGestureControlForARGyrol1)
                    {
                        // Gyrol1 lowers the yaw by delta.x times sensitivity; the vertical motion
                        // that chose this branch is not used.
                        deltaRotateVec += new Vector3(delta.x * rotateSensitivity, 0.0f, 0.0f);
                        deltaY -= delta.x * rotateSensitivity;
                        deltaY = ClampAngle(deltaY);
                        transform.eulerAngles = new Vector3(angleX, deltaY, angleZ);
                    }
                    else if (isGestureControlForARGyrol2)
                    {
                        deltaRotateVec = transform.localEulerAngles;
                        deltaY = deltaRotateVec.y - delta.x * rotateSensitivity;
                        deltaY = ClampAngle(deltaY);
                        transform.localEulerAngles = new Vector3(angleX, deltaY, angleZ);
                    }
                    else
                    {
                        // Default: pitch about the camera's local X axis by deltaX taken from
                        // delta.y, applied while parented to the camera and then detached.
                        RestRotValue(transform);

                        deltaX += delta.y * rotateSensitivity;
                        deltaX = ClampAngle(deltaX);

                        if (m_BornLandSpace == BornLandSpace.CrossLeft)
                        {
                            transform.SetParent(Camera.main.transform);
                            m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                            m_ARObj.transform.localRotation =
                                Quaternion.Euler(new Vector3(deltaX, 0, 0));
                        }
                        else if (m_BornLandSpace == BornLandSpace.CrossRight)
                        {
                            transform.SetParent(Camera.main.transform);
                            m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                            m_ARObj.transform.localRotation =
                                Quaternion.Euler(new Vector3(deltaX, 0, 0));
                        }
                        else
                        {
                            transform.SetParent(Camera.main.transform);
                            m_ARObj.transform.localRotation =
                                Quaternion.Euler(new Vector3(deltaX, 0, 0));
                            MDLog.Log("CameraRot------------------" + Camera.main.transform.eulerAngles);
                            Debug.Log("=deltaX=" + deltaX);
                        }


                        transform.localRotation = m_ARObj.transform.localRotation * transform.localRotation;
                        Debug.Log("transform.localRotation------------------" + transform.localRotation);
                        transform.SetParent(null);
                    }
                }
                else
                {
                    if (Mathf.Abs(delta.y) == Mathf.Abs(delta.x)) return;
                    // Horizontal gyro step: a world-Y turn of -deltaY (the inverse of yaw deltaY
                    // applied before TrsBackRot), with no up-down flag check.
                    RestRotValue(transform);
                    deltaY += delta.x * rotateSensitivity;
                    deltaY = ClampAngle(deltaY);
                    if (m_BornLandSpace == BornLandSpace.CrossLeft)
                    {
                        m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        m_ARObj.transform.localRotation =
                            Quaternion.Euler(new Vector3(0, deltaY, 0));
                    } 
                    else if (m_BornLandSpace == BornLandSpace.CrossRight)
                    {
                        m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        m_ARObj.transform.localRotation =
                            Quaternion.Euler(new Vector3(0, deltaY, 0));
                    }
                    else
                    {
                        Debug.Log("CameraVector" + Camera.main.transform.rotation);
                        m_ARObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        m_ARObj.transform.localRotation =
                            Quaternion.Euler(new Vector3(0, deltaY, 0));
                    }
                    Debug.Log("<color=red>" + m_ARObj.transform.localRotation + "</color>");
                    transform.rotation = Quaternion.Inverse(m_ARObj.transform.localRotation) * TrsBackRot;
                }
            }
            else //无陀螺仪的时候
            {
                // No gyroscope: turn in place about world back by delta.x and, if allowed, about
                // world right by delta.y, scaled by frame time; delta.x 10, dt 0.02 and
                // rotateSpeed 8 give 1.6 degrees.
                transform.RotateAround(transform.position, Vector3.back, delta.x * Time.deltaTime * rotateSpeed);
                if (GameGlobal.m_gamecontrol.isUpDownRotate)
                {
                    transform.RotateAround(transform.position, Vector3.right, delta.y * Time.deltaTime * rotateSpeed);
                }
            }
            #endregion
        }
    }

    /// <summary>
    /// Restarting ResetClickModel turns model clicks back on 0.2 s after release; a new drag or
    /// pinch in that window cancels it.
    /// </summary>
    void OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
    {
        Debug.Log("====OnFingerDragEnd====");
        StopCoroutine("ResetClickModel");
        StartCoroutine("ResetClickModel");
        if (isRotating)
            isRotating = false;
    }

    void OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
    }

    /// <summary>
    /// Zoom starts from the current x scale of the object it scales (ModelNode in super-4D mode)
    /// as a multiplier on the initial scale, which assumes a uniform scale.
    /// </summary>
    void OnPinchBegin(Vector2 fingerPos1, Vector2 fingerPos2)
    {
        Debug.Log("====OnPinchBegin====");
        GameGlobal.m_modelclickcontrolforproduct.canClickModel = false;
        StopCoroutine("ResetClickModel");
        if (canZoom)
        {
            isZooming = true;
            ModelUIControl.Instance.hideUITip();

            // For example, an x scale of 1.5 over an initial 0.75 gives a starting multiplier of
            // 2, so the first Apply frame keeps the current size. initialScaleValue was taken from
            // this transform even when ModelNode is the one scaled.
            scaleValue = (GameGlobal.m_gamecontrol.isSuperFourD ? ModelNode.transform : transform).localScale.x / initialScaleValue.x;
            idealScaleValue = scaleValue;
        }
    }

    /// <summary>
    /// delta is the pinch distance change from FingerGestures; at 0.005 per unit, +100 raises the
    /// target by 0.5. Abs keeps the target non-negative before the optional clamp: a target pushed
    /// to -0.3 becomes 0.3, then 0.5 with clamping on, and 2.9 plus 0.5 clamps to 3.
    /// </summary>
    void OnPinchMove(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        if (isZooming)
        {
            // calculate the ideal local scale value depending on the current zoom sensitivity , speed and clamping options
            // 根据当前的缩放灵敏度最终计算出一个合适的缩放值
            idealScaleValue += delta * zoomSensitivity;
            idealScaleValue = Mathf.Abs(idealScaleValue);
            if (clampScale)
            {
                idealScaleValue = Mathf.Clamp(idealScaleValue, minScaleValue, maxScaleValue);
            }
        }
    }

    /// <summary>
    /// Clearing isZooming stops Apply's easing, so the scale stays wherever the lerp had reached.
    /// </summary>
    void OnPinchEnd(Vector2 fingerPos1, Vector2 fingerPos2)
    {
        Debug.Log("====OnPinchEnd====");
        StopCoroutine("ResetClickModel");
        StartCoroutine("ResetClickModel");
        if (isZooming)
        {
            isZooming = false;
        }
    }

    void OnRotationBegin(Vector2 fingerPos1, Vector2 fingerPos2)
    {
    }

    void OnRotationMove(Vector2 fingerPos1, Vector2 fingerPos2, float rotationAngleDelta)
    {
    }

    void OnRotationEnd(Vector2 fingerPos1, Vector2 fingerPos2, float totalRotationAngle)
    {
    }

    void OnFingerLongPress(int fingerIndex, Vector2 fingerPos)
    {
    }

    /// <summary>
    /// Starts a move only when movement is allowed or in super-4D. In super-4D MoveObj is put under
    /// ParentObj, which sits on it and is turned to the camera's yaw, so finger offsets act along
    /// camera-facing horizontal axes; because both share one position, lastMoveWorldCubepos starts
    /// at zero.
    /// </summary>
    void OnTwoFingerDragBegin(Vector2 fingerPos, Vector2 startPos)
    {
        if (GameGlobal.canMove || GameGlobal.m_gamecontrol.isSuperFourD)
        {
            if (GameGlobal.m_gamecontrol.isSuperFourD)
            {
                lastfingerpos = fingerPos;
                ParentObj.transform.position = MoveObj.position;
                ParentObj.transform.localEulerAngles = new Vector3(0, ShowCamera.transform.eulerAngles.y, 0);
                MoveObj.parent = ParentObj.transform;
                lastMoveWorldCubepos = MoveObj.localPosition;
                lastMoveCubepos = ShowCamera.WorldToViewportPoint(MoveObj.localPosition);

            }
            isDraging = true;
            // Single-finger rotation is switched off during a two-finger move and switched back on
            // in OnTwoFingerDragEnd, except in modes 1 and 4, which keep it off.
            canRotate = false;
            isRotating = false;
            // prevValue and dragValue start equal, so nothing moves until the fingers travel more
            // than 5 pixels.
            prevValue = fingerPos;
            dragValue = fingerPos;
        }
    }

    /// <summary>
    /// Outside super-4D only the positions are recorded and Apply does the moving. In super-4D the
    /// Vector3 fields select the fraction overload of GetWorldPos: moving half the screen width
    /// right gives (0.5, 0, 0) after ChangeYToZ, times fingerposMoveSpeed 10, i.e. 5 units along
    /// ParentObj's x from the start; vertical finger motion goes to ParentObj's z.
    /// </summary>
    void OnTwoFingerDragMove(Vector2 fingerPos, Vector2 startPos)
    {
        if (!GameGlobal.m_gamecontrol.isSuperFourD)
        {
            prevValue = dragValue;
            dragValue = fingerPos;
        }

        if (GameGlobal.m_gamecontrol.isSuperFourD && isDraging)
        {
            currentfingerpos = fingerPos;
            MoveObj.localPosition =
            ViewportToWorldPointOnPlane(
            ChangeYToZ(GetWorldPos(currentfingerpos) - GetWorldPos(lastfingerpos)));
        }
    }

    /// <summary>
    /// Restores single-finger rotation except in Gyrol1 and AR1 modes, matching switchGestureMode,
    /// and re-enables zoom. Detaching through the parent setter keeps MoveObj where it was dragged.
    /// </summary>
    void OnTwoFingerDragEnd(Vector2 fingerPos)
    {
        isDraging = false;
        canRotate = !isGestureControlForARGyrol1 && !isGestureControlForAR1;
        canZoom = true;

        if (GameGlobal.m_gamecontrol.isSuperFourD)
        {
            MoveObj.parent = null;
        }
    }
    #endregion

    #region MiscellaneousMethods
    /// <summary>
    /// This function clamps the given angle between -360 and 360 values
    /// </summary>
    /// <param name="angle">Angle to be clamped</param>
    /// <returns></returns>
    private static float ClampAngle(float angle)
    {
        // Only one wrap is applied: -10 becomes 350 and 370 becomes 10, while 0 and 360 pass
        // unchanged.
        if (angle < 0f)
            angle += 360f;
        if (angle > 360f)
            angle -= 360f;
        return angle;
    }

    /// <summary>
    /// Maps a pixel position to the world point 10 units in front of the camera along the ray
    /// through it; pixel (540, 960) on a 1080×1920 screen lands on the view's center line. Vector2
    /// arguments pick this overload; the Vector3 overload below returns screen fractions instead.
    /// </summary>
    private Vector3 GetWorldPos(Vector2 screenPos)
    {
        Camera cam = Camera.main;
        return cam.ViewportToWorldPoint(new Vector3(screenPos.x / Screen.width,
                                                    screenPos.y / Screen.height,
                                                    Mathf.Abs(10f)));
    }

    /// <summary>
    /// Returns the GameObject of the first collider hit by a ray through the pixel, or null when
    /// nothing is hit.
    /// </summary>
    private GameObject GetGameObject(Vector2 screenPos)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPos);
        RaycastHit hitInfo;
        if (Physics.Raycast(ray, out hitInfo))
        {
            return hitInfo.collider.gameObject;
        }
        return null;
    }
    #endregion

    #region RotApply
    void Apply()
    {
        // Tilt test: x gravity from -1 to -0.2 means landscape-left and 0.2 to 1 landscape-right,
        // only when the gyro is supported and jugeGyro passes; otherwise both flags clear.
        // jugeGyro may be called twice a frame but reads the gyroscope only once ever.
        float nAccelerationX = Input.acceleration.x;
        if (gyroBool && jugeGyro() && nAccelerationX >= -1f && nAccelerationX <= -0.2f)
        {
            LandscapeLeft = true;
            LandscapeRight = false;
        }
        else if (gyroBool && jugeGyro() && nAccelerationX <= 1 && nAccelerationX >= 0.2f)
        {
            LandscapeLeft = false;
            LandscapeRight = true;
        }
        else
        {
            LandscapeLeft = false;
            LandscapeRight = false;
            nAccelerationX = 0f;
        }

        // Apply the rotation to the local rotation of the Game Object according to the correct quaternion of it
        if (isRotating && gyroBool)
        {
            // AR schemes: target = camera rotation * drag offset * correctQuat. Lerp covers a
            // fraction Time.deltaTime * rotateSpeed of the gap each frame, e.g. 0.016 × 8 = 0.128,
            // so the model trails the finger and stops easing when the finger lifts.
            if (isGestureControlForAR || isGestureControlForAR1)
            {
                Quaternion cameraRot = Camera.main.transform.rotation *
                                       Quaternion.Euler(deltaRotateVec) * correctQuat;

                transform.localRotation = Quaternion.Lerp(transform.localRotation,
                                                            cameraRot, Time.deltaTime * rotateSpeed);
            }
            else if (isGestureControlForARGyrol1)
            { }
            else if (isGestureControlForARGyrol2)
            { }
            else
            { }
        }

        // lerp the local scale value towards the ideal local scale value with the required speed
        // 处理缩放
        if (isZooming)
        {
            // Eases scaleValue toward the target: from 1 toward 2 at dt 0.02 and zoomSpeed 8 gives
            // 1 + 0.16 = 1.16. The scaled object is ModelNode in super-4D, otherwise this
            // transform, matching OnPinchBegin.
            scaleValue = Mathf.Lerp(scaleValue, idealScaleValue, Time.deltaTime * zoomSpeed);
            if (GameGlobal.m_gamecontrol.isSuperFourD)
                ModelNode.transform.localScale = initialScaleValue * scaleValue;
            else
                transform.localScale = initialScaleValue * scaleValue;
        }

        // lerp the local position value towards the ideal local position value with the required speed 
        // 处理拖拽
        if (isDraging)
        {
            if (!GameGlobal.m_gamecontrol.isSuperFourD)
            {
                // Moves by the world difference of the two finger positions on the plane 10 units
                // ahead once they differ by more than 5 pixels, then advances prevValue so the
                // next move counts from here.
                float point2pointDis = Vector2.Distance(prevValue, dragValue);
                float moveThreshold = 5.0f;
                if (point2pointDis > moveThreshold)
                {
                    Debug.Log("transform position" + transform.localPosition);
                    if (isNoGyroMove)
                    {
                        Vector3 move = GetWorldPos(dragValue) - GetWorldPos(prevValue);
                        move = new Vector3(move.x, move.z, move.y);
                        transform.localPosition += move;
                    }
                    else
                    {
                        transform.localPosition += GetWorldPos(dragValue) - GetWorldPos(prevValue);
                    }
                    prevValue = dragValue;
                }
            }
            else
            {
                float point2pointDis = Vector2.Distance(prevValue, dragValue);
                float moveThreshold = 5.0f;
                if (point2pointDis > moveThreshold)
                {
                    transform.localPosition += GetWorldPos(dragValue) - GetWorldPos(prevValue);
                }
            }
        }
    }
    #endregion
    #region 通过动件状态调整陀螺仪
    /// <summary>
    /// Sets exactly one scheme flag for types 1 to 4 and none for 0, clearing isNormalToFourDMode
    /// each time; any other value changes nothing. Types 1 and 4 also turn off single-finger
    /// rotation, which OnTwoFingerDragEnd keeps off for them. deltaRotateVec restarts from the
    /// current euler angles for 0 and 2 and from zero for 1, 3 and 4.
    /// </summary>
    public void switchGestureMode(int type)
    {
        switch (type)
        {
            case 0:
                //第一释放任意活动件，u3d自动旋转
                isGestureControlForARGyrol1 = false;
                isGestureControlForARGyrol2 = false;
                isGestureControlForAR = false;
                isGestureControlForAR1 = false;
                isNormalToFourDMode = false;

                canRotate = true;
                deltaRotateVec = transform.eulerAngles;
                break;

            case 1:
                //arg1
                isGestureControlForARGyrol1 = true;
                isGestureControlForARGyrol2 = false;
                isGestureControlForAR = false;
                isGestureControlForAR1 = false;
                isNormalToFourDMode = false;

                canRotate = false;
                deltaRotateVec = Vector3.zero;
                break;

            case 2:
                //arg2
                isGestureControlForARGyrol1 = false;
                isGestureControlForARGyrol2 = true;
                isGestureControlForAR = false;
                isGestureControlForAR1 = false;
                isNormalToFourDMode = false;

                canRotate = true;
                deltaRotateVec = transform.eulerAngles;
                break;

            case 3:
                //ar
                isGestureControlForARGyrol1 = false;
                isGestureControlForARGyrol2 = false;
                isGestureControlForAR = true;
                isGestureControlForAR1 = false;
                isNormalToFourDMode = false;

                canRotate = true;
                deltaRotateVec = Vector3.zero;
                break;

            case 4:
                //ar
                isGestureControlForARGyrol1 = false;
                isGestureControlForARGyrol2 = false;
                isGestureControlForAR = false;
                isGestureControlForAR1 = true;
                isNormalToFourDMode = false;

                canRotate = false;
                deltaRotateVec = Vector3.zero;
                break;
        }
    }
    #endregion

    //just for gyro rotation
    private bool jugeGyro()
    {
        // On the first call only, and only when gyroBool is set, enables the gyroscope and marks
        // it unusable if its attitude is all zeros or the identity quaternion; every later call
        // returns the stored result, which starts true.
        if (gyroTestCount++ < 1)
        {
            if (gyroBool)
            {
                gyro = Input.gyro;
                gyro.enabled = true;
                if ((gyro.attitude.w == 0 && gyro.attitude.x == 0 && gyro.attitude.y == 0 && gyro.attitude.z == 0) ||
                    (gyro.attitude.w == 1 && gyro.attitude.x == 0 && gyro.attitude.y == 0 && gyro.attitude.z == 0))
                {
                    canGetGyro = false;
                }
            }
        }

        return canGetGyro;
    }
    #region  上面主要是对模型摆放按钮的控制,下面主要是对手指位置摆放的设置
    /// <summary>
    /// Set to this transform by Init; the super-4D two-finger move puts it under ParentObj for the
    /// length of the gesture.
    /// </summary>
    public Transform MoveObj; //需要移动的物体
    public Camera ShowCamera; //拥有的相机
    public GameObject ZeroObj; //0点物体
    private float ScreenW;
    private float ScreenH;
    /// <summary>
    /// Helper placed on MoveObj and turned to the camera's yaw at each super-4D two-finger start.
    /// </summary>
    public GameObject ParentObj;

    /// <summary>
    /// Converts pixels to screen fractions only, keeping z; x 540 on a 1080-wide screen gives 0.5.
    /// </summary>
    private Vector3 GetWorldPos(Vector3 fingerpos)
    {
        //返回一个值：x,y,z均从0开始，屏幕边缘为1，相当于屏幕位置的百分比
        return new Vector3(fingerpos.x / Screen.width, fingerpos.y / Screen.height, fingerpos.z);
    }
    private Vector3 lastMoveCubepos;
    private Vector3 lastMoveWorldCubepos;
    /// <summary>
    /// Finger positions in pixels kept as Vector3, which makes GetWorldPos resolve to the fraction
    /// overload.
    /// </summary>
    private Vector3 lastfingerpos;
    private Vector3 currentfingerpos;

    /// <summary>
    /// Adds the scaled fraction offset to MoveObj's local position at gesture start.
    /// </summary>
    private Vector3 ViewportToWorldPointOnPlane(Vector3 fingerpos)
    {
        return lastMoveWorldCubepos + fingerpos * fingerposMoveSpeed;
    }

    /// <summary>
    /// Turns a screen-plane offset into a ground-plane one: screen y becomes z and y is zeroed.
    /// </summary>
    private Vector3 ChangeYToZ(Vector3 usepos)
    {
        return new Vector3(usepos.x, 0, usepos.y);
    }

    /// <summary>
    /// Local units moved per full screen width or height of finger travel in super-4D.
    /// </summary>
    public float fingerposMoveSpeed = 10f;
    #endregion
    /// <summary>
    /// Waits 0.2 s of scaled game time before allowing model clicks again; drag and pinch handlers
    /// stop it by name at start and restart it at end.
    /// </summary>
    public IEnumerator ResetClickModel()
    {
        yield return new WaitForSeconds(0.2f);
        Debug.Log("==ResetClickModel==");
        GameGlobal.m_modelclickcontrolforproduct.canClickModel = true;
    }
}
