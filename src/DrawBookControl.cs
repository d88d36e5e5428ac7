/*
 * Drives the draw-book flow on the main-camera scene: it waits for a tracked marker to sit fully
 * inside the camera frame, captures the coloured page, and loads that marker's 3D model textured
 * with the capture. Tracker appear and disappear events enter through markerAppearControl and
 * markerDisappearControl, which act only while dreamBookMode is DrawBooksMode. Per-frame checks in
 * JudgeIfMarkerAllInScreen lead to CaptureNewMarker, then ReLoadModelMaterials,
 * TrainNewDrawBookMarker, ReloadDefaultModel, ReLoadModelFBX and LoadUThreeDModelDrawBook. The
 * reset coroutines and ResetWhenClick put the shared flags, markerId and the rotation baseline
 * back so the next scan starts clean.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class DrawBookControl : MonoBehaviour{

	private string bookName = string.Empty;
	/// <summary>
	/// Index of the marker the current scan or model belongs to; -1 means none, so the next
	/// appearing marker always counts as a different one.
	/// </summary>
	private int markerId = -1;
	private string newMarkerPath = string.Empty;
	private string newMarkerXMLPath = string.Empty;
	/// <summary>
	/// True while no draw-book model is loaded; LoadUThreeDModelDrawBook clears it and the reset
	/// paths set it again, and the wireframe-reset timers act only while it is false.
	/// </summary>
	private bool isResetWireframeMarker = true;
	/// <summary>
	/// Cleared by ReloadDefaultModel, so once loading starts a reappearing same marker no longer
	/// restarts the screen check and instead takes the 4D restore branch in markerAppearControl.
	/// </summary>
	private bool enableMarkerAppearEvent = true;
	/// <summary>
	/// Read at the end of LoadUThreeDModelDrawBook: while true the freshly loaded model is switched
	/// straight into 4D-experience mode through test(); a same-marker reappearance during loading
	/// sets it false.
	/// </summary>
	private bool enableResetModel = true;

	public GameObject floorPref;

	/// <summary>
	/// When true, losing the marker converts a loaded model to the 4D-experience setup and seeing
	/// the same marker again restores it; it also keeps LoadModel visible on loss unless a screen
	/// check is still pending.
	/// </summary>
	public bool isDrataToFun;
	public bool isFourDResetType;
	public bool isNeedSendIndex = true;

	private GyroGameUpdate m_gyrogameupdate;

	public string m_BookGUID = string.Empty;
	
	public DreamBookModes dreamBookMode;
	public bool isTracking;
	/// <summary>
	/// True from the moment a new marker is seen until the screen check reaches its threshold,
	/// meaning a model still has to be captured and loaded for markerId.
	/// </summary>
	private bool isResetGame;

	public string setBookName{ //set bookName for cross books mode
		get{
			return bookName;
		}
		set{
			bookName = value;
		}
	}

	private Texture2D selfTexture;

	private GameObject modelGameObject;

	public GameObject getModel{ //get the model for test mode
		get{
			return modelGameObject;
		}
	}

	/// <summary>
	/// The button group last clicked.
	/// </summary>
	public Transform getModelTran4Me{ get; private set; }

	private bool isAnimationAllStop;
	private bool isTouchModel;
	/// <summary>
	/// Count of consecutive screen checks with all corners inside the frame; any failing check sets
	/// it back to 0.
	/// </summary>
	private int judgeCount;

	private bool specialVersion;

	/// <summary>
	/// Marker yaw baseline; LateUpdate turns the model by the change from this value and then moves
	/// the baseline forward.
	/// </summary>
	private float markerEulerAngleY;
	private float markerEulerAngleYDelta;
	private float modelLocalAngleY;
	private bool isUpdateMarkerRotation;

	void Awake(){ 
		// Camera.main must carry GyroGameUpdate before Awake runs, since later scaling, loading
		// and 4D switching read its enabled and gyroBool without a null check.
		m_gyrogameupdate = Camera.main.GetComponent<GyroGameUpdate> ();
	}

	public void stopAllThread(){
		StopAllCoroutines ();
	}

	/// <summary>
	/// Keeps the loaded model turning with the physical marker once EnableRotateModelByMarker has
	/// set the baseline; it samples only on even frames and only in gyro mode.
	/// </summary>
	void LateUpdate(){
		//regular update
		if (isUpdateMarkerRotation) {//rotate when mark appear
			if (Time.frameCount % 2 == 0) {
				if (m_gyrogameupdate.gyroBool) {
					float curAngleY = Globals.TrackMgr.GetMarkerRotationY;
					// Example: baseline 30 and current marker yaw 35 give a delta of 5, the
					// model's local Y grows by 5 and the baseline becomes 35, so rotation is not
					// added twice.
					markerEulerAngleYDelta = curAngleY - markerEulerAngleY;
					if (modelGameObject != null) {
						modelGameObject.transform.localEulerAngles += new Vector3 (0, markerEulerAngleYDelta, 0);
					}
					markerEulerAngleY = curAngleY;
				}
			}
		}
	}

	void OnEnable ()
	{
		//add listeners
		TrackerEvents.WhenMarkerAppear += markerAppearControl;
		// Paired with OnDisable so a disabled component receives no tracker callbacks.
		TrackerEvents.WhenMarkerDisappear += markerDisappearControl;
	}

	void OnDisable ()
	{
		//remove listeners
		TrackerEvents.WhenMarkerAppear -= markerAppearControl;
		TrackerEvents.WhenMarkerDisappear -= markerDisappearControl;
	}

	/// <summary>
	/// Chooses between starting a fresh scan and restoring an existing model. A different marker
	/// always destroys the old model, resets state and starts the screen check; the same marker
	/// restarts the check only while isResetGame is still true, or, after loading has begun,
	/// restores the 4D model to normal.
	/// </summary>
	void markerAppearControl(TrackerMarker Marker){
		//DrawBooksMode circumstance
		//Marker appear callback
		if(dreamBookMode.Equals(DreamBookModes.DrawBooksMode)){
			GameInteraction.MsgHideGuideTip();
			if(isNeedSendIndex){//
				GameInteraction.MsgSetCurMarkerIndex(Marker.Index);
				Debug.Log("========drawbook====Marker.Index================"+Marker.Index);
			}
			isTracking = true;
			// Undoes the zero scale that markerDisappearControl may have applied to LoadModel.
			SwitchLoadModelScale(1);
			int markerIdTemp = Marker.Index;
			Debug.Log("===markerIdTemp==="+markerIdTemp);
			if(enableMarkerAppearEvent){//enable the event
				Debug.Log("========enableMarkerAppearEvent== true==============");
				if(markerId != markerIdTemp){//different marker
					GameInteraction.MsgHideResetBubble();
					Debug.Log("==ResetDrawBookMarkerWhenScanOtherMarkers=000=");
					StopLoadModelSuccessSound();
					// The reset coroutine destroys the old model right away but runs the rest of
					// its body a frame later, so the screen check started below does its first
					// pass before the reset has finished.
					StartCoroutine(ResetDrawBookMarkerWhenScanOtherMarkers());
					// markerId must be updated after starting the reset, because that coroutine
					// does not change it, and before the check, which ends by capturing and
					// loading for this id.
					markerId = markerIdTemp;//set Value
					isResetGame = true;
					StartCoroutine("JudgeIfMarkerAllInScreen"); //new judge
				}else{//marker is the same
					Debug.Log("==zzzzzzzzzz==");
					if(isResetGame){
						Debug.Log("==ResetDrawBookMarkerWhenScanOtherMarkers=ttt=");
						StartCoroutine(ResetDrawBookMarkerWhenScanOtherMarkers());
						StartCoroutine("JudgeIfMarkerAllInScreen");
					}
				}
			}else{
				if(markerId != markerIdTemp){//different marker
					GameInteraction.MsgHideResetBubble();
					Debug.Log("==ResetDrawBookMarkerWhenScanOtherMarkers=111=");
					StopLoadModelSuccessSound();
					StartCoroutine(ResetDrawBookMarkerWhenScanOtherMarkers());
					markerId = markerIdTemp;//set Value
					isResetGame = true;
					Debug.Log("==JudgeIfMarkerAllInScreen==");
					StartCoroutine("JudgeIfMarkerAllInScreen"); //new judge
				}else{
					Debug.Log("========enableMarkerAppearEvent== false=============="+Time.time);

					Debug.Log("===isDrataToFun==="+isDrataToFun);
					// markerId >= 0 makes sure a marker has actually been assigned before the
					// model is taken out of 4D mode.
					if(isDrataToFun && markerId >= 0){
						ResetFourDExperienceModelToNormal();
						}

					// Stops LoadUThreeDModelDrawBook from forcing 4D mode at the end of a load
					// that is still in progress.
					enableResetModel = false;
				}
			}
		}
	}

	/// <summary>
	/// Clears the previous model and scan state before a new marker is judged; it keeps markerId,
	/// which the caller sets, and puts a floor back under an empty LoadModel.
	/// </summary>
	public IEnumerator ResetDrawBookMarkerWhenScanOtherMarkers(){
		ModelOperate.Instance.DestroyModelMemory (modelGameObject);

		// Yielding a plain number suspends for a single frame, giving the model destroy one frame
		// to complete before tracking is switched.
		yield return 10;
		GameGlobal.m_mxrsdkfunction.SwitchToNormalTrackingModeForDrawBookScan();

		ResetFloor ();

		SwitchLoadModelScale(1);
		isAnimationAllStop = false;
		isResetWireframeMarker = true;
		isTouchModel = false;
		GameGlobal.m_switchtipui.SwitchTipUIS (0);

		judgeCount = 0;

		markerEulerAngleY = 0f;
		markerEulerAngleYDelta = 0f;
		modelLocalAngleY = 0f;
		isUpdateMarkerRotation = false;

		enableMarkerAppearEvent = true;
		enableResetModel = true;

		GameGlobal.m_gamecontrol.SetIsShowModel = false;

		GameInteraction.MsgShowOperatinView(false);

		this.dreamBookMode = DreamBookModes.DrawBooksMode;
		Debug.Log("ResetDrawBookMarkerWhenScanOtherMarkers resetFinished");
	}

	//Event when click
	public void ResetWhenClick(){
		// Returns to a ready-to-scan state without destroying anything: markerId -1 makes the next
		// appearance count as new, and both this component and the game control are put back into
		// DrawBooksMode.
		Debug.Log ("ResetWhenClick");
		isFourDResetType = true;
		isTracking = false;
		markerId = -1;
		isResetGame = false;

		Globals.TrackMgr.RunFrameTrack = true;

		enableMarkerAppearEvent = true;
		enableResetModel = true;

		this.dreamBookMode = DreamBookModes.DrawBooksMode;
		GameGlobal.m_gamecontrol.dreamBookMode = DreamBookModes.DrawBooksMode;
	}

	/// <summary>
	/// Defers the active-view message by one frame.
	/// </summary>
	public IEnumerator GoToActiveView(){
		yield return 1;
		GameInteraction.MsgGoToActiveView ();
	}

	/// <summary>
	/// On marker loss, the pending screen check is stopped by name, which works because it is
	/// always started with a string, and LoadModel is shrunk. A model that has already loaded is
	/// switched to 4D-experience mode when isDrataToFun is set.
	/// </summary>
	void markerDisappearControl(TrackerMarker Marker){
		//DrawBooksMode circumstance
		//Marker disappear callback
		if(dreamBookMode.Equals (DreamBookModes.DrawBooksMode)) {
			
			isTracking = false;
			StopCoroutine ("JudgeIfMarkerAllInScreen");
			judgeCount = 0;
			
			SwitchLoadModelScale(0);

			StartCoroutine(ResetTipUIS());

			//Take effect
			if (isDrataToFun && !isResetGame  && markerId >= 0)
			{
				NormalToFourDExperienceModel ();
			}
		}

	}


	/// <summary>
	/// Performs the same steps as markerDisappearControl, but without checking the mode, so it can
	/// be called directly.
	/// </summary>
	public void drawBookLostEvent(){
		//DrawBooksMode circumstance
		//Marker disappear callback
		
		isTracking = false;
		StopCoroutine ("JudgeIfMarkerAllInScreen");
		judgeCount = 0;
		
		SwitchLoadModelScale(0);
		
		StartCoroutine(ResetTipUIS());
		
		//Take effect
		if (isDrataToFun && !isResetGame && markerId >= 0)
		{
			NormalToFourDExperienceModel ();
		}
	}

	/// <summary>
	/// Hides the tip UI a frame later, and only when the tip renderer is still visible.
	/// </summary>
	private IEnumerator ResetTipUIS(){
		yield return 10;
		if(GameGlobal.tipUI.GetComponent<Renderer>().enabled == true){
			GameGlobal.m_switchtipui.SwitchTipUIS (0);
		}
	}

	/// <summary>
	/// Sends touches to the new-model-animation handler when that mode is active. Otherwise only a
	/// collider named TheCollider counts, and its parent must hold the DrawBookModelControl that
	/// plays the animation.
	/// </summary>
	public void DrawBookTouchModelEvent(GameObject selection){
		bool isNewModelAnimationMode = GameGlobal.m_gamecontrol.CheckIfNewModelAnimationMode ();

		if (isNewModelAnimationMode) {
			GameGlobal.m_gamecontrol.NewModelAnimationTouchEvent(selection.name);
		} else {
			//决定动画播放控制开始
			if (selection.name.Equals("TheCollider")) {
				isTouchModel = true;
				GameObject model = selection.transform.parent.gameObject;
				DrawBookModelControl m_drawbookmodelcontrol = model.GetComponent<DrawBookModelControl>();
				if(m_drawbookmodelcontrol != null){
					m_drawbookmodelcontrol.TouchModelEvent();
				}
				isAnimationAllStop = false;
			}
		}

	}

	/// <summary>
	/// A group clicked again changes nothing; another one becomes the open group and the drawing
	/// book marker's LINE_MOVE lets only its colliders answer.
	/// </summary>
	public void ModelBtnLeftClickEvent(GameObject buttonGroupRoot){
		// Compares transforms, so clicking the same root again skips the LINE_MOVE call; LINE_MOVE
		// receives the group by its object name.
		if (getModelTran4Me != buttonGroupRoot.transform) {
			getModelTran4Me = buttonGroupRoot.transform;
			GameGlobal.m_mxrsdkfunction.DrawBookMarker.GetComponent<LINE_MOVE> ().ButtonColliderController (buttonGroupRoot.name);
		}
	}

	//set animation stop sign
	public void SetIsAnimationAllStop(){
		// Marks animations as finished and clears the touch flag, which arms the check in
		// JudgeIfNeedToResetWireframeMarker.
		isAnimationAllStop = true;
		isTouchModel = false;
	}


	/// <summary>
	/// After 5 seconds, resets only when a model is loaded, its animations have finished and the
	/// marker is not tracked.
	/// </summary>
	public IEnumerator JudgeIfNeedToResetWireframeMarker(){
		yield return new WaitForSeconds(5f);
		if (!isResetWireframeMarker && isAnimationAllStop && !isTracking) {
			StartCoroutine (ResetWireframeDrawBookMarker ());
		}
	}

	/// <summary>
	/// After 6 seconds, resets only when a loaded model was never touched, its animations have not
	/// finished and the marker is not tracked.
	/// </summary>
	public IEnumerator JudgeIfNeedToResetWireframeMarkerBeforeTouch(){
		yield return new WaitForSeconds(6f);
		if (!isTouchModel && !isResetWireframeMarker && !isAnimationAllStop && !isTracking) {
			StartCoroutine (ResetWireframeDrawBookMarker ());
		}
	}

	//reset books event
	public IEnumerator ResetWireframeDrawBookMarker(){
		// Returns to scanning after a model was shown. It differs from
		// ResetDrawBookMarkerWhenScanOtherMarkers in clearing markerId and isResetGame, reporting
		// marker index -1, stopping marker-driven rotation before the switch to normal tracking,
		// and not restoring the floor.
		Debug.Log ("==ResetWireframeDrawBookMarker==");
		//stop sound
		StopLoadModelSuccessSound ();

		ModelOperate.Instance.DestroyModelMemory (modelGameObject);
		
		yield return 10;//update rhythm for android to destroy

		//使用6dof
		isUpdateMarkerRotation = false;
		GameGlobal.m_mxrsdkfunction.SwitchToNormalTrackingMode ();
		isTracking = false;
		markerId = -1;
		isResetGame = false;
		
		isAnimationAllStop = false;
		isResetWireframeMarker = true;
		isTouchModel = false;
		GameGlobal.m_switchtipui.SwitchTipUIS (0);
		
		judgeCount = 0;
		
		GameInteraction.MsgSetCurMarkerIndex(-1);

		markerEulerAngleY = 0f;
		markerEulerAngleYDelta = 0f;
		modelLocalAngleY = 0f;

		enableMarkerAppearEvent = true;
		enableResetModel = true;

		dreamBookMode = DreamBookModes.DrawBooksMode;
		Debug.Log("resetFinished");
	}

	/// <summary>
	/// Leaves draw-book mode completely: switching to CustomBooksMode makes both marker callbacks
	/// ignore events, all capture paths and the texture reference are cleared, and colour AR is
	/// turned on again.
	/// </summary>
	public IEnumerator DrawBookResetParameter(){ //DrawBookResetParameter
		Debug.Log ("==DrawBookResetParameter==");
		dreamBookMode = DreamBookModes.CustomBooksMode;
		ModelOperate.Instance.DestroyModelMemory(modelGameObject);//destroy 3D models

		isTracking = false;
		markerId = -1;
		bookName = string.Empty;
		isResetGame = false;
		selfTexture = null;
		modelGameObject = null;
		newMarkerPath = string.Empty;
		newMarkerXMLPath = string.Empty;

		isAnimationAllStop = false;
		isResetWireframeMarker = true;
		isTouchModel = false;
		GameGlobal.m_switchtipui.EnableUI (0);

		judgeCount = 0;

		Globals.TrackOptions.EnableIsColorAR (1);

		markerEulerAngleY = 0f;
		markerEulerAngleYDelta = 0f;
		modelLocalAngleY = 0f;

		enableMarkerAppearEvent = true;
		enableResetModel = true;

		StopLoadModelSuccessSound();

		isUpdateMarkerRotation = false;

		//iOS not destroy the floor
		ResetFloor ();//Restore from touch event

		// Normal tracking is switched on one frame after the model destroy and floor rebuild.
		yield return 5;
		
		GameGlobal.m_mxrsdkfunction.SwitchToNormalTrackingMode();	
	}

	//restore floor
	private void ResetFloor(){
		// Adds a floor only when LoadModel exists and has no children, so calling this again while
		// a floor or model is present adds nothing.
		GameObject loadModel = GameObject.Find("LoadModel");
		if(loadModel != null && loadModel.transform.childCount == 0){
			GameObject floor = ModelControl.modelInstantiate(floorPref);
			floor.name = "Floor";
			floor.transform.parent = loadModel.transform;
			
			floor.transform.localPosition = Vector3.zero;
			floor.transform.localEulerAngles = Vector3.zero;
			floor.transform.localScale = Vector3.one * 0.3f;
		}
	}

	/// <summary>
	/// Checks once per frame, by restarting itself, whether every marker corner lies within 0..640
	/// by 0..480, the same frame size passed to the capture call. After 15 consecutive passes it
	/// stops, hides the UI and starts capture; a failing pass resets the count.
	/// </summary>
	public IEnumerator JudgeIfMarkerAllInScreen(){
		Debug.Log ("==JudgeIfMarkerAllInScreen=isTracking=" + isTracking);
		Debug.Log ("==JudgeIfMarkerAllInScreen=isResetGame=" + isResetGame);
		// Ends without restarting once the marker is lost or the scan is complete, so a missed
		// StopCoroutine still ends the loop.
		if (isTracking && isResetGame) {
			vecPt2D cornersValue = Globals.TrackMgr.GetCornersTempValue;
		
			bool isAllInScreen = true;

			// An empty corner list leaves isAllInScreen true, so such a frame counts as a pass.
			for (int i=0;i<cornersValue.Count;i++) {
				double xTemp = cornersValue[i].x;
				double yTemp = cornersValue[i].y;
				if(xTemp>=0 && xTemp<=640){
					if(yTemp>=0 && yTemp<=480){
						isAllInScreen = true;
					}else{
						isAllInScreen = false;
						break;
					}
				}else{
					isAllInScreen = false;
					break;
				}
			}

			if(isAllInScreen){
				judgeCount += 1;

				SwitchFloorColor(1);

				// Example: passes 1 to 14 show tip 2 and retry after a frame; the 15th consecutive
				// pass (judgeCount 15) goes to capture, and any failure on the way restarts from
				// 0.
				if(judgeCount < 15){
					GameGlobal.m_switchtipui.SwitchTipUIS(2);

					yield return 1;
					StartCoroutine("JudgeIfMarkerAllInScreen");

				}else{//reload model
					// Cleared first so later marker-loss handling treats the scan as finished and
					// the loop does not restart.
					isResetGame = false;

					// With this local set to true, the message below sends 1 and the capture path
					// is taken.
					bool isWireframeMarker = true;
					GameGlobal.m_switchtipui.EnableUI(0);

					GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();

					//Send Message
					if(!isWireframeMarker){
						GameInteraction.MsgTellDrawBooksModeMarker(0);
					}else{
						GameInteraction.MsgTellDrawBooksModeMarker(1);				
					}
					
					if(specialVersion){
						CaptureNewMarker();
					}else{
						//出现UI
						GameInteraction.MsgShowTrainMarkerLoading();
						
						
						Debug.Log ("===出现训练markerUI==="+Time.time);
						// Marker-appear events stop reporting their index while the model for this
						// scan is being prepared.
						isNeedSendIndex = false;//不需要发送当前markerindex
						if(!isWireframeMarker){//非实物marker
							//直接读取默认模型进行display
							ReloadDefaultModel(0);
						}else{//实物marker
							CaptureNewMarker();
						}
					}
				}
			}else{
				// Colour 0 is used while a corner is outside the frame, and colour 1 is used while
				// all are inside.
				SwitchFloorColor(0);

				judgeCount = 0;
				yield return 1;
				StartCoroutine("JudgeIfMarkerAllInScreen");
				GameGlobal.m_switchtipui.SwitchTipUIS(1);
			}
		}
	}

	/// <summary>
	/// Tints the child named Floor under LoadModel; it does nothing when LoadModel, its children or
	/// the floor are missing, or when index is neither 0 nor 1.
	/// </summary>
	private void SwitchFloorColor(int index){
		GameObject loadModel = GameObject.Find("LoadModel");
		if(loadModel != null){
			Debug.Log("===SwitchFloorColor===111111");
			if(loadModel.transform.childCount > 0){
				Debug.Log("===SwitchFloorColor===2222");
				Transform floorTransform = loadModel.transform.FindChild("Floor");
				GameObject floor = floorTransform != null ? floorTransform.gameObject : null;
				if(floor != null){
						Debug.Log("===SwitchFloorColor===33333");
					if(index == 0){
						floor.GetComponent<Renderer>().material.SetColor("_Color", new Color(0.91764706f, 0.3372549f, 0.3372549f, 0.78431374f));
					}else if(index == 1){
						floor.GetComponent<Renderer>().material.SetColor("_Color", new Color(0f, 0.6784314f, 0.80784315f,  0.78431374f));
					}
				}
			}
		}
	}


	/// <summary>
	/// Index 1 always restores LoadModel to unit scale. Index 0 hides it only when the gyro
	/// component is disabled, and with isDrataToFun set only while a scan is still pending, so a
	/// loaded model stays visible for the 4D view.
	/// </summary>
	public void SwitchLoadModelScale(int index){
		GameObject loadModel = GameObject.Find("LoadModel");
		Debug.Log ("===SwitchLoadModelScale===zzzzzzz");
		if (loadModel != null) {
			Debug.Log ("===SwitchLoadModelScale===111111");
			if (index == 0) {//close
				if(!isDrataToFun){
					if (!m_gyrogameupdate.enabled) {
						loadModel.transform.localScale = Vector3.zero;
					}
				}else{
					if(isResetGame){
						if (!m_gyrogameupdate.enabled) {
							loadModel.transform.localScale = Vector3.zero;
						}
					}
				}
			} else if (index == 1) {
				loadModel.transform.localScale = Vector3.one;
			}
		}
	}

	/// <summary>
	/// Uses markerId to build the per-book paths for the captured marker image and model texture,
	/// then asks the native thread to save both images from the current camera frame and the
	/// marker's corner points. The texture is loaded later by ReLoadModelMaterials.
	/// </summary>
	private void CaptureNewMarker(){
		newMarkerPath = GameGlobal.defaultResourcePath + m_BookGUID + "/markers/markerTemp"+ markerId + ".jpg";
		// This path is stored for later use and is not passed to the save call here.
		newMarkerXMLPath = GameGlobal.defaultResourcePath + m_BookGUID + "/markers/markerTemp"+ markerId + ".jpg_Model3.tellalor";
		
		string markerIdName = GameGlobal.m_vxmlparse.GetMarkerIdName(markerId);
		string modelTexturePath = GameGlobal.defaultResourcePath + m_BookGUID + "/" + markerIdName + "/modelTexture.jpg";
		
		string newMarkerPathTemp = GameGlobal.appPath + newMarkerPath;
		string modelTexturePathTemp = GameGlobal.appPath + modelTexturePath;//jpg
		
		vecPt2D corners = Globals.TrackMgr.GetCornersTempValue;
		
		System.IntPtr imagePtr = milpc.MILThread_RequestImgPtrDirect ();
		
		Debug.Log ("=CaptureNewMarker==Time.time==111="+Time.time);
		// Arguments as passed: texture path and 768x768 size, corners, frame pointer, a 640x480
		// source, then marker path and 768x768 size.
		milpc.MILThread_SaveTexImg(modelTexturePathTemp,768,768, corners, imagePtr,640, 480, newMarkerPathTemp,768,768);
		Debug.Log ("=CaptureNewMarker==Time.time==222="+Time.time);
		
		StartCoroutine(ReLoadModelMaterials(modelTexturePath));
	}

	/// <summary>
	/// Waits a second for the saved texture file, then replaces any earlier selfTexture with it and
	/// continues to training. If the file is missing, nothing further happens and no model is
	/// loaded from here.
	/// </summary>
	public IEnumerator ReLoadModelMaterials(string modelTexturePath) {
		
		//latch 1 sec
		yield return new WaitForSeconds(1.0f);
		
		if (selfTexture != null) {
			Destroy (selfTexture);
			selfTexture = null;
		}
		
		string modelTexturePathTemp = string.Empty;
		modelTexturePathTemp = GameGlobal.appPath + modelTexturePath;
		
		Debug.Log("==modelTexturePathTemp=="+modelTexturePathTemp);
		
		if (File.Exists (modelTexturePathTemp)) {
			modelTexturePathTemp = "file://" + modelTexturePathTemp;
			WWW wwwTexture = new WWW (modelTexturePathTemp);
			yield return wwwTexture;		
			
			// The size given here does not limit the result, because LoadImageIntoTexture resizes
			// the texture to the loaded image.
			Texture2D texture = new Texture2D (1024, 1024, TextureFormat.RGB24, false);
			wwwTexture.LoadImageIntoTexture (texture);
			
			selfTexture = texture;
			
			Debug.Log ("=ReLoadModelMaterials==Time.time==="+Time.time);

			TrainNewDrawBookMarker();
		}
		
	}

	/// <summary>
	/// Passing 1 to ReloadDefaultModel keeps the texture just captured; only index 0 destroys
	/// selfTexture.
	/// </summary>
	public void TrainNewDrawBookMarker(){
		ModelOperate.Instance.DestroyModelMemory (modelGameObject);

		milpc.MILThread_SetNFTSize(20000, 0.7f);
		
		Globals.TrackOptions.EnableIsColorAR (0);
		GameGlobal.m_drawbookcontrol.ReloadDefaultModel (1); //01 judge to cal different tag version
	}

	/// <summary>
	/// Depends on newMarkerPath having been set by CaptureNewMarker; it hands that single image to
	/// online tracking one frame later.
	/// </summary>
	public IEnumerator TrainMarkerXML(){
		
		yield return 1;
		
		string[] nftMarkerPaths = new string[] { GameGlobal.appPath + newMarkerPath };
		GameGlobal.m_mxrsdkfunction.OnLineTrack(nftMarkerPaths,true);
	}

	/// <summary>
	/// Builds the two candidate asset-bundle paths for markerId. The first is the marker's folder
	/// bundle and the second comes from the XML model path or the custom resource store. Loading
	/// starts after the old model and UI are cleared.
	/// </summary>
	public void ReloadDefaultModel(int index){
		enableMarkerAppearEvent = false;
		if (index == 0) {//step 1
			if (selfTexture != null) {
				Destroy (selfTexture);
				selfTexture = null;
			}
		}

		//destroy model memory and show UI guides
		GameGlobal.m_mxrsdkfunction.DestroyUIAndModel ();

		ModelOperate.Instance.DestroyModelMemory (modelGameObject);

		GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl (3);
		
		string markerIdName = GameGlobal.m_vxmlparse.GetMarkerIdName(markerId);
		
		string modelPath = string.Empty;

		string modelPath2 = GameGlobal.m_vxmlparse.ReadDrawBookModelPathTempFromXML(markerIdName);

		// Below version 4, modelPath stays empty and modelPath2 is passed on unchanged from the
		// XML.
		if(GameGlobal.unityVersionValue >= 4f){
			modelPath = GameGlobal.defaultResourcePath + m_BookGUID + "/" + markerIdName + "/model" + GameGlobal.unityVersionInt + "x_android.unity3d";

				if(modelPath2.Length == 0){
					modelPath2 = string.Empty;
				}else{
					if(GameGlobal.m_gamecontrol.ResStore_Type.Equals("2")){//custom
						modelPath2 = GameInteraction.MsgGetResStoreRootPath() + "/" + GameGlobal.m_gamecontrol.ResStore_Path + "_0/customModel5x_android.unity3d";
						Debug.Log("====modelPath2==db=="+modelPath2);
					}else{
						// Example: an XML path /a/model.fbx with unityVersionInt 5 gives
						// defaultResourcePath + GUID + /a/model5x_android.unity3d.
						modelPath2 = GameGlobal.defaultResourcePath + m_BookGUID + modelPath2.Substring(0,modelPath2.LastIndexOf('.')) + GameGlobal.unityVersionInt + "x_android.unity3d";
					}
				}
		}

		StartCoroutine(ReLoadModelFBX(modelPath,modelPath2));
	}

	/// <summary>
	/// Removes the floor after a frame and loads the first bundle file that exists. The
	/// custom-store path is already complete and is not prefixed with appPath; if neither file
	/// exists, nothing is loaded.
	/// </summary>
	public IEnumerator ReLoadModelFBX(string modelPath,string modelPath2){
		yield return 5;

		//Destroy the floor
		GameObject floor = GameObject.Find ("Floor");
		if (floor != null) {
			Destroy (floor);
		}

		string modelPathTemp = GameGlobal.appPath + modelPath;
		string modelPathTemp2 = string.Empty;
		if(GameGlobal.m_gamecontrol.ResStore_Type.Equals("2")){
			modelPathTemp2 = modelPath2;
		}else{
			modelPathTemp2 = GameGlobal.appPath + modelPath2;
		}

		if(File.Exists(modelPathTemp)){
			yield return StartCoroutine(LoadUThreeDModelDrawBook(modelPathTemp));
		}else if(File.Exists(modelPathTemp2)){
			yield return StartCoroutine(LoadUThreeDModelDrawBook(modelPathTemp2));
		}

	}

	/// <summary>
	/// Switches to gyro tracking and loads the bundle through ModelOperate. It then places the
	/// model under LoadModel, adds gesture, animation and texture control, and ends in the
	/// model-shown state. If LoadModel is missing, the model is loaded but left unplaced and only
	/// the gesture cue is shown.
	/// </summary>
	private IEnumerator LoadUThreeDModelDrawBook(string modelPathTemp){
		//使用gyro tracker
		GameGlobal.m_mxrsdkfunction.SwitchToGyroTrackingMode ();
		
		//Load the gameObject
		yield return StartCoroutine (ModelOperate.Instance.LoadUThreeDModel (modelPathTemp));
		modelGameObject = ModelOperate.Instance.modelGameObject;

		GameGlobal.m_gamecontrol.setTouchModelRoot = modelGameObject;
		GameGlobal.m_gamecontrol.AddModelAnimationControl ();

		GameObject loadModel = GameObject.Find ("LoadModel");

		if (loadModel != null) {
			if(m_gyrogameupdate.gyroBool){//真3D滚屏模式
				modelGameObject.transform.parent = Camera.main.transform;
				// Parenting to the camera with Y 180 turns the model toward the camera; keeping
				// only the world yaw removes tilt before it is moved under LoadModel.
				modelGameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
				
				float angleY = modelGameObject.transform.eulerAngles.y;
				modelGameObject.transform.eulerAngles = new Vector3(0, angleY, 0);
				
				modelGameObject.transform.parent = loadModel.transform;
				modelGameObject.transform.localScale = Vector3.one;
				// Held at height 100 during setup and moved back to the origin after a frame, once
				// the child control is in place.
				modelGameObject.transform.localPosition = new Vector3 (0f,100f,0f);//change position

				modelGameObject.AddComponent<GestureControlForARGyro>();
				GestureControlForARGyro m_gesturecontrolforargyro = modelGameObject.GetComponent<GestureControlForARGyro>();
				m_gesturecontrolforargyro.switchGestureMode (1);
			}else{
				modelGameObject.transform.parent = loadModel.transform;
				modelGameObject.transform.localPosition = new Vector3 (0f,100f,0f);//change position
				modelGameObject.transform.localScale = Vector3.one;
				modelGameObject.transform.localEulerAngles = Vector3.zero;

				modelGameObject.AddComponent<GestureControlForARGyro>();
				GestureControlForARGyro m_gesturecontrolforargyro = modelGameObject.GetComponent<GestureControlForARGyro>();
				if(m_gesturecontrolforargyro != null){
					m_gesturecontrolforargyro.switchGestureMode (4);
				}
			}

			yield return 10;

			// Assumes the loaded model's first child holds the renderers that DrawBookModelControl
			// retextures.
			GameObject modelGameObjectChild = modelGameObject.transform.GetChild(0).gameObject;

			modelGameObjectChild.AddComponent<DrawBookModelControl>();
			
			if(selfTexture != null){
				DrawBookModelControl m_drawbookmodelcontrol = modelGameObjectChild.GetComponent<DrawBookModelControl>();
				if(m_drawbookmodelcontrol != null){
					m_drawbookmodelcontrol.ResetRendererMaterial(selfTexture);
				}
			}
			//change position
			modelGameObject.transform.localPosition = new Vector3 (0f,0f,0f);

			//remove ui
			GameInteraction.MsgRemoveTrainMarkerLoading();
			GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(1);

			StartCoroutine (PlayLoadModelSucessSound ());

			//MarkerIndex
			GameInteraction.MsgSetCurMarkerIndex(markerId);

			// From here the wireframe-reset timers and the 4D restore treat a model as loaded.
			isResetWireframeMarker = false;

			StartCoroutine ("EnableRotateModelByMarker");

			yield return new WaitForSeconds(0.01f);

			VideoPlaneControl.Instance.openOrCloseBg();
			
			StartCoroutine(GameGlobal.m_gamecontrol.ShowFingerUITip (modelGameObject, false, true));

			Debug.Log("========test================"+Time.time);
			Debug.Log("========enableMarkerAppearEvent=====222==========="+enableMarkerAppearEvent);
			// Unless a same-marker reappearance cleared the flag during loading, the model starts
			// in 4D-experience mode.
			if(enableResetModel){
				Debug.Log("========test======222=========="+Time.time);

				test();
			}

			GameGlobal.m_gamecontrol.SetIsShowModel = true;

			isFourDResetType = false;


		}
		
		Debug.Log("绘本手势提示");
		
		//摄像机help界面
		GameInteraction.MsgShowGestureCue();
	}

	/// <summary>
	/// Waits a second so the model settles, then records the current marker yaw as baseline, so
	/// LateUpdate turns the model only by later changes.
	/// </summary>
	private IEnumerator EnableRotateModelByMarker(){
		yield return new WaitForSeconds (1f);
		markerEulerAngleY = Globals.TrackMgr.GetMarkerRotationY;
		modelLocalAngleY = modelGameObject.transform.localEulerAngles.y;
		isUpdateMarkerRotation = true;
	}



	/// <summary>
	/// Stops sound indices 0 to 2, the same range PlayLoadModelSucessSound picks from.
	/// </summary>
	public void StopLoadModelSuccessSound(){
		for(int i=0; i<3; i++){
			GameGlobal.m_soundcontrol.soundStopByIndex(i);
		}
	}

	/// <summary>
	/// Random.Range with int bounds excludes the upper one, so one of indices 0, 1 or 2 plays a
	/// frame later.
	/// </summary>
	public IEnumerator PlayLoadModelSucessSound(){
		yield return 10;
		int randomValue = UnityEngine.Random.Range (0, 3);
		GameGlobal.m_soundcontrol.soundPlayByIndex (randomValue);
	}

	/// <summary>
	/// Switches gesture mode (0 with gyro, 3 plus the 4D flag without) and makes sure
	/// SetModelTransform exists. It adds a 4D control and initialises it according to gyro state.
	/// The NFT toggle runs even when no model is loaded.
	/// </summary>
	private void NormalToFourDExperienceModel(){
		if (modelGameObject != null) {

			if(m_gyrogameupdate.gyroBool){
				GestureControlForARGyro m_gesturecontrolforargyro = modelGameObject.GetComponent<GestureControlForARGyro>();
				if(m_gesturecontrolforargyro != null){
					m_gesturecontrolforargyro.switchGestureMode (0);
				}
			}else{
				GestureControlForARGyro m_gesturecontrolforargyro = modelGameObject.GetComponent<GestureControlForARGyro>();
				if(m_gesturecontrolforargyro != null){
					m_gesturecontrolforargyro.switchGestureMode (3);
					m_gesturecontrolforargyro.isNormalToFourDMode = true;
				}
			}

			SetModelTransform m_setmodeltransform = modelGameObject.GetComponent<SetModelTransform>();
			if(m_setmodeltransform == null){
				modelGameObject.AddComponent<SetModelTransform>();
				m_setmodeltransform = modelGameObject.GetComponent<SetModelTransform>();
			}

			// AddComponent adds another instance every time it runs, and GetComponent then returns
			// the first one found.
			modelGameObject.AddComponent<FourDExperienceModelControl>();
			FourDExperienceModelControl m_fourdexperiencemodelcontrol = modelGameObject.GetComponent<FourDExperienceModelControl>();
			if(m_fourdexperiencemodelcontrol != null){
				//初始化相关4d体验模型属性，以便复原
				if (m_gyrogameupdate.gyroBool) {
					m_fourdexperiencemodelcontrol.InitModelTransformRotAndScale();
				}else{
					m_fourdexperiencemodelcontrol.ARToFourDExperience();
				}
			}

		}
		VideoPlaneControl.Instance.openOrCloseNFT ();
	}


	/// <summary>
	/// Removes the 4D control and places the model back under LoadModel at the origin, using the
	/// same orientation and gesture modes (1 with gyro, 4 without) as the initial load.
	/// </summary>
	public void ResetFourDExperienceModelToNormal(){
		Debug.Log ("====ResetFourDExperienceModelToNormal====");
		if (modelGameObject != null) {

			Debug.Log ("====ResetFourDExperienceModelToNormal==modelGameObject != null==");

			GameObject loadModel = GameObject.Find("LoadModel");
			if(loadModel != null){
				FourDExperienceModelControl m_fourdexperiencemodelcontrol = modelGameObject.GetComponent<FourDExperienceModelControl>();
				if(m_fourdexperiencemodelcontrol != null){
					Destroy(m_fourdexperiencemodelcontrol);
				}

				if(m_gyrogameupdate.gyroBool){
					modelGameObject.transform.parent = Camera.main.transform;
					modelGameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
					
					float angleY = modelGameObject.transform.eulerAngles.y;
					modelGameObject.transform.eulerAngles = new Vector3(0, angleY, 0);
					
					modelGameObject.transform.parent = loadModel.transform;
					modelGameObject.transform.localPosition = Vector3.zero;

					GestureControlForARGyro m_gesturecontrolforargyro = modelGameObject.GetComponent<GestureControlForARGyro>();
					if(m_gesturecontrolforargyro != null){
						m_gesturecontrolforargyro.switchGestureMode (1);
					}
				}else{
					modelGameObject.transform.parent = loadModel.transform;
					modelGameObject.transform.localPosition = Vector3.zero;
					modelGameObject.transform.localEulerAngles = Vector3.zero;
					GestureControlForARGyro m_gesturecontrolforargyro = modelGameObject.GetComponent<GestureControlForARGyro>();
					if(m_gesturecontrolforargyro != null){
						m_gesturecontrolforargyro.switchGestureMode (4);
					}
				}

			}

		}
	}

	/// <summary>
	/// Reinitialises a present 4D control's transform data and then yields one frame.
	/// </summary>
	public IEnumerator resetModel(){
		FourDExperienceModelControl m_fourdexperiencemodelcontrol = modelGameObject.GetComponent<FourDExperienceModelControl>();
		if(m_fourdexperiencemodelcontrol != null){
			//初始化相关4d体验模型属性，以便复原
			m_fourdexperiencemodelcontrol.InitModelTransformRotAndScale();
		}
		yield return 1;
	}

	/// <summary>
	/// Puts a freshly loaded model into 4D-experience mode. It does the same as
	/// NormalToFourDExperienceModel, except that it always uses the gyro-style initialisation and
	/// does not add SetModelTransform or toggle NFT.
	/// </summary>
	public void test(){

		if (modelGameObject != null) {
			if (m_gyrogameupdate.gyroBool) {
				GestureControlForARGyro m_gesturecontrolforargyro = modelGameObject.GetComponent<GestureControlForARGyro> ();
				if (m_gesturecontrolforargyro != null) {
					m_gesturecontrolforargyro.switchGestureMode (0);
				}
			} else {
				GestureControlForARGyro m_gesturecontrolforargyro = modelGameObject.GetComponent<GestureControlForARGyro> ();
				if (m_gesturecontrolforargyro != null) {
					m_gesturecontrolforargyro.switchGestureMode (3);
					m_gesturecontrolforargyro.isNormalToFourDMode = true;
				}
			}
		}
		modelGameObject.AddComponent<FourDExperienceModelControl>();
		FourDExperienceModelControl m_fourdexperiencemodelcontrol = modelGameObject.GetComponent<FourDExperienceModelControl>();
		if(m_fourdexperiencemodelcontrol != null){
			//初始化相关4d体验模型属性，以便复原
			m_fourdexperiencemodelcontrol.InitModelTransformRotAndScale();
		}
		
	}

}
