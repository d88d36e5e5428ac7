/*
 * Drives a single model scene: it stores the loaded action list, plays actions on the actor by
 * index, places the model for gyro or non-gyro viewing, and toggles global volume and
 * Time.timeScale. InitAllAssets is the entry point. It runs Init to find the camera's gyro
 * component, the actor and the home page, stores the action data, waits for the actor's own init
 * coroutine, and then waits for the home page init. Init_Model and the positioning coroutines read
 * m_gyrogameupdate and m_ModelHomeData, which are both set in InitAllAssets before its first wait,
 * and they write into the components they attach to fourDModel. m_CurrentActionIndex is the shared
 * cursor for the next, previous, reset and button-visibility methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace KeJian.Manager
{
    public class GameManager : MonoBehaviour
    {
        /// <summary>
        /// Assigned in Awake, so if several instances exist, the one that awakens last is the one
        /// held here.
        /// </summary>
        public static GameManager _Instance;

        public GameObject KnowledgePages;

        /// <summary>
        /// Filled by InitAction from actionDatas.m_ActionDatas and indexed by m_CurrentActionIndex;
        /// until InitAllAssets runs it is null, and the index-based play methods throw.
        /// </summary>
        private KeJian.Data.ActionData.Data[] m_ActionDatas;

        private KeJian.Data.UIButtonData.Data[] m_uibtndatas;

        /// <summary>
        /// The model passed to Init_Model; ResetHomePageModeTrans and the gyro branch of
        /// SetModelTransformPos test it for null, while the other methods that use it dereference
        /// it directly.
        /// </summary>
        private GameObject fourDModel;

        public BaseActor Actor { get { return m_Actor; } }

        private BaseActor m_Actor;

        /// <summary>
        /// 当前速度下标数
        /// </summary>
        private int m_SpeedIndex;

        /// <summary>
        /// Slots for recorded views; InitSavedViews turns a null argument into three empty slots.
        /// </summary>
        private KeJian.Data.ViewPointData[] m_SavedViewDatas;

        /// <summary>
        /// 模型默认视角
        /// </summary>
        private KeJian.Data.ViewPointData m_ModelHomeData;

        public HomePageControl HomePageControl { get { return m_HomePageControl; } }

        private HomePageControl m_HomePageControl;

        /// <summary>
        /// Found on the main camera in Init; its gyroBool chooses which branch every positioning
        /// coroutine takes.
        /// </summary>
        private GyroGameUpdate m_gyrogameupdate;

        /// <summary>
        /// 上一个屏幕的改变索引，用于在改变屏幕方向时，判定是否需要改变模型位置
        /// </summary>
        private int last_ScreenIndex;

        private void Awake()
        {
            _Instance = this;
        }

        /// <summary>
        /// Seven speeds, each double the one before; index 3 is normal speed and the ends are 1/8
        /// and 8 times normal.
        /// </summary>
        private float[] m_Speeds = new float[] { 0.125f,
                                                0.25f,
                                                0.5f,
                                                1.0f,
                                                2.0f,
                                                4.0f,
                                                8.0f
                                                };

        /// <summary>
        /// Both lookups go by object name, and GetComponent on a missing object throws; only the
        /// speed index is reset here, while Time.timeScale is left as it is.
        /// </summary>
        private void Init()
        {
            m_gyrogameupdate = Camera.main.GetComponent<GyroGameUpdate>();
            m_Actor = GameObject.Find("Actor").GetComponent<BaseActor>();
            m_HomePageControl = GameObject.Find("NewCourseWarePage").GetComponent<HomePageControl>();
            this.m_SpeedIndex = this.m_Speeds.Length / 2;
            AckForSavedViews();
        }

        /// <summary>
        /// Defaults to 0 and is changed only by PlayAction(int), so the data overload and the model
        /// buttons never move it.
        /// </summary>
        private int m_CurrentActionIndex;

        /// <summary>
        /// 播放下一个动作
        /// 注：内部调用，只能顺序向下播放
        /// </summary>
        public void PlayNextAction()
        {
            // Stops at the last action or at -1; for example, with 4 actions an index of 3 does
            // nothing, and an index of 1 plays action 2.
            if (m_CurrentActionIndex == m_ActionDatas.Length - 1 || m_CurrentActionIndex == -1)
            {
                return;
            }

            // The actor's PlayNPClear runs only when a step will actually be taken, and before the
            // new action starts.
            m_Actor.PlayNPClear();

            PlayAction(m_CurrentActionIndex + 1);
        }

        /// <summary>
        /// 播放上一个动作（播放相应的动作文件）
        /// </summary>
        public void PlayPreviousAction()
        {
            // At index 0 there is no earlier action, so nothing is cleared or played.
            if (m_CurrentActionIndex <= 0)
            {
                return;
            }

            m_Actor.PlayNPClear();

            PlayAction(m_CurrentActionIndex - 1);
        }

        /// <summary>
        /// 判断是否符合条件 显示或者隐藏前进后退按钮
        /// </summary>
        public bool IsBackshowOrHideBtn(int index)
        {
            // Tests whether the current index plus the offset is a valid index, so callers pass +1
            // or -1; with 5 actions and a current index of 4, +1 gives 5 (false) and -1 gives 3
            // (true).
            if (m_CurrentActionIndex + index >= 0 && m_CurrentActionIndex + index <= m_ActionDatas.Length - 1)
            {
                return true;
            }
            else
            {

                return false;
            }
        }

        /// <summary>
        /// 直接播放相应的动作片段
        /// 注：外部调用
        /// </summary>
        public void PlayAction(int actionIndex)
        {

            // An index outside the array is logged and ignored, which leaves m_CurrentActionIndex
            // unchanged.
            if (actionIndex < 0 || actionIndex >= m_ActionDatas.Length){
                DebugLogger.LogError("Not Correct ActionIndex !");
                return;
            }

            // Recorded before playing so that Next, Previous, Reset and IsBackshowOrHideBtn all
            // work from this action.
            m_CurrentActionIndex = actionIndex;

            // Reads m_CamData[0] without the length check the data overload makes, so each indexed
            // action needs at least one camera entry.
            m_HomePageControl.LoadModelView(m_ActionDatas[actionIndex].m_CamData[0]);
            m_Actor.PlayAction(m_ActionDatas[actionIndex]);        
        }


        /// <summary>
        /// Plays the given data without touching m_CurrentActionIndex, and moves the model only
        /// when the first camera entry exists and is not IsNull, with lookTransformPos false.
        /// </summary>
        public void PlayAction(KeJian.Data.ActionData.Data data)
        {

            m_Actor.PlayAction(data);
            if (data.m_CamData.Length > 0 && !Data.ViewPointData.IsNull(data.m_CamData[0]))
            {
                StartCoroutine(SetModelTransfromPos(false, data.m_CamData[0].m_AngleVector, data.m_CamData[0].m_PosVector));
            }
        }

        /// <summary>
        /// 复位当前动作
        /// </summary>
        public void ResetPlayAction()
        {
            // Replays the current action from the start without reloading the camera view that
            // PlayAction(int) loads.
            m_Actor.PlayAction(m_ActionDatas[m_CurrentActionIndex]);
        }

        /// <summary>
        /// 回到Idle
        /// </summary>
        public void BackToIdle()
        {
            // The actor returns to idle first, and then any ModelBtnActPlayer in the scene is
            // reset; exceptions from that lookup or reset are swallowed here.
            m_Actor.BackToIdle();

            try
            {
                if (FindObjectOfType<ModelBtnActPlayer>() != null)
                {
                    FindObjectOfType<ModelBtnActPlayer>().Reset();
                }

            }
            catch { }

        }

        /// <summary>
        /// 重置
        /// </summary>
        public void Reset()
        {
            // Same reset of ModelBtnActPlayer as BackToIdle, but without the try/catch, so its
            // exceptions propagate to the caller.
            m_Actor.Reset();

            if (FindObjectOfType<ModelBtnActPlayer>() != null)
            {
                FindObjectOfType<ModelBtnActPlayer>().Reset();
            }
        }

        public void Back_Home()
        {
            m_HomePageControl.Back_Home();

            // With lookTransformPos true; a coroutine runs synchronously up to its first yield, so
            // the target rot and pos are already written before BackToIdle runs.
            StartCoroutine(SetModelTransfromPos(true, m_ModelHomeData.m_AngleVector, m_ModelHomeData.m_PosVector));
            BackToIdle();
        }


        
        /// <summary>
        /// 隐藏显示 UI
        /// </summary>
        public void CloseOrShowUI(int showorclose)
        {
            // A value of 1 shows the page after 0.5 s through InvokeShowUI, a value of 0 hides it
            // and then waits, and any other value does nothing.
            if (showorclose == 1)
            {
                Debug.Log("==CloseOrShowUI==11");
                Invoke("InvokeShowUI", 0.5f);
            }
            if (showorclose == 0)
            {
                Debug.Log("==CloseOrShowUI==00");
                // isHeng chooses between the horizontal and vertical page; the path assumes
                // NewCourseWarePage is a direct child of this object.
                if (HomePageControl.isHeng)
                {
                    transform.FindChild("NewCourseWarePage").FindChild("HomePage_Horizontal").gameObject.SetActive(false);
                }
                else
                {
                    transform.FindChild("NewCourseWarePage").FindChild("HomePage_Vertical").gameObject.SetActive(false);
                }

                StartCoroutine(msgCloseSuess());
            }
            
        }

        /// <summary>
        /// Called by name through Invoke, so renaming it silently stops CloseOrShowUI(1) from
        /// showing the page.
        /// </summary>
        public void InvokeShowUI()
        {
            if (HomePageControl.isHeng)
            {
                transform.FindChild("NewCourseWarePage").FindChild("HomePage_Horizontal").gameObject.SetActive(true);
            }
            else
            {
                transform.FindChild("NewCourseWarePage").FindChild("HomePage_Vertical").gameObject.SetActive(true);
            }

        }

        /// <summary>
        /// Polls every 0.1 s until the page for the current orientation is inactive, waits one more
        /// frame, and then calls GameInteraction.MsgCanDoScreenShot.
        /// </summary>
        IEnumerator msgCloseSuess()
        {
            if (!HomePageControl.isHeng)
            {
                // SetActive(false) takes effect at once, so this loop ends on its first check
                // unless something reactivates the page.
                while (transform.FindChild("NewCourseWarePage").FindChild("HomePage_Vertical").gameObject.activeInHierarchy)
                {
                    Debug.Log("==msgClose un Suess==");
                    yield return new WaitForSeconds(0.1f);
                }
                // A non-null value that is not a YieldInstruction makes the coroutine wait exactly
                // one frame.
                yield return 1;
                Debug.Log("==msgClose  Suess==");
                GameInteraction.MsgCanDoScreenShot();
            }

            else
            {
                while (transform.FindChild("NewCourseWarePage").FindChild("HomePage_Horizontal").gameObject.activeInHierarchy)
                {
                    Debug.Log("==msgClose un Suess==");
                    yield return new WaitForSeconds(0.1f);
                }
                yield return 1;
                Debug.Log("==msgClose  Suess==");
                GameInteraction.MsgCanDoScreenShot();
               
            }
        }
        /// <summary>
        /// Turns the gesture component on the model on or off; fourDModel must already be set by
        /// Init_Model.
        /// </summary>
        public void CLoseOrOpenShouShi(bool enable)
        {
            GestureControlForARGyro gesture = fourDModel.GetComponent<GestureControlForARGyro>();
            if (gesture != null)
            {
                gesture.enabled = enable;
            }
        }

        /// <summary>
        /// 初始化所有资源
        /// </summary>        
        public IEnumerator InitAllAssets(GameObject fbx, RuntimeAnimatorController animCtrl, Data.ModelGroundData groundData,
                                            Data.AudioClipData.Data[] audioClipDatas, Data.SoundClipData soundClipData, Data.UIImageData[] uiImageDatas, Data.UIImageData_FrameAnim[] uiImageDatas_Frame,
                                            Data.BaseEffData[] effDatas, Data.ActionData actionDatas, Data.CameraViewData camViewDatas,
                                            Data.UIButtonData.Data[] uiBtnDatas, Data.ModelBtnDatas modelBtnDatas, ModelTagData modelTagData, ModelMirrorData mirrorData)
        {
            Debug.Log("加载模型++++++加载模型");
            Init();

            // Action data is stored before the actor starts loading, so the index-based play
            // methods have their array as early as possible.
            InitAction(actionDatas, uiBtnDatas);

            // Actor initialisation starts now but is awaited only later, so m_ModelHomeData is
            // assigned while it runs.
            Coroutine actorYield = StartCoroutine(this.Actor.Init(fbx, animCtrl, groundData, audioClipDatas, soundClipData, effDatas, uiImageDatas, uiImageDatas_Frame,
                                modelBtnDatas, modelTagData, m_WordPrefab, m_LineObjPrefab, mirrorData));
            m_ModelHomeData = camViewDatas.m_AnglePosValue.m_IdleViewData;

            // Nothing after this point runs until the actor's init coroutine finishes.
            yield return actorYield;

            Debug.Log("Load UI Buttons.........................." + Time.realtimeSinceStartup);
            Debug.Log("Finish Load UI Buttons.........................." + Time.realtimeSinceStartup);
            GameGlobal.m_NewCourseWareControl.ShowOrCloseTiku("0");

            Debug.Log("Back To Idle.........................." + Time.realtimeSinceStartup);

            // The finger tip runs alongside the rest, while the home page init is awaited before
            // the play-next toggle is set.
            StartCoroutine(GameGlobal.m_gamecontrol.ShowFingerUITip(this.m_Actor.gameObject,true, true));
            yield return StartCoroutine(m_HomePageControl.Init_HomePage2(uiBtnDatas));
            Debug.Log("==m_HomePageControl=="+ (m_HomePageControl == null));
                m_HomePageControl.TogglePlayNextAction();

            if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.FourDExperienceMode))
            {
                GameInteraction.MsgActiveResetButton();
            }


            // Picks the knowledge panel for the current orientation; a missing path makes Find
            // return null, and the next GetComponent call throws, so the null test only covers a
            // missing UIMoveControl.
            UIMoveControl uc;
            if (!HomePageControl.isHeng)
            {
                Debug.Log("++++=11111++++");
                uc = GameObject.Find("NewCourseWarePage").transform.Find("HomePage_Vertical/Panel_Knowledge").GetComponent<UIMoveControl>();
            }
            else
            {
                Debug.Log("++++=222222++++");
                uc = GameObject.Find("NewCourseWarePage").transform.Find("HomePage_Horizontal/Panel_Knowledge_horizontal").GetComponent<UIMoveControl>();
            }
            if (uc != null)
            {
                Debug.Log("++++=333333++++"+ uiBtnDatas.Length);
                Debug.Log("++++=444444++++");
                // The default button opens only when there is more than one UI button entry; the
                // first tip is shown either way.
                if (uiBtnDatas.Length > 1)
                {
                    Debug.Log("++++=55555++++");
                    uc.OpenButtonDefault();

                }

                uc.ShowTipFirst();
            }

        }

        /// <summary>
        /// Only stores references; a null actionDatas throws here.
        /// </summary>
        private void InitAction(KeJian.Data.ActionData actionDatas, KeJian.Data.UIButtonData.Data[] uibuttondata)
        {
            this.m_ActionDatas = actionDatas.m_ActionDatas;
            m_uibtndatas = uibuttondata;

        }

        /// <summary>
        /// 初始化模型初始位置
        /// </summary>
        public void Init_Model(GameObject fbx)
        {

            // Each call adds a new GestureControlForARGyro and FourDExperienceModelControl, while
            // SetModelTransform is added only if it is missing.
            GameGlobal.m_mxrsdkfunction.SwitchToGyroTrackingMode();
            fourDModel = fbx;
            fourDModel.transform.localScale = Vector3.one;
            SetModelTransform m_setmodeltransform = fourDModel.GetComponent<SetModelTransform>();
            if (m_setmodeltransform == null)
            {
                // AddComponent is followed by GetComponent to fetch the component that was just
                // added.
                fourDModel.AddComponent<SetModelTransform>();
                m_setmodeltransform = fourDModel.GetComponent<SetModelTransform>();
            }
            if (m_gyrogameupdate.gyroBool)
            {
                fourDModel.AddComponent<GestureControlForARGyro>();
                m_setmodeltransform.setIsSupportGyro = true;
            }
            else
            {
                // Without a gyro, gesture mode 3 is selected and isNoGyroMove is set, together
                // with setIsSupportGyro false on the transform helper.
                fourDModel.AddComponent<GestureControlForARGyro>();
                GestureControlForARGyro gesture = fourDModel.GetComponent<GestureControlForARGyro>();
                if (gesture != null)
                {
                    gesture.switchGestureMode(3);
                }
                m_setmodeltransform.setIsSupportGyro = false;
                gesture.isNoGyroMove = true;
            }
            // Added before the positioning coroutine starts, because that coroutine does nothing
            // when GetComponent cannot find this component.
            fourDModel.AddComponent<FourDExperienceModelControl>();

            StartCoroutine(SetModelTransformPosAndScale(false,m_ModelHomeData.m_AngleVector, m_ModelHomeData.m_PosVector));

            GameGlobal.canMove = true;
        }

        /// <summary>
        /// In gyro mode it writes the target into SetModelTransform, stops position updates, waits
        /// one frame, and re-initialises rotation and scale; it then faces the model to the camera
        /// yaw plus rotAng.y with zero pitch and roll. Without a gyro it only sets pos, with x
        /// forced to 0, and re-initialises, and it never yields.
        /// </summary>
        public IEnumerator SetModelTransformPosAndScale(bool lookTransformPos,Vector3 rotAng, Vector3 pos)
        {
            if (m_gyrogameupdate.gyroBool)
            {
                last_ScreenIndex = 1;
                FourDExperienceModelControl m_fourdexperiencemodelcontrol = fourDModel.GetComponent<FourDExperienceModelControl>();
                if (m_fourdexperiencemodelcontrol != null)
                {
                    SetModelTransform m_setmodeltransform = fourDModel.GetComponent<SetModelTransform>();
                    m_setmodeltransform.rot = rotAng;
                    m_setmodeltransform.pos = pos;
                    m_fourdexperiencemodelcontrol.StopUpdateModelTransformPos();
                    m_fourdexperiencemodelcontrol.islookTransformPos = lookTransformPos;
                    yield return 2;
                    m_fourdexperiencemodelcontrol.InitModelTransformRotAndScale();
                    float cam_Ang = Camera.main.transform.eulerAngles.y;
                    float new_Ang = fourDModel.transform.eulerAngles.y;
                    // The sum is wrapped into 0..360: a camera yaw of 300 plus 90 gives 390, which
                    // becomes 30, and a yaw of 10 plus -40 gives -30, which becomes 330; exactly
                    // 360 is left as is.
                    float ang = cam_Ang + rotAng.y;
                    if (ang > 360)
                    {
                        ang -= 360;
                    }
                    else if (ang < 0)
                    {
                        ang += 360;
                    }
                    fourDModel.transform.eulerAngles = new Vector3(0, ang, 0);
                }
            }
            else
            {
                Debug.Log("Test=======");
                FourDExperienceModelControl m_fourdexperiencemodelcontrol = fourDModel.GetComponent<FourDExperienceModelControl>();
                if (m_fourdexperiencemodelcontrol != null)
                {
                    SetModelTransform m_setmodeltransform = fourDModel.GetComponent<SetModelTransform>();
                    Debug.Log("m_setmodeltransform" +pos);
                    m_setmodeltransform.pos = new Vector3(0, pos.y, pos.z);
                    Debug.Log("123===========");
                    m_fourdexperiencemodelcontrol.InitModelTransformRotAndScale();
                }
            }
        }
        /// <summary>
        /// Throws when the model has no FourDExperienceModelControl, because GetComponent then
        /// returns null.
        /// </summary>
        public void ChangeTransLock( bool lookTransformPos)
        {
            FourDExperienceModelControl m_fourdexperiencemodelcontrol = fourDModel.GetComponent<FourDExperienceModelControl>();
            m_fourdexperiencemodelcontrol.islookTransformPos = lookTransformPos;
            Debug.Log("====ChangeTransLock===22");
        }
        /// <summary>
        /// Like SetModelTransformPosAndScale, except that the gyro branch re-initialises rotation
        /// only and then corrects the yaw by the camera's tilt instead of facing the camera.
        /// </summary>
        public IEnumerator SetModelTransfromPos(bool lookTransformPos,Vector3 rotAng,Vector3 pos)
        {
            
            if (m_gyrogameupdate.gyroBool)
            {
                last_ScreenIndex = 1;
                FourDExperienceModelControl m_fourdexperiencemodelcontrol = fourDModel.GetComponent<FourDExperienceModelControl>();
                if (m_fourdexperiencemodelcontrol != null)
                {
                    SetModelTransform m_setmodeltransform = fourDModel.GetComponent<SetModelTransform>();
                    m_setmodeltransform.rot = rotAng;
                    m_setmodeltransform.pos = pos;
                    m_fourdexperiencemodelcontrol.StopUpdateModelTransformPos();
                    m_fourdexperiencemodelcontrol.islookTransformPos = lookTransformPos;
                    yield return 2;
                    m_fourdexperiencemodelcontrol.InitModelTransformRot();
                    float new_Ang = fourDModel.transform.eulerAngles.y;
                    if (new_Ang < 180)
                    {
                        Vector3 camVec = Camera.main.transform.up;
                        // Applies only while the yaw is under 180 and the camera's up vector has z
                        // < -0.25 and y > 0.25. Up is flattened to the XY plane and the angle to
                        // world up minus 15 is added: for (0.5, 0.6, -0.6), the angle is about
                        // 39.8, so the yaw grows by about 24.8.
                        if (camVec.z < -0.25f && camVec.y > 0.25f)
                        {
                            camVec = new Vector3(camVec.x, camVec.y, 0);
                            new_Ang += (Vector3.Angle(camVec, Vector3.up) - 15);
                            fourDModel.transform.eulerAngles = (new Vector3(0, new_Ang, 0));
                        }
                    }
                }
            }
            else
            {
                Debug.Log("Test222=======");
                FourDExperienceModelControl m_fourdexperiencemodelcontrol = fourDModel.GetComponent<FourDExperienceModelControl>();
                if (m_fourdexperiencemodelcontrol != null)
                {
                    Debug.Log("2222===========");
                    SetModelTransform m_setmodeltransform = fourDModel.GetComponent<SetModelTransform>();
                    Debug.Log("m_setmodeltransform" + pos);
                    m_setmodeltransform.pos = new Vector3(0, pos.y, pos.z);
					m_fourdexperiencemodelcontrol.InitModelTransformRotAndScale();
                }
            }

        }

        /// <summary>
        /// Identical to the three-argument overload called with lookTransformPos true.
        /// </summary>
        public IEnumerator SetModelTransfromPos(Vector3 rotAng, Vector3 pos)
        {
            if (m_gyrogameupdate.gyroBool)
            {
                last_ScreenIndex = 1;
                FourDExperienceModelControl m_fourdexperiencemodelcontrol = fourDModel.GetComponent<FourDExperienceModelControl>();
                if (m_fourdexperiencemodelcontrol != null)
                {
                    SetModelTransform m_setmodeltransform = fourDModel.GetComponent<SetModelTransform>();
                    m_setmodeltransform.rot = rotAng;
                    m_setmodeltransform.pos = pos;
                    m_fourdexperiencemodelcontrol.StopUpdateModelTransformPos();
                    m_fourdexperiencemodelcontrol.islookTransformPos = true;
                    yield return 2;
                    m_fourdexperiencemodelcontrol.InitModelTransformRot();
                    float new_Ang = fourDModel.transform.eulerAngles.y;
                    if (new_Ang < 180)
                    {
                        Vector3 camVec = Camera.main.transform.up;
                        if (camVec.z < -0.25f && camVec.y > 0.25f)
                        {
                            camVec = new Vector3(camVec.x, camVec.y, 0);
                            new_Ang += (Vector3.Angle(camVec, Vector3.up) - 15);
                            fourDModel.transform.eulerAngles = (new Vector3(0, new_Ang, 0));
                        }
                    }
                }
            }
            else
            {
                Debug.Log("Test222=======");
                FourDExperienceModelControl m_fourdexperiencemodelcontrol = fourDModel.GetComponent<FourDExperienceModelControl>();
                if (m_fourdexperiencemodelcontrol != null)
                {
                    Debug.Log("2222===========");
                    SetModelTransform m_setmodeltransform = fourDModel.GetComponent<SetModelTransform>();
                    Debug.Log("m_setmodeltransform" + pos);
                    m_setmodeltransform.pos = new Vector3(0, pos.y, pos.z);
                    m_fourdexperiencemodelcontrol.InitModelTransformRotAndScale();
                }
            }
        }
        /// <summary>
        /// Puts the model back to the pose of the knowledge point shown.
        /// </summary>
        public void KnowledgePointReset()
        {
            m_HomePageControl.Reset_KnowPage();
        }

        //改变互动按钮状态
        public void WhenCurrenAcitonEnd()
        {
            m_HomePageControl.TogglePlayNextAction();
        }

        /// <summary>
        /// When the screen index changes, it swaps the x and y of the stored position: (0, 1.2, 3)
        /// becomes (1.2, 0, 3), and a later change swaps it back. A repeated identical index is
        /// ignored, so it cannot swap twice.
        /// </summary>
        public void ResetHomePageModeTrans(int screenIndex)
        {
            if (fourDModel && screenIndex != last_ScreenIndex)
            {
                last_ScreenIndex = screenIndex;
                SetModelTransform m_setmodeltransform = fourDModel.GetComponent<SetModelTransform>();
                m_setmodeltransform.pos = new Vector3(m_setmodeltransform.pos.y, m_setmodeltransform.pos.x, m_setmodeltransform.pos.z);
            }
        }

        /// <summary>
        /// Keeps the model's current yaw across a re-initialisation. It captures the Euler angles,
        /// stops updates, waits a frame, re-initialises rotation and scale, waits another frame,
        /// and restores only the yaw.
        /// </summary>
        public IEnumerator SetModelTransformPos()
        {
            if (m_gyrogameupdate.gyroBool)
            {
                if (fourDModel)
                {
                    FourDExperienceModelControl m_fourdexperiencemodelcontrol = fourDModel.GetComponent<FourDExperienceModelControl>();
                    if (m_fourdexperiencemodelcontrol != null)
                    {
                        SetModelTransform m_setmodeltransform = fourDModel.GetComponent<SetModelTransform>();
                        Vector3 rot = fourDModel.transform.eulerAngles;
                        m_fourdexperiencemodelcontrol.StopUpdateModelTransformPos();
                        yield return 2;
                        m_fourdexperiencemodelcontrol.InitModelTransformRotAndScale();
                        yield return 1;
                        fourDModel.transform.eulerAngles = new Vector3(0, rot.y, 0);
                    }
                }
            }
            else
            {

                Debug.Log("Test333=======");
                FourDExperienceModelControl m_fourdexperiencemodelcontrol = fourDModel.GetComponent<FourDExperienceModelControl>();
                if (m_fourdexperiencemodelcontrol != null)
                {
                    Debug.Log("3333===========");
                    m_fourdexperiencemodelcontrol.InitModelTransformRotAndScale();
                }
            }
        }


        #region Toggle static Status

        /// <summary>
        /// 切换是否全局静音
        /// </summary>
        public bool ToggleAllMute()
        {
            // Exactly 1 is treated as unmuted and every other volume as muted. Muting returns
            // true; otherwise the volume returns to 1 unless isMuteMode is set, in which case it
            // stays as it is, and false is returned in both cases.
            if (AudioListener.volume == 1.0f)
            {
                AudioListener.volume = 0f;
                return true;
            }
            else
            {
                if (GameGlobal.m_gamecontrol.isMuteMode)
                {
                    return false;
                }
                else
                {
                    AudioListener.volume = 1.0f;
                    return false;
                }
                
            }
        }

        /// <summary>
        /// 切换是否背景音播放
        /// </summary>
        /// <returns>是否正在播放背景音</returns>
        public bool ToggleBGMMute()
        {
            return Actor.ToggleBGM();
        }

        /// <summary>
        /// 切换是否音效
        /// </summary>
        /// <returns>是否正在播放音效</returns>
        public bool ToggleAudioMute()
        {
            return Actor.ToggleAudio();
        }

        /// <summary>
        /// 切换速度流逝
        /// </summary>
        /// <returns>时间是否暂停</returns>
        public bool ToggleStop()
        {
            // Resuming restores the selected speed, not necessarily 1, so a speed changed while
            // paused takes effect here.
            if (Time.timeScale == 0)
            {
                Time.timeScale = this.m_Speeds[m_SpeedIndex];
                return false;
            }
            else
            {
                Time.timeScale = 0;
                return true;
            }
        }

        /// <summary>
        /// 改变当前速度，并返回当前设置的速度值
        /// </summary>
        public float ChangePlaySpeed(int offSet)
        {
            // An offset that leaves the range is ignored: at index 6, +1 still returns 8.0. While
            // paused, only the index changes.
            int _next = m_SpeedIndex + offSet;
            if (_next >= 0 && _next < this.m_Speeds.Length)
            {
                this.m_SpeedIndex = _next;
                if (Time.timeScale != 0)
                    Time.timeScale = this.m_Speeds[m_SpeedIndex];
            }

            return this.m_Speeds[m_SpeedIndex];
        }

        /// <summary>
        /// 恢复时间流逝速度为初始值（1倍速）
        /// </summary>
        public void resetSpeed()
        {
            // Index 3 is 1.0 in m_Speeds, so the index and the time scale stay consistent.
            Time.timeScale = 1;
            this.m_SpeedIndex = 3;
        }

        #endregion

        #region 视角保存

        private void AckForSavedViews()
        {
        }

        /// <summary>
        /// A null argument becomes three empty slots; otherwise the caller's array is kept as
        /// given.
        /// </summary>
        public void InitSavedViews(KeJian.Data.ViewPointData[] datas)
        {
            m_SavedViewDatas = datas;
            if(m_SavedViewDatas == null)
            {
                m_SavedViewDatas = new Data.ViewPointData[3];
            }
        }


        /// <summary>
        /// 查看某个保存的视角是否存在
        /// </summary>
        public bool IsViewDataExists(int index)
        {
            if (m_SavedViewDatas == null)
                return false;
            // The index is not range-checked, so a value outside the slots throws.
            return m_SavedViewDatas[index] != null;
        }

        /// <summary>
        /// 记录当前视角到指定位置
        /// </summary>
        public void RecordView(int viewIndex)
        {

            // Stores the camera parent's local rotation, the camera's local z distance, the
            // actor's position and 0.5 in the given slot, then encodes every slot into a string
            // with DeEnCode.
            m_SavedViewDatas[viewIndex] = new KeJian.Data.ViewPointData(Camera.main.transform.parent.localEulerAngles,
                                                                    Camera.main.transform.localPosition.z,
                                                                    this.Actor.transform.position,
                                                                    .5f);
            string _stoData = DeEnCode.EnCodeCamViewDatas(m_SavedViewDatas);
        }

        public void SetView(int viewIndex)
        {
            if (viewIndex >= 0 && viewIndex < this.m_SavedViewDatas.Length)
            {
            }
        }

        #endregion

        /// <summary>
        /// Rotates the model's direct child named Model to the given Euler angles over 0.5 s with
        /// iTween; if that child is missing, FindChild returns null and this throws.
        /// </summary>
        public void ModelViewCtrl(Vector3 rotateAngle)
        {
            Hashtable ht = new Hashtable();
            ht.Add("x", rotateAngle.x);
            ht.Add("y", rotateAngle.y);
            ht.Add("z", rotateAngle.z);
            ht.Add("time", .5f);

            iTween.RotateTo(fourDModel.transform.FindChild("Model").gameObject, ht);
        }

        public void PlayEff_ModelBtn(int effIndex)
        {
            m_Actor.OnPlayEff(effIndex);
        }

        /// <summary>
        /// Uses the data overload, so the model buttons play actions without moving
        /// m_CurrentActionIndex.
        /// </summary>
        public void PlayAnim_ModelBtn(Data.ActionData.Data data)
        {
            PlayAction(data);
        }

        public void PlayAudio_ModelBtn(int index)
        {
            m_Actor.OnPlayAudio(index);
        }
        public void PlaySound_ModelBtn(int index)
        {
            m_Actor.OnPlaySnd(index);
        }

        /// <summary>
        /// Both prefabs are handed to Actor.Init in InitAllAssets.
        /// </summary>
        public GameObject m_LineObjPrefab;
        public GameObject m_WordPrefab;
    }
}
