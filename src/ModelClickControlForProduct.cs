/*
 * Turns short single-finger taps into product-specific reactions, chosen by the dreamBookMode
 * field. FingerGestures events are subscribed while the component is enabled, and a release of
 * finger 0 within 0.4 seconds reaches TouchUpEvent. That method raycasts the tap, first through
 * uiCamera for the audio button and then through the main camera for models. It passes the hit
 * object's name to the controller for each matching mode, and otherwise sends a plain screen-click
 * message. The mode blocks are separate ifs, so a mode that matches more than one block runs each
 * of them in order. In the encyclopedia mode, Update and TouchUpEvent share a timer and two flags
 * that hide the UI tip after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;


/// <summary>
/// 模型点击物体
/// 现在需求，控制不同的产品的模型点击效果不一样
/// </summary>

public class ModelClickControlForProduct : MonoBehaviour {
    /// <summary>
    /// When false, finger releases are ignored and TouchUpEvent is never reached from gestures.
    /// </summary>
    public bool canClickModel = true;
    public bool canTap;

    /// <summary>
    /// Picks which branches of TouchUpEvent run; the DIY check reads the mode on
    /// GameGlobal.m_gamecontrol instead.
    /// </summary>
    public DreamBookModes dreamBookMode;

    /// <summary>
    /// Camera used only to look for the AudioPlayUI object before any model is picked.
    /// </summary>
    public Camera uiCamera;

    /// <summary>
    /// Object hit by the latest model raycast, or null on a miss; cleared by resetModelUITip.
    /// </summary>
    private GameObject selection;

    /// <summary>
    /// Seconds counted in Update once both flags are set; set back to zero on every
    /// encyclopedia-mode tap.
    /// </summary>
    private float timeDown;

    /// <summary>
    /// Set by an encyclopedia-mode tap on a hotspot collider, and set by a tap elsewhere; counting
    /// starts only after both kinds of tap have happened.
    /// </summary>
    private bool isClickModel;
    private bool isClickScreen;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update() {

        if (isClickModel && isClickScreen)
        {
            timeDown += Time.deltaTime;

            // Once past five seconds the tip is hidden again on every later frame until
            // resetModelUITip clears the flags.
            if (timeDown > 5.0f)
            {
                ModelUIControl.Instance.hideUITip();
            }
        }

    }

    /// <summary>
    /// Returns the tip timer and both flags to their start state, so counting waits again for one
    /// tap of each kind.
    /// </summary>
    public void resetModelUITip() {
        timeDown = 0;
        isClickModel = false;
        isClickScreen = false;
        selection = null;
    }



    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps a disabled component from receiving
    /// gesture events.
    /// </summary>
    private void OnEnable()
    {
    
        FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
        FingerGestures.OnFingerUp += FingerGestures_OnFingerUp;
        FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;

    }

    private void OnDisable()
    {

        FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
        FingerGestures.OnFingerUp -= FingerGestures_OnFingerUp;
        FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;

    }

  /// <summary>
  /// Casts a ray from the main camera through the screen point and returns the collider's object
  /// for the nearest hit, or null when nothing is hit.
  /// </summary>
  public GameObject PickObject(Vector2 screenPos)
  {
    Ray ray = Camera.main.ScreenPointToRay(screenPos);
    RaycastHit hit;

    if (Physics.Raycast(ray, out hit))
    {
     return  hit.collider.gameObject;
    }
    return null;
  }

  /// <summary>
  /// Same pick as PickObject but through uiCamera, so the result depends on that camera's view.
  /// </summary>
  public GameObject PickObjectByUICamera(Vector2 screenPos) {
    Ray ray = uiCamera.ScreenPointToRay(screenPos);
    RaycastHit hit;

    if (Physics.Raycast(ray, out hit)) {
      return hit.collider.gameObject;
    }
    return null;
  }

  /// <summary>
  /// 推针模式 手按下屏幕的时候
  /// </summary>
   /// <param name="fingerIndex"></param>
    /// <param name="fingerPos"></param>
    private void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {

        // only left finger (index = 0)
        if (fingerIndex != 0)
            return;
    }

    /// <summary>
    /// 手离开屏幕时
    /// </summary>
    /// <param name="fingerIndex"></param>
    /// <param name="fingerPos"></param>
    private void FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {

        // only left finger (index = 0)
        if (fingerIndex != 0)
            return;

       // Only finger 0 gets this far; the 0.4 second limit below keeps long presses from counting
       // as clicks.
       Debug.Log("====FingerGestures_OnFingerUp===="); 
         
        //只有手指按下时间小于 0.4秒
        if (canClickModel && timeHeldDown < 0.4f)
            TouchUpEvent(fingerPos);
    }

    private void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {

       Debug.Log("====FingerGestures_OnFingera====tap  tap   tap  tap"); 

        if(tapCount==1){}
    }

/// <summary>
/// Zeroes the tip timer and picks under the finger, but neither tag branch does anything further.
/// </summary>
private   void TouchDownEvent(Vector2 fingerPos) {

        timeDown = 0;
    
    GameObject picked = PickObject(fingerPos);

    if (picked != null) {
      if (picked.tag == "OnLineButton") {
      }
      else if (picked.tag == "CustomButton") {
        
      }
    }

  }

  /// <summary>
  /// 模型点击事件
  /// </summary>
  /// <param name="fingerPos"></param>
  public void TouchUpEvent(Vector2 fingerPos) {


    // Panorama state, magic-mirror mode and panorama-book mode all end here before any model pick
    // is made.
    if (GameGlobal.isPanoMode) {

      return;
    }

    //魔镜书
    if (dreamBookMode.Equals(DreamBookModes.MagicMirrorMode)) {
        GameInteraction.MsgClickScreenEvent ();
        return;
    }

    //全景书
    if (dreamBookMode.Equals(DreamBookModes.PanoramaBookMode)) {

            return;
    }

    //-----------百科邀请函(只有产品名为百科邀请函的产品需要播放音频)--------------
    GameObject noticeUI = PickObjectByUICamera(fingerPos);

    // A hit on the AudioPlayUI object plays the marker audio and ends the tap, so it takes
    // precedence over any model behind it.
    if (noticeUI != null && noticeUI.name.Equals("AudioPlayUI")) {

      GameGlobal.m_baikebookcontrol.PlayMarkerAudio();

      return;
    }

    //-----------------------------------------------------------------------------

    selection =PickObject(fingerPos);


    //推针模式（动作）
    if (GameGlobal.m_gamecontrol.dreamBookMode.Equals (DreamBookModes.DIY) && selection != null) {

      // Requires the picked object to have a parent and a grandparent; disabling its BoxCollider
      // afterwards keeps later raycasts from hitting it and replaying the effect.
      if (selection.transform.parent.parent.tag.Equals ("ShenDeng")) {

        selection.transform.FindChild ("Alading").GetComponent<ParticleSystem> ().Play ();
        selection.transform.GetComponent<BoxCollider> ().enabled = false;
        GameGlobal.m_gamecontrol.ShowBook ();
            }

    }

    //--------------------------------------







    //绘本类
    if (dreamBookMode.Equals(DreamBookModes.DrawBooksMode)) {
            // Hits go to the draw-book controller; names equal to TheCollider then skip the screen
            // click, while any other hit or a miss sends it and turns immersion off.
            if (selection != null) {

                GameGlobal.m_drawbookcontrol.DrawBookTouchModelEvent(selection);

                if (!selection.name.Equals("TheCollider"))
                {
                    GameInteraction.MsgClickScreenEvent();
                    GameInteraction.MsgImmersionModel(false);
                }

            }
            else {
                GameInteraction.MsgClickScreenEvent();
                GameInteraction.MsgImmersionModel(false);
            }
        }

    //--------------------------------------

    //4D
    if (dreamBookMode.Equals(DreamBookModes.FourDExperienceMode)) {
            if (selection != null) {
                GameGlobal.m_fourdexperiencecontrol.TouchModelColliderEventFourDExperience(selection.name);

                GameGlobal.m_vxmlparse.NewTouchEvent(selection.name);

                // Names containing this fragment count as hotspot colliders: the controller gets
                // them, but no screen click or immersion change follows.
                if (!selection.name.Contains("ollider"))
                {

                    GameInteraction.MsgClickScreenEvent();
                    GameInteraction.MsgImmersionModel(false);
                }

            }
            else
            {

                GameInteraction.MsgClickScreenEvent();
                GameInteraction.MsgImmersionModel(false);
            }

        }

    //--------------------------------------
    //拼图
    if (dreamBookMode.Equals(DreamBookModes.PuzzleMode)) {
            // Unlike the other modes, the puzzle branch sends only the screen click and leaves
            // immersion unchanged.
            if (selection != null) {
                GameGlobal.m_puzzlecontrol.PuzzleTouchModelEvent(selection.name);

                if (!selection.name.Contains("ollider"))
                {

                    GameInteraction.MsgClickScreenEvent();
                }
            }
            else
            {
                GameInteraction.MsgClickScreenEvent();
            }
        }

    //-----------淘宝机智卡拼图--------------------
    if (dreamBookMode.Equals(DreamBookModes.TaoBaoCardMode)) {
            // Same handling as the puzzle branch, routed to the card puzzle controller.
            if (selection != null) {
                GameGlobal.m_taobaocardmodelcontrol.PuzzleTouchModelEvent(selection.name);

                if (!selection.name.Contains("ollider"))
                {
                    GameInteraction.MsgClickScreenEvent();
                }
            }
            else {

                GameInteraction.MsgClickScreenEvent();

            }
        }

    //--------------百科图书---------------
    if (dreamBookMode.Equals(DreamBookModes.BaiKeBookMode)) {

      // Each tap restarts the five-second countdown that Update runs.
      timeDown = 0;

      if (selection != null) {
        GameGlobal.m_baikebookcontrol.BaiKeBookTouchModelEvent(selection.name);

                // A non-collider hit shows the tip and marks a screen tap; a collider hit hides
                // the tip and marks a model tap.
                if (!selection.name.Contains("ollider")) {

                    ModelUIControl.Instance.showUITip();
          GameInteraction.MsgClickScreenEvent();
          GameInteraction.MsgImmersionModel(false);
          isClickScreen = true;
        }
        else {

          ModelUIControl.Instance.hideUITip();
          isClickModel = true;
        }
      }
      else {

        // A miss counts as a screen tap just like a non-collider hit.
        ModelUIControl.Instance.showUITip(); GameInteraction.MsgClickScreenEvent();
        GameInteraction.MsgImmersionModel(false);
        isClickScreen = true;
      }


    }
    //-------------------------------------
    //课程表
    if (dreamBookMode.Equals (DreamBookModes.ClassScheduleMode)) {
            // Hits go to the class schedule controller, with the same collider rule as the other
            // modes.
            if (selection != null) {
                GameGlobal.m_classschedulecontrol.ClassScheduleTouchModelEvent (selection.name);

                if (!selection.name.Contains ("ollider")) {

                    GameInteraction.MsgClickScreenEvent ();
                    GameInteraction.MsgImmersionModel (false);
                }
            } else {

                GameInteraction.MsgClickScreenEvent ();
                GameInteraction.MsgImmersionModel (false);
            }
        }

    //---------------------------------------



    //----------动态模型类、课件类、定制类--------------
    if (dreamBookMode.Equals (DreamBookModes.CustomBooksMode) || dreamBookMode.Equals (DreamBookModes.CourseWareMode) || dreamBookMode.Equals (DreamBookModes.WordRecognitionModeForBtnList)) {
      // On a hit every mode here notifies the vxml parser and the cut-out logic, with a
      // mode-specific handler only for courseware and custom books.
      if (selection != null) {
        GameGlobal.m_vxmlparse.TouchModelColliderEvent (selection.name);

        if (dreamBookMode.Equals (DreamBookModes.CourseWareMode))
          GameGlobal.m_courseWareControl.TouchModelColliderEventMHS (selection.name);
        else if (dreamBookMode.Equals (DreamBookModes.CustomBooksMode))
          GameGlobal.m_gamecontrol.TouchModelColliderEventMHS (selection.name);

        GameGlobal.m_gamecontrol.TouchModelCutOut (selection);

        // Online and custom buttons are kept out of the screen click so pressing them does not
        // leave the current view.
        if (!selection.name.Contains ("ollider") && !selection.tag.Equals ("OnLineButton") && !selection.tag.Equals ("CustomButton")) {
          GameInteraction.MsgClickScreenEvent ();
          GameInteraction.MsgImmersionModel (false);
        }


                //在线图片
                if (selection.tag == "OnLineButton" || selection.tag == "CustomButton") {
          // The first five characters of a button's name select its resource type and the rest is
          // its URL, so names shorter than five characters throw here; for example "videoABC"
          // gives type 0 and URL "ABC".
          string typePrefix = selection.name.Substring (0, 5);
          int type = -1;

          Debug.Log("===btn click===");


          // An unmatched prefix leaves type at -1, which then follows the non-model path below.
          switch (typePrefix) {
            case "video":
              type = 0;
              break;
            case "audio":
              type = 1;
              break;
            case "model":
              type = 2;
              break;
            case "links":
              type = 3;
              break;
            case "image":
              type = 4;
              break;
            case "3dvdo":
              type = 5;
              break;
            case "couwa":
              type = 6;
              break;
            case "games":
              Debug.Log("=    games.name ===");
              type = 7;
              break;
            case "custo":
              Debug.Log("=    custo.name ===");
              type = 8;
              break;
            case "anima":
              Debug.Log("=    anima.name ===");
              type = 9;
              break;
            case "jsxfm":
              Debug.Log("=    jsxfm.name ===");
              type = 10;
              break;
                    }

          //在线资源的完整URL
          string resourceUrl = selection.name.Substring (5, selection.name.Length - 5);

          Vector3 position = selection.transform.position;

          //添加摇一摇控件
          GameGlobal.m_gamecontrol.yaoyiyaoUI.SetActive (false);
          // The shake control is turned off for every button and turned back on only for types 0,
          // 3 and 4 outside the button-list word mode.
          GameGlobal.m_yaoyiyaoscript.reset (false);

          GameInteraction.MsgActiveResetButton ();
                    if (type == 0 || type == 3 || type == 4) {
                        if (!GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
                        {
                            GameGlobal.m_gamecontrol.yaoyiyaoUI.SetActive(true);
                            GameGlobal.m_yaoyiyaoscript.reset(true);
                        }
                        else {
                            Debug.Log("no goal");
                        }
          }

                    // In the button-list word mode, video, audio, link and image buttons mark a
                    // resource as shown.
                    if (type == 0 || type == 1 || type == 3 || type == 4) {

                        if (GameGlobal.m_gamecontrol.dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList)) {
                            GameGlobal.m_gamecontrol.isShowRes = true;
                        }
                    }

                    //选中音频播放动画　音频含背景音乐

                    if (type != 2) {
            // Stopping every record-button animation before starting the coroutine leaves only the
            // tapped audio button animating.
            if (type == 1)                         {
                            StopPlayAudioAnimation();
                            Debug.Log("=555=");
              StartCoroutine (PlayAudioAnimation (selection) );                      
                        } else {
                            Debug.Log("=666=");
                            StopPlayAudioAnimation();
            }


            if (selection.tag == "OnLineButton") {
                            GameGlobal.m_vxmlparse.ReadButtonURL(type, resourceUrl, position, true);
            } else if (selection.tag == "CustomButton") {
                            //定制包卡片

                            Debug.Log("====CustomButton===");
                            GameGlobal.m_vjsonparse.ReadCustomButtonURL (type, resourceUrl,position,true);

            }
                        
          // Runs for every non-model type, after the button's URL has been handed to the matching
          // parser.
          GameGlobal.m_gamecontrol.resetModelPath ();
          }
          else {
                        //模型
                        Debug.Log("=777=");
                        // Model buttons only stop audio animations; only the online kind loads its
                        // URL, so a custom model button does nothing more.
                        StopPlayAudioAnimation();

            if (selection.tag == "OnLineButton") {
                            Debug.Log("==ModelClickControlForProduct==模型的按钮=");
              GameGlobal.m_vxmlparse.ReadButtonURL (type, resourceUrl, position, true);

                         
            }
          }


        }

      }
      else {

        GameInteraction.MsgClickScreenEvent ();
        GameInteraction.MsgImmersionModel (false);

      }

    }
      //----------------------6--------------

      if (dreamBookMode.Equals(DreamBookModes.WordRecognitionMode) || dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList))
      {

          // Button-list word mode also matched the branch above, so a hit runs both handlers; the
          // buttons that branch left out of the screen tap stay out of it here.
          if (selection != null)
          {
              GameGlobal.m_fourdexperiencecontrol.TouchModelColliderEventFourDExperience(selection.name);
              // In the button-list word mode the same button exclusion as above applies, and
              // NewTouchEvent runs after the screen click either way.
              if (!selection.name.Contains("ollider") && !(dreamBookMode.Equals(DreamBookModes.WordRecognitionModeForBtnList) && (selection.tag.Equals("OnLineButton") || selection.tag.Equals("CustomButton"))))
              {
                  GameInteraction.MsgClickScreenEvent();
                  GameInteraction.MsgImmersionModel(false);
              }

              GameGlobal.m_vxmlparse.NewTouchEvent(selection.name);
          }
          else
          {

              // A miss in either word mode sends the screen click and turns immersion off.
              GameInteraction.MsgClickScreenEvent();
              GameInteraction.MsgImmersionModel(false);

          }

      }
      //----------------------------------
  }

    /// <summary>
    /// 改变按钮贴图
    /// </summary>
    /// <param name="model"></param>
    /// <param name="index">0：点击按钮 1：重置按钮</param>
    private void ChangeButtonTex(GameObject model, int index)
    {
        //      1.3改变贴图
        if (index == 0)
        {
            // Index 0 expects the model to have at least one child; a null SetUITextures is
            // skipped.
            SetUITextures setTexs = model.transform.GetChild(0).GetComponent<SetUITextures>();
            if (setTexs != null)
            {
                setTexs.SetPressTexture();
            }

            AudioSource audio = model.GetComponent<AudioSource>();
            if (audio != null)
            {
                // Stopping first makes the click sound restart from the beginning even if it is
                // still playing.
                audio.Stop();
                audio.Play();
            }
        }
        // Index 1 sets the click texture on the first child of each object tagged OnLineButton;
        // any other index changes nothing.
        if (index == 1)
        {
            //设置重置按钮  
            GameObject[] onLinebtnLst = GameObject.FindGameObjectsWithTag("OnLineButton");
            foreach (GameObject onLineBtn in onLinebtnLst)
            {

                SetUITextures setTexs = onLineBtn.transform.GetChild(0).GetComponent<SetUITextures>();
                if (setTexs != null)
                {
                    setTexs.SetClickTexture();

                }
            }
        }
    }

    /// <summary>
    ///播放音频中录音机转动的动画
    /// </summary>
    public IEnumerator PlayAudioAnimation(GameObject selection)
    {

          // Yielding an int waits one frame before the animation is enabled.
          yield return 10;
         GameObject  recordButton = selection.transform.GetChild(0).gameObject;

          // The record button is the selection's first child, and its animation sits on that
          // button's own first child when there is one.
          if (recordButton.transform.childCount > 0)
          {
             UIAnimation  recordAnimation = recordButton.transform.GetChild(0).GetComponent<UIAnimation>();
             recordAnimation.enabled = true;
          }

        // Runs whether or not an animation was found.
        GameGlobal.m_onlineButtonController.Stop ();
    }

    /// <summary>
    ///停止录音机转动的动画
    /// </summary>
    public void StopPlayAudioAnimation()
    {
        Debug.Log("==StopPlayAudioAnimation==");
        // Only active objects carrying the tag are found, and each of them must have a UIAnimation
        // component.
        GameObject[] recordButtonLst = GameObject.FindGameObjectsWithTag("RecordButton");

        if (recordButtonLst != null && recordButtonLst.Length!=0)
        {
            foreach (GameObject  recordButton in recordButtonLst)
            {

                UIAnimation uianimation = recordButton.GetComponent<UIAnimation>();
                uianimation.enabled = false;
                Debug.Log("to do ///");
            }
            // The online button controller is reset only when at least one record button was
            // found.
            GameGlobal.m_onlineButtonController.ResetPlay();
        }
    }


}
