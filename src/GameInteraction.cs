/*
 * Forwards game events and queries from Unity scripts to the hosting Android activity over JNI.
 * Start on any attached instance fetches the current activity from Unity's player class into the
 * single static field that the Msg methods share. Most methods then call the Java method of the
 * same name and pass their arguments through; a few call Java methods with different names. Until
 * that field is set, each guarded Java call is skipped and query methods return fallbacks such as
 * 0, false, 1, an empty string or "Portrait". MsgGetCommonPathPrefix bypasses the field and reads
 * a Java static directly, and MsgImmersionModel also inspects a scene object.
 */
#region using

using UnityEngine;

#endregion using

public class GameInteraction : MonoBehaviour
{
    #region member variable

    /// <summary>
    /// Activity reference shared by every static method here. It stays null until some instance's
    /// Start assigns it, and a later Start on another instance just overwrites it.
    /// </summary>
    private static AndroidJavaObject sAndroidJavaObject = null;

    #endregion member variable

    #region member method

    //游戏加载完毕，调用安卓代码移除UnityView
    public static void MsgRemoveGameLoadingView()
    {
        Debug.Log("====MsgRemoveGameLoadingView====");
        // Both this log and the timing call run before the null guard, so they fire even when no
        // activity is set yet.
        AndroidDebug.ShowDebugTime(Time.realtimeSinceStartup, "注册完毕");
        // The same guard recurs in each forwarding method: calling through a null reference before
        // Start would throw, so the call is dropped instead.
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgRemoveGameLoadingView");
        }
    }

    /// <summary>
    /// Only a removal is sent for this view, and this class keeps no flag for it, so repeated calls
    /// all reach Java.
    /// </summary>
    public static void MsgRemoveCWModelLoadingView()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgRemoveCWModelLoadingView");
        }
    }

    /// <summary>
    /// Paired with MsgRemoveModelLoadingView below. The two share no state here, so keeping show
    /// and hide calls balanced is left to the callers.
    /// </summary>
    public static void MsgShowModelLoadingView()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowModelLoadingView");
        }
    }

    public static void MsgRemoveModelLoadingView()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgRemoveModelLoadingView");
        }
    }

    public static void MsgShowScanView()
    {
        if (sAndroidJavaObject != null)
        {
        }
    }

    public static void MsgRemoveScanView()
    {
        if (sAndroidJavaObject != null)
        {
        }
    }

    /// <summary>
    /// The index goes out as a Java int with no range check on this side, so negative or
    /// out-of-range values reach the activity unchanged.
    /// </summary>
    public static void MsgSetCurMarkerIndex(int index)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgSetCurMarkerIndex", index);
        }
    }

    /// <summary>
    /// Same shape as MsgSetCurMarkerIndex but it targets the download index, a separate Java
    /// method, so setting one does not set the other.
    /// </summary>
    public static void MsgSetDownloadMarkerIndex(int index)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgSetDownloadMarkerIndex", index);
        }
    }

    /// <summary>
    /// Unity builds the JNI signature from the argument types, here (int, String, String, float,
    /// float). Changing any parameter type or their order changes which Java method is looked up.
    /// </summary>
    public static void MsgBtnClick(int btnType, string btnId, string url, float posX, float posY)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgBtnClick", btnType, btnId, url, posX, posY);
        }
    }

    public static void MsgChangeReadPercent(string actionID)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgChangeReadPercent", actionID);
        }
    }

    /// <summary>
    /// QR and barcode results travel through separate Java methods, so a caller must pick the one
    /// that matches the kind of code it decoded.
    /// </summary>
    public static void MsgSendQRCode(string QRCode)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgSendQRCode", QRCode);
        }
    }

    public static void MsgSendBarcodeCode(string barCode)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgSendBarcodeCode", barCode);
        }
    }

    public static void MsgStopAllAudio()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgStopAllAudio");
        }
    }

    /// <summary>
    /// Sends the collider's ID and then its name, both as strings. Swapping them would not fail,
    /// since both are strings, but they would reach Java reversed.
    /// </summary>
    public static void MsgModelColliderTouchEvent(string colliderId, string colliderName)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgModelColliderTouchEvent", colliderId, colliderName);
        }
    }

    /// <summary>
    /// Show and remove for the train-marker loading view are separate calls with no shared flag, so
    /// a remove without a prior show is still forwarded.
    /// </summary>
    public static void MsgShowTrainMarkerLoading()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowTrainMarkerLoading");
        }
    }

    public static void MsgRemoveTrainMarkerLoading()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgRemoveTrainMarkerLoading");
        }
    }

    public static void MsgClickScreenEvent()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgClickScreenEvent");
        }
    }

    /// <summary>
    /// Returns the activity's int unchanged. With no activity it reports 0, which callers cannot
    /// tell apart from a real 0 answer.
    /// </summary>
    public static int MsgIfActiveThisBook()
    {
        if (sAndroidJavaObject != null)
        {
            // Call<int> requires the Java method to return int, because the generic type forms
            // part of the looked-up signature.
            int state = sAndroidJavaObject.Call<int>("MsgIfActiveThisBook");
            return state;
        }
        return 0;
    }

    public static void MsgGoToActiveView()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgGoToActiveView");
        }
    }

    /// <summary>
    /// The count is forwarded as an int; zero or negative counts are not filtered here.
    /// </summary>
    public static void MsgShowMultiViewButton(int multiViewCount)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowMultiViewButton", multiViewCount);
        }
    }

    public static void MsgHideGuideTip()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgHideGuideTip");
        }
    }

    /// <summary>
    /// The marker type is an int code forwarded as given; its meaning is decided by the receiver.
    /// </summary>
    public static void MsgTellDrawBooksModeMarker(int markerType)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgTellDrawBooksModeMarker", markerType);
        }
    }

    //涂鸦点读转离线识字
    public static void MsgWordRecognitionToOffline(int markerIndex)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgWordRecognitionToOffline", markerIndex);
        }
    }

    //涂鸦点读经规则验证为错误时显示离线识字提示
    public static void MsgShowWordRecognitionTip()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowWordRecognitionTip");
        }
    }

    /// <summary>
    /// Hides the tip shown by MsgShowWordRecognitionTip above; both are plain notifications with no
    /// return value.
    /// </summary>
    public static void MsgRemoveWordRecognitionTip()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgRemoveWordRecognitionTip");
        }
    }

    public static void MsgClickBackBtnWhenCustomBooksMode()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgClickBackBtnWhenCustomBooksMode");
        }
    }

    //发送站点录完成事件
    public static void MsgFinishRecording()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgFinishRecording");
        }
    }

    public static void MsgShowShareRecUnAvailableTip()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowShareRecUnAvailableTip");
        }
    }

    /// <summary>
    /// Takes its own marker index rather than reusing the one sent by MsgSetCurMarkerIndex, so the
    /// two can differ.
    /// </summary>
    public static void MsgPlayBaiKeAudio(int markerIndex)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgPlayBaiKeAudio", markerIndex);
        }
    }

    //重置随机模型，尽量不要重复
    public static int MsgGetRandomModelPathIndex()
    {
        if (sAndroidJavaObject != null)
        {
            // With no activity this returns 0 on every call, so callers then always get index 0
            // rather than a varied one.
            return sAndroidJavaObject.Call<int>("MsgGetRandomModelPathIndex");
        }
        return 0;
    }

    //开始返回，保证定格时返回是点击后就响应的，没有动画
    public static void MsgUnityBackStartBack()
    {
        // Sent at the start of a back action, before MsgUnityBackOk confirms it. Because these are
        // separate calls, Java sees the start even if no confirmation follows.
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgUnityBackStartBack");
        }
    }

    //点击返回，确定返回
    public static void MsgUnityBackOk()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgUnityBackOk");
        }
    }

    //显示安卓空空的导航栏（45dp）
    public static void MsgShowNavigationBar()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowNavigationBar");
        }
    }

    //隐藏安卓空空的导航栏 (0dp)
    public static void MsgDismissNavigationBar()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgDismissNavigationBar");
        }
    }

    public static void MsgShowPanoLoadingView()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowPanoLoadingView");
        }
    }

    /// <summary>
    /// markerId here is a string, unlike the int marker indexes used elsewhere in this class.
    /// </summary>
    public static void MsgChangePage(string markerId)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgChangePage", markerId);
        }
    }

    /// <summary>
    /// The bool maps to a Java boolean parameter, unlike MsgIsShowModel, which converts its flag to
    /// 1 or 0.
    /// </summary>
    public static void MsgSetOfflineOritationPortrait(bool isPortrait)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgSetOfflineOritationPortrait", isPortrait);
        }
    }

    //是否需要解密
    public static bool MsgNeedUnLockBook()
    {
        if (sAndroidJavaObject != null)
        {
            bool level = sAndroidJavaObject.Call<bool>("MsgNeedUnLockBook");
            return level;
        }
        // With no activity the book counts as not needing an unlock.
        return false;
    }

    //写入数据，显示解锁按钮名称
    public static void MsgWirteSecurityBookLockBtnName(string btnId)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgWirteSecurityBookLockBtnName", btnId);
        }
    }

    /// <summary>
    /// The argument is one string despite its name; whatever structure it encodes is left for the
    /// receiver to parse.
    /// </summary>
    public static void MsgShowSecurityTypeBookLoadingView(string loadingArray)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowSecurityTypeBookLoadingView", loadingArray);
        }
    }

    /// <summary>
    /// Same payload as the method above, sent to the panorama variant of the view.
    /// </summary>
    public static void MsgShowPanoSecurityTypeBookLoadingView(string loadingArray)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowPanoSecurityTypeBookLoadingView", loadingArray);
        }
    }

    /// <summary>
    /// Pause and resume are separate notifications. This class keeps no paused flag, so repeated
    /// pauses are each forwarded.
    /// </summary>
    public static void MsgPauseUnity()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgPauseUnity");
        }
    }

    public static void MsgResumeUnity()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgResumeUnity");
        }
    }

    public static void MsgUnityHideGroudShow()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgUnityHideGroudShow");
        }
    }

    public static void MsgUnityHideGroudHide()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgUnityHideGroudHide");
        }
    }

    public static void MsgSetHeadFooterVisibility(bool visible)
    {
        // The log runs before the guard, so the request appears in the log even when the activity
        // is missing.
        Debug.Log("==MsgSetHeadFooterVisibility==" + visible);
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgSetHeadFooterVisibility", visible);
        }
    }

    public static void MsgShowOperatinView(bool show)
    {
        Debug.Log("==MsgSetHeadFooterVisibility==" + show);
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowOperatinView", show);
        }
    }

    public static void MsgShowOperatinViewLand(bool show)
    {
        Debug.Log("==MsgShowOperatinViewLand==" + show);
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowOperatinViewLand", show);
        }
    }

    public static void MsgSetJumpToOffineBtnVisible(bool visible)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgSetJumpToOffineBtnVisible", visible);
        }
        // Unlike the neighbouring methods, the log comes after the Java call, so it is skipped if
        // that call throws.
        Debug.Log("==MsgSetJumpToOffineBtnVisible==" + visible);
    }

    /// <summary>
    /// Query with a false fallback. As with the other bool queries here, a missing activity cannot
    /// be told apart from a real false.
    /// </summary>
    public static bool MsgNeedCloseAntiAliasing()
    {
        if (sAndroidJavaObject != null)
        {
            return sAndroidJavaObject.Call<bool>("MsgNeedCloseAntiAliasing");
        }
        return false;
    }

    /// <summary>
    /// Tells Java which screenshot mode is active. MsgIsNewCwResetMode below reports the reset mode
    /// the same way, as a Java boolean.
    /// </summary>
    public static void MsgIsNewCwScreenShotMode(bool isNewCwScreenShotMode)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgIsNewCwScreenShotMode", isNewCwScreenShotMode);
        }
    }

    public static void MsgIsNewCwResetMode(bool isNewCwResetMode)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgIsNewCwResetMode", isNewCwResetMode);
        }
    }

    public static void MsgCanDoScreenShot()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgCanDoScreenShot");
        }
    }

    public static void MsgShowBookCover()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowBookCover");
        }
    }

    public static void MsgFinishActivity()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgFinishActivity");
        }
    }

    public static void MsgShowVideo(string url)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowVideo", url);
        }
    }

    public static string MsgGetCurrentBookName()
    {
        if (sAndroidJavaObject != null)
        {
            // The Java method called is getBookGuid rather than a Msg-prefixed name, so a rename
            // on the Java side must follow that name. An empty string comes back when no activity
            // is set.
            return sAndroidJavaObject.Call<string>("getBookGuid");
        }
        return string.Empty;
    }

    public static string MsgGetCurrentModelID()
    {
        if (sAndroidJavaObject != null)
        {
            // Likewise calls getCurrentModelID rather than a Msg-prefixed name, with an
            // empty-string fallback.
            return sAndroidJavaObject.Call<string>("getCurrentModelID");
        }
        return string.Empty;
    }

    public static bool MsgIsSuperColorEggs()
    {
        if (sAndroidJavaObject != null)
        {
            return sAndroidJavaObject.Call<bool>("MsgIsSuperColorEggs");
        }
        return false;
    }

    public static void MsgPutMagicLamp()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgPutMagicLamp");
        }
    }

    public static void MsgActiveResetButton()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgActiveResetButton");
        }
    }

    public static string MsgGetCommonPath()
    {
        if (sAndroidJavaObject != null)
        {
            return sAndroidJavaObject.Call<string>("MsgGetCommonPath");
        }
        // Empty string when no activity is set, so joining it with "a.png" yields just "a.png", a
        // relative name.
        return string.Empty;
    }

    public static string MsgGetCommonPathPrefix()
    {
        // Does not use the activity field, so it can run before Start: it opens a Java class by
        // name and reads its static COMMON_PATH string.
        AndroidJavaClass TELLALORConstant = new AndroidJavaClass("com.tellalor.oldapp.dreambook.constant.TELLALORConstant");
        string resPath = string.Empty;
        if (TELLALORConstant != null)
        {
            resPath = TELLALORConstant.GetStatic<string>("COMMON_PATH");
            // Dispose frees the JNI reference to the class once the value is read; resPath is a
            // managed string and stays valid afterwards.
            TELLALORConstant.Dispose();
        }
        return resPath;
    }

    public static void MsgShowAnserView()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowAnserView");
        }
    }

    public static void MsgDisActiveResetButton()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgDisActiveResetButton");
        }
    }

    public static float MsgGetMarkerSizeRatio()
    {
        if (sAndroidJavaObject != null)
        {
            float ratio = sAndroidJavaObject.Call<float>("MsgGetMarkerSizeRatio");
            // Each read is logged. With no activity the ratio is 0, so any size multiplied by it
            // becomes 0.
            Debug.Log("ratio=========" + ratio);
            return ratio;
        }
        return 0f;
    }

    public static void MsgIsScanMode()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgIsScanMode");
        }
    }

    /// <summary>
    /// MsgIsNoData and MsgIsData below are separate argument-less calls rather than one call with a
    /// flag, so the caller picks which state to report.
    /// </summary>
    public static void MsgIsNoData()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgIsNoData");
        }
    }

    public static void MsgIsData()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgIsData");
        }
    }

    public static bool MsgIsMarkerNotExist(int index)
    {
        if (sAndroidJavaObject != null)
        {
            bool isMarkerNotExist = sAndroidJavaObject.Call<bool>("MsgIsMarkerNotExist", index);
            Debug.Log("==MsgIsMarkerNotExist==" + isMarkerNotExist);
            return isMarkerNotExist;
        }
        // A missing activity answers false, meaning the marker is treated as existing.
        return false;
    }

    public static void MsgSetQueryMarkerIndex(int index)
    {
        if (sAndroidJavaObject != null)
        {
            // The query index has its own Java setter, separate from the current and download
            // indexes.
            sAndroidJavaObject.Call("MsgSetQueryMarkerIndex", index);
        }
    }

    public static void MsgSetLandscapeScanUIVisible()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgSetLandscapeScanUIVisible");
        }
    }

    public static void MsgShowDownloadingTips()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowDownloadingTips");
        }
    }

    //是否需要重新下载 0 需要重新下载 1不需要重新下载
    public static int MsgCheckFolderIsDownloadedAtIndex(int markerIndex)
    {
        if (sAndroidJavaObject != null)
        {
            return sAndroidJavaObject.Call<int>("MsgCheckFolderIsDownloadedAtIndex", markerIndex);
        }
        // Falls back to 1, which by the rule above means nothing is re-downloaded when the
        // activity is missing.
        return 1;
    }

    public static void MsgHideHeadViews()
    {
        // Logged before the guard; MsgShowHeadViews below reverses it without logging.
        Debug.Log("==MsgHideHeadViews==");
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgHideHeadViews");
        }
    }

    public static void MsgShowHeadViews()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowHeadViews");
        }
    }

    public static string MsgGetResStoreRootPath()
    {
        if (sAndroidJavaObject != null)
        {
            return sAndroidJavaObject.Call<string>("MsgGetResStoreRootPath");
        }
        return string.Empty;
    }

    public static bool MsgGetIsSmoothStyle()
    {
        if (sAndroidJavaObject != null)
        {
            bool isSmoothStyle = sAndroidJavaObject.Call<bool>("MsgGetIsSmoothStyle");
            Debug.Log("==MsgGetIsSmoothStyle==" + isSmoothStyle);
            return isSmoothStyle;
        }
        return false;
    }

    public static bool MsgGetIsARCamereOn()
    {
        if (sAndroidJavaObject != null)
        {
            // Both flag queries here log their answer and fall back to false, so without an
            // activity the reported camera state is off.
            bool isARCameraOn = sAndroidJavaObject.Call<bool>("MsgGetIsARCamereOn");
            Debug.Log("==MsgGetIsARCamereOn==" + isARCameraOn);
            return isARCameraOn;
        }
        return false;
    }

    public static void MsgShowNoCameraDialog()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowNoCameraDialog");
        }
    }

    public static void MsgSetResetType(int index)
    {
        if (sAndroidJavaObject != null)
        {
            // The reset type is an int forwarded unchecked.
            sAndroidJavaObject.Call("MsgSetResetType", index);
        }
    }

    public static bool MsgGetMarkerIsLocked(int markerIndex)
    {
        if (sAndroidJavaObject != null)
        {
            bool iResult = sAndroidJavaObject.Call<bool>("MsgGetMarkerIsLocked", markerIndex);
            return iResult;
        }
        // Without an activity every marker reads as unlocked.
        return false;
    }

    public static void MsgShowSimilarMarker(string str)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowSimilarMarker", str);
        }
    }

    public static void MsgHideSimilarMarker()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgHideSimilarMarker");
        }
    }

    public static void MsgPlayKnowledageVideo(string str)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgPlayKnowledageVideo", str);
        }
    }

    public static void MsgPlayKnowledageWebview(string str)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgPlayKnowledageWebview", str);
        }
    }

    /// <summary>
    /// 游戏摇杆导航开启
    /// </summary>
    public static void ShowJoystickNavi()
    {
        if (sAndroidJavaObject != null)
        {
            // The C# name drops the Msg prefix, but the Java method called keeps it.
            sAndroidJavaObject.Call("MsgShowJoystickNavi");
        }
    }

    /// <summary>
    /// 获取当前扫描方向 Protrait，Landscape
    /// </summary>
    public static string GetScanOritation()
    {
        if (sAndroidJavaObject != null)
        {
            return sAndroidJavaObject.Call<string>("GetScanOritation");
        }
        // With no activity the direction defaults to "Portrait"; callers comparing strings must
        // match that exact spelling.
        return "Portrait";
    }

    /// <summary>
    /// 操作模型是否显示
    /// </summary>
    public static void MsgIsShowModel(bool isShowModel)
    {
        Debug.Log("==MsgIsShowModel==" + isShowModel);
        if (sAndroidJavaObject != null)
        {
            // The flag is sent as int 1 or 0, not as a Java boolean, so the receiving Java method
            // takes an int. Passing the bool directly would look up a different signature.
            if (isShowModel)
            {
                sAndroidJavaObject.Call("MsgIsShowModel", 1);
            }
            else
            {
                sAndroidJavaObject.Call("MsgIsShowModel", 0);
            }
        }
    }

    public static void MsgIsJoystickGameModel(bool isJoystickGameModel)
    {
        if (sAndroidJavaObject != null)
        {
            // Same 1/0 encoding as MsgIsShowModel.
            if (isJoystickGameModel)
            {
                sAndroidJavaObject.Call("MsgIsJoystickGameModel", 1);
            }
            else
            {
                sAndroidJavaObject.Call("MsgIsJoystickGameModel", 0);
            }
        }
    }

    public static void MsgSetBackViewVisibility(int visibility)
    {
        if (sAndroidJavaObject != null)
        {
            // Visibility is an int passed through unchanged, unlike the bool flags elsewhere.
            sAndroidJavaObject.Call("MsgSetBackViewVisibility", visibility);
        }
    }

    public static string MsgGetBookCoverFloder()
    {
        if (sAndroidJavaObject != null)
        {
            return sAndroidJavaObject.Call<string>("MsgGetBookCoverFloder");
        }
        return string.Empty;
    }

    public static void MsgSendScanningData(string str)
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgSendScanningData", str);
        }
    }

    public static void MsgIsNewResetModel(bool isNewResetModel)
    {
        if (sAndroidJavaObject != null)
        {
            // Sent as a Java boolean, unlike the 1/0 ints of MsgIsShowModel.
            sAndroidJavaObject.Call("MsgIsNewResetModel", isNewResetModel);
        }
    }

    public static void MsgMissingResources()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgMissingResources");
        }
    }

    public static float MsgGetStatusBarHeight()
    {
        if (sAndroidJavaObject != null)
        {
            return sAndroidJavaObject.Call<float>("MsgGetStatusBarHeight");
        }
        // Read as a float. With no activity it is 0, so adding it to an offset leaves the offset
        // unchanged.
        return 0f;
    }

    public static void MsgHideToOffLineView()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgHideToOffLineView");
        }
    }

    public static void MsgShowToOffLineView()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowToOffLineView");
        }
    }

    public static void MsgReleaseCam()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgReleaseCam");
        }
    }

    public static void MsgShowBuiltInGameBtn()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowBuiltInGameBtn");
        }
    }

    public static void MsgHideBuiltInGameBtn()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgHideBuiltInGameBtn");
        }
    }

    public static void MsgShowModelOperationButton()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowModelOperationButton");
        }
    }

    public static void MsgHideModelOperationButton()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgHideModelOperationButton");
        }
    }

    //发送游戏数据到通讯基地  以便统计数据
    //type 1第一次扫描进入游戏 2 得奖页面  3重新扫描进入游戏 4返回游戏页面 5点击箭头按钮 6分享 7重新玩一次
    public static void MsgCollectLormeroData(int type)
    {
        Debug.Log("==MsgCollectLormeroData==");
        if (sAndroidJavaObject != null)
        {
            // The type code is forwarded unchecked, so values outside 1 to 7 reach Java as they
            // are.
            sAndroidJavaObject.Call("MsgCollectLormeroData", type);
        }
    }

    public static void MsgTakePicture()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgTakePicture");
        }
    }

    public static int Msgdp2px()
    {
        if (sAndroidJavaObject != null)
        {
            // Takes no input and returns the Java int result; 0 when no activity is set.
            return sAndroidJavaObject.Call<int>("Msgdp2px");
        }
        return 0;
    }

    //正常扫描提示toast
    public static void MsgShowARTipToast()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowARTipToast");
        }
    }

    public static void MsgPauseAudio()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgPauseAudio");
        }
    }

    //点击重置按钮出现重置气泡
    public static void MsgNeedDisplayResetBubble()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgNeedDisplayResetBubble");
        }
    }
    public static void MsgShowScanningCue()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowScanningCue");
        }

    }
    public static void MsgShowGestureCue()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgShowGestureCue");
        }
    }
    //隐藏气泡
    public static void MsgHideResetBubble()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgHideResetBubble");
        }
    }

    public static void MsgImmersionModel(bool enter)
    {
        Debug.Log("==MsgImmersionModel==");
        if (sAndroidJavaObject != null)
        {
            // The Java call comes before the scene check, and the check runs whether enter is true
            // or false.
            sAndroidJavaObject.Call("MsgImmersionModel", enter);
        }
        // Looks up NewCourseWarePage by name. When it is present and its horizontal knowledge
        // panel's UIMoveControl reports the landscape operation view as shown, that view is hidden
        // through MsgShowOperatinViewLand(false).
        if (GameObject.Find("NewCourseWarePage") != null)
        {
            // The object is found a second time here. The child path must exist and carry
            // UIMoveControl, otherwise the chained calls throw.
            if (GameObject.Find("NewCourseWarePage").transform.Find("HomePage_Horizontal/Panel_Knowledge_horizontal").GetComponent<UIMoveControl>().isShowOperatinViewLand)
            {
                MsgShowOperatinViewLand(false);
            }

        }

    }

    public static void MsgRemoveHandler()
    {
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgRemoveHandler");
        }
    }

    public static void MsgResetImmersionModel()
    {
        // Separate from MsgImmersionModel; it skips the scene check that method performs.
        if (sAndroidJavaObject != null)
        {
            sAndroidJavaObject.Call("MsgResetImmersionModel");
        }
    }


    #endregion member method

    #region unity method

    private void Awake()
    {

    }

    private void Start()
    {
        // Fetches Unity's player class and its static currentActivity, the Android activity
        // hosting the player. Until this has run once, each guarded method above skips its Java
        // call.
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        sAndroidJavaObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    #endregion unity method
}
