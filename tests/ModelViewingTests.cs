/*
 * Covers how models are viewed: 4D models standing free of the page, custom-book models that leave
 * their page and return to it, and gestures, gyro turns, drawing-book capture, orientation and
 * camera switches. Sessions also use answer (a host reply), drag, drag2, pinch and gyro, and one
 * test sets Input touches and steps frames itself. Open sets the host's AR-camera reply and then
 * loads the book, and Show4D shows the lion through ShowFourDModelDetailEvent. FourD always reads
 * the model the 4D control holds at that moment. AssertNear compares vectors within 0.01.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class ModelViewingTests
{
    /// <summary>
    /// The AR-camera reply is set before the book loads.
    /// </summary>
    const string Open = "answer MsgGetIsARCamereOn True\nsend GameControl LoadBookMarker {\"book_id\":\"viewing\"}\n";
    const string Lion = "viewing/page1/lion5x_android.unity3d";
    const string Show4D = Open + "send GameControl ShowFourDModelDetailEvent " + Lion + "\nwait 0.2\n";

    /// <summary>
    /// The model is read fresh on each use, so it gives null once the 4D control has let go of the
    /// model.
    /// </summary>
    static GameObject FourD => GameGlobal.m_fourdexperiencecontrol.getFourDModelGameObject;

    /// <summary>
    /// The difference must be shorter than 0.01, and a failure prints both vectors.
    /// </summary>
    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + " but was " + actual);
    }

    [Fact]
    public void AFourDModelIsPlacedFreeOfThePageResetsAndBackRestoresTheBookMode()
    {
        // The 4D model sits at the scene root at (0, 0, 5), turned 180 degrees about y, with
        // gesture control.
        Session s = Host.Play(Show4D);
        GameObject lion = FourD;

        Assert.Equal(DreamBookModes.FourDExperienceMode, GameGlobal.m_gamecontrol.dreamBookMode);
        Assert.Null(lion.transform.parent);
        AssertNear(new Vector3(0, 0, 5), lion.transform.position);
        Assert.Equal(180f, lion.transform.eulerAngles.y, 1);
        Assert.NotNull(lion.GetComponent<GestureControlForARGyro>());

        // The model is moved to x 3 and doubled in size; ResetModelPosAndScale must bring back (0,
        // 0, 5) and scale one.
        lion.transform.position = new Vector3(3, 0, 5);
        lion.transform.localScale = Vector3.one * 2;
        s.RunAll("send GameControl ResetModelPosAndScale\n");
        AssertNear(new Vector3(0, 0, 5), lion.transform.position);
        AssertNear(Vector3.one, lion.transform.localScale);

        // Switching from offline to online returns both controls to CustomBooksMode, destroys the
        // model and resumes frame tracking.
        s.RunAll("send GameControl WhenSwitchOfflineToOnLine\n");
        Assert.Equal(DreamBookModes.CustomBooksMode, GameGlobal.m_gamecontrol.dreamBookMode);
        Assert.Equal(DreamBookModes.CustomBooksMode, GameGlobal.m_fourdexperiencecontrol.dreamBookMode);
        Assert.True(lion == null);
        Assert.True(Globals.TrackMgr.RunFrameTrack);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// The three preview and scan entries load a gestured model in 4D mode; ShowLittleGame uses the
    /// same control but adds no gestures and keeps the book mode.
    /// </summary>
    [Theory]
    [InlineData("ShowPreviewFourDModelDetailEvent " + Lion, true, DreamBookModes.FourDExperienceMode)]
    [InlineData("ShowPreviewCWFourDModelDetailEvent " + Lion, true, DreamBookModes.FourDExperienceMode)]
    [InlineData("ShowQrCodeScanningPreviewModel " + Lion, true, DreamBookModes.FourDExperienceMode)]
    [InlineData("ShowLittleGame viewing/page1/game_dzcbs.unity3d", false, DreamBookModes.CustomBooksMode)]
    public void EveryFourDEntryLoadsThroughTheFourDControl(string message, bool gestures, DreamBookModes mode)
    {
        Host.Run(Open + "send GameControl " + message + "\nwait 0.2\n");

        Assert.Null(FourD.transform.parent);
        Assert.Equal(gestures, FourD.GetComponent<GestureControlForARGyro>() != null);
        Assert.Equal(mode, GameGlobal.m_gamecontrol.dreamBookMode);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData("2", "$DATA/courseware/demo")]
    [InlineData("3", "$DATA/courseware/demo/NMLBundle/NmlBundle.unity3d")]
    public void APreviewOfType2Or3LoadsACoursewareFolderOrFile(string type, string path)
    {
        // The type is sent before the path. Type 2 takes a courseware folder and type 3 the bundle
        // file inside it, and both must end with an Actor/Model object.
        Host.Run("send GameControl ShowPreviewFourDModelDetailEventType " + type + "\nsend GameControl ShowPreviewFourDModelDetailEvent " + path + "\nwait 4\n");

        Assert.NotNull(GameObject.Find("Actor/Model"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AMissingBundleIsReportedAndDestroyFreesTheModel()
    {
        // A bundle that does not exist is reported with MsgMissingResources.
        Session s = Host.Play(Open + "send GameControl ShowFourDModelDetailEvent viewing/none.unity3d\nwait 0.2\n");
        Assert.Contains("  MsgMissingResources()", Host.Output.ToString());

        // A model loaded after the failure is then destroyed, which clears the control's model and
        // leaves canMove false.
        s.RunAll("send GameControl ShowFourDModelDetailEvent " + Lion + "\nwait 0.2\nsend GameControl DestroyFourDModel\n");
        Assert.Null(FourD);
        Assert.False(GameGlobal.canMove);
    }

    /// <summary>The page of books/viewing found (the test opens its lock) and its model button tapped.</summary>
    static Session PageModel(string before = "", bool gyro = true)
    {
        Session s = Host.Start(unlocked: true);
        // gyroBool is set before the book opens. before is placed between Open and the marker, and
        // tap 540 960 hits the page's model button.
        Camera.main.GetComponent<GyroGameUpdate>().gyroBool = gyro;
        s.RunAll(Open + before + "marker 0\nwait 0.2\ntap 540 960\nwait 0.2\n");
        return s;
    }

    [Theory]
    [InlineData(true, true)]
    [InlineData(false, true)]
    [InlineData(false, false)]
    public void ACustomBookModelWhosePageIsLostLocksToTheCameraOrGoesFreeAndComesBackOnThePage(bool lockWhenLost, bool gyro)
    {
        Session s = PageModel("", gyro);
        GameObject lion = GameGlobal.m_gamecontrol.customBookModelGameObject;
        // The model's setting is changed before the page is lost: lockWhenLost picks the branch,
        // and pos is where a locked model sits under the camera.
        MHS_Setting setting = lion.GetComponent<MHS_TOUCHEVENT>().setting;
        setting.lockWhenLost = lockWhenLost;
        setting.pos = new Vector3(1, 0, 4);
        // The rotation the page gave is kept for the no-gyro case, where the model is expected to
        // keep it.
        Quaternion onPage = lion.transform.rotation;

        s.RunAll("lost 0\n");
        if (lockWhenLost)
        {
            Assert.Same(Camera.main.transform, lion.transform.parent);
            AssertNear(setting.pos, lion.transform.localPosition);
        }
        else
        {
            // With gyro the model takes its 4D pose facing the camera; without it stays as the page showed it.
            Assert.Null(lion.transform.parent);
            Assert.Equal(gyro ? 180f : onPage.eulerAngles.y, lion.transform.eulerAngles.y, 1);
            // isNormalToFourDMode is expected true only when there is no gyro.
            Assert.Equal(!gyro, lion.GetComponent<GestureControlForARGyro>().isNormalToFourDMode);
        }

        // Whichever branch it took, the model returns under LoadModel at the local origin when the
        // page is found again.
        s.RunAll("marker 0\nwait 0.2\n");
        Assert.Equal("LoadModel", lion.transform.parent.name);
        AssertNear(Vector3.zero, lion.transform.localPosition);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ASuperColorEggModelLostOnGyroCountsItsViewPointsForTheHost()
    {
        // The host says super colour eggs; the lion is shown in 4D and switched back online before
        // the page model is tapped.
        Session s = PageModel("answer MsgIsSuperColorEggs True\nsend GameControl ShowFourDModelDetailEvent " + Lion +
            "\nwait 0.2\nsend GameControl WhenSwitchOfflineToOnLine\n");
        GameObject lion = GameGlobal.m_gamecontrol.customBookModelGameObject;

        // Losing the page adds MultiViewControl, tells the host there are 2 view points and leaves
        // the model at the root.
        s.RunAll("lost 0\n");
        Assert.NotNull(lion.GetComponent<MultiViewControl>());
        Assert.Contains("  MsgShowMultiViewButton(2)", Host.Output.ToString());
        Assert.Null(lion.transform.parent);
    }

    [Fact]
    public void GesturesTurnZoomWithinTheClampAndMoveTheModelOutOfViewWhereArrowsAndTheBubbleShow()
    {
        Session s = Host.Play(Show4D);
        GameObject lion = FourD;
        float yaw = lion.transform.eulerAngles.y;

        // A 500 px one-finger drag must turn the model by more than 10 degrees.
        s.RunAll("drag 300 900 800 900\n");
        Assert.True(Mathf.Abs(Mathf.DeltaAngle(yaw, lion.transform.eulerAngles.y)) > 10);

        // Three spreading pinches must leave the scale between 1.5 and 3, and three closing
        // pinches between 0.5 and 0.9.
        s.RunAll("pinch 540 960 100 1000\npinch 540 960 100 1000\npinch 540 960 100 1000\n");
        Assert.InRange(lion.transform.localScale.x, 1.5f, 3f);
        s.RunAll("pinch 540 960 1000 100\npinch 540 960 1000 100\npinch 540 960 1000 100\n");
        Assert.InRange(lion.transform.localScale.x, 0.5f, 0.9f);

        // Two-finger drags push the model past x 5, out of view, so the right arrow sphere shows
        // and the reset bubble is requested.
        s.RunAll("drag2 540 960 1060 960\ndrag2 540 960 1060 960\nwait 0.2\n");
        Assert.True(lion.transform.position.x > 5);
        Assert.True(GameObject.Find("ModelPosTips/SphereRight") != null);
        Assert.Contains("  MsgNeedDisplayResetBubble()", Host.Output.ToString());

        // Resetting removes the arrow and hides the bubble.
        s.RunAll("send GameControl ResetModelPosAndScale\nwait 0.2\n");
        Assert.Null(GameObject.Find("ModelPosTips/SphereRight"));
        Assert.Contains("  MsgHideResetBubble()", Host.Output.ToString());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void APinchZoomsAModelFromTheScaleItStartedAt()
    {
        Session s = Host.Play(Show4D);
        // A bare object at scale 2 with gesture control shows that a pinch from 100 to 140 px
        // grows the scale from 2, not from 1.
        GameObject model = new GameObject("Model");
        model.transform.localScale = Vector3.one * 2;
        model.AddComponent<GestureControlForARGyro>();
        s.RunAll("pinch 540 960 100 140\n");
        Assert.InRange(model.transform.localScale.x, 2f, 2.4f);

        // In super-4D mode the pinch scales ModelNode, and a second pinch goes on from there.
        s = Host.Play("answer MsgIsSuperColorEggs True\n" + Show4D + "pinch 540 960 100 1000\n");
        Transform node = GameObject.Find("ModelNode").transform;
        float zoomed = node.localScale.x;
        s.RunAll("pinch 540 960 100 140\n");
        Assert.InRange(node.localScale.x, zoomed, zoomed + 0.4f);
    }

    [Fact]
    public void TwoFingersHeldStillAfterAMoveLeaveTheModelWhereTheMoveTookIt()
    {
        Session s = Host.Play(Show4D);
        Vector3 moved = Vector3.zero;
        for (int frame = 0; frame < 10; frame++)
        {
            // Two fingers go down, move 60 px right over three frames and hold still.
            float x = 440 + 20 * Mathf.Min(frame, 3);
            // The fingers stay 200 px apart, so the move is not read as a pinch.
            Input.SetTouches(new Touch { fingerId = 0, position = new Vector2(x, 960) }, new Touch { fingerId = 1, position = new Vector2(x + 200, 960) });
            EngineHost.Step();
            // In frames 0 to 3, x goes 440, 460, 480, 500; frame 4 is the first still frame, and
            // the five after it must not move the model.
            if (frame == 4)
            {
                moved = FourD.transform.position;
            }
        }
        Assert.True(moved.x > 0.1f);
        AssertNear(moved, FourD.transform.position);
    }

    [Fact]
    public void TurningThePhoneTurnsTheCameraOffTheModelUntilTheFourDViewEnds()
    {
        Session s = Host.Play(Show4D);
        // A 60 degree gyro turn about y turns the camera off the model and requests the reset
        // bubble.
        s.RunAll("gyro 0 60 0\nwait 0.2\n");
        Assert.Equal(60f, Quaternion.Angle(Quaternion.identity, Camera.main.transform.rotation), 1);
        Assert.Contains("  MsgNeedDisplayResetBubble()", Host.Output.ToString());

        // Destroying the 4D model turns the camera back to identity.
        s.RunAll("send GameControl DestroyFourDModel\n");
        Assert.Equal(0f, Quaternion.Angle(Quaternion.identity, Camera.main.transform.rotation), 1);
    }

    [Fact]
    public void WithoutGyroscopeAJoystickGamesCameraTurnsWithOneFinger()
    {
        Session s = Host.Start();
        Camera.main.GetComponent<GyroGameUpdate>().gyroBool = false;
        // With gyroBool off, the joystick game adds CamCtrlForAnd and a 500 px drag turns the
        // camera more than 30 degrees.
        s.RunAll(Open + "send GameControl LoadABBtnGame viewing/page1/game_dzcbs.unity3d\nwait 0.2\ndrag 300 900 800 900\n");

        Assert.NotNull(Camera.main.GetComponent<CamCtrlForAnd>());
        Assert.True(Quaternion.Angle(Quaternion.identity, Camera.main.transform.rotation) > 30);
    }

    [Theory]
    [InlineData(0, 67.5f)]
    [InlineData(1, 0f)]
    public void TheGestureModeDecidesWhetherOneFingerTurnsTheModel(int mode, float turn)
    {
        Session s = Host.Play(Show4D);
        // The mode is switched before the two-finger move, so the move does not reset it.
        FourD.GetComponent<GestureControlForARGyro>().switchGestureMode(mode);
        // A two-finger move keeps the mode's rule; a turn is 0.15 degrees a pixel of the drag after it starts.
        s.RunAll("drag2 540 960 640 960\n");
        Quaternion before = FourD.transform.rotation;

        s.RunAll("drag 300 900 800 900\n");
        // Mode 0 turns 67.5 degrees, which is 450 px at 0.15 degrees a pixel, so the 500 px drag
        // from 300 to 800 counts from 50 px in.
        Assert.Equal(turn, Quaternion.Angle(before, FourD.transform.rotation), 0.5f);
    }

    /// <summary>
    /// Loads the drawing book and reports its page found in the same session text.
    /// </summary>
    const string DrawBook = "send GameControl LoadBookMarker {\"book_id\":\"drawbook\"}\nmarker 0\n";

    [Theory]
    [InlineData(620, true)]
    [InlineData(660, false)]
    public void ADrawingBookPageIsCapturedOnlyAfterFifteenFramesWithAllCornersInTheImage(double right, bool captured)
    {
        Session s = Host.Start(Host.CopyOfBook("drawbook"));
        // The page corners are given clockwise from the top left, and only the right edge moves;
        // at 660 a corner falls outside the image.
        TrackerHost.SetCorners(20, 20, right, 20, right, 460, 20, 460);
        // 0.4 s is too early for fifteen frames, and by 0.3 s more a page whose corners stayed in
        // has saved two images.
        s.RunAll(DrawBook + "wait 0.4\n");
        Assert.Empty(TrackerHost.SavedImages);

        s.RunAll("wait 0.3\n");
        Assert.Equal(captured ? 2 : 0, TrackerHost.SavedImages.Count);
    }

    [Fact]
    public void ADrawnPageBecomesItsTexturedModelThatPlaysGoesFreeWhenLostAndResetsAfterItsWait()
    {
        Session s = Host.Start(Host.CopyOfBook("drawbook"));
        // By 1.8 s one of the first three sounds is playing.
        s.RunAll(DrawBook + "wait 1.8\n");
        Assert.Contains(GameGlobal.m_soundcontrol.sounds.Take(3), sound => sound.isPlaying);
        s.RunAll("marker 0\nwait 1\n");
        GameObject model = GameGlobal.m_drawbookcontrol.getModel;
        Transform body = model.transform.GetChild(0);
        // Once found, the drawn model sits under LoadModel, textured 768 px wide from the
        // modelTexture.jpg the capture saved first.
        Assert.Equal("LoadModel", model.transform.parent.name);
        Assert.Equal(768, body.GetComponent<Renderer>().material.mainTexture.width);
        Assert.EndsWith("page1/modelTexture.jpg", TrackerHost.SavedImages[0]);

        // The model's group animated, with audio: leaving it lets its button, the model, jump.
        body.gameObject.AddComponent<Animator>();
        body.gameObject.AddComponent<PlayAudioControl>();
        Animation jump = model.AddComponent<Animation>();
        jump.clip = new AnimationClip { name = "Jump", length = 1 };
        GameControlForProduct product = GameGlobal.m_gamecontrol.GetComponent<GameControlForProduct>();
        // Clicking the body makes it the drawing control's model transform, and leaving plays the
        // Jump clip.
        product.ModelButtonClickEvent(body.gameObject);
        Assert.Same(body, GameGlobal.m_drawbookcontrol.getModelTran4Me);
        product.ModelLeaveButtonClickEvent();
        s.RunAll("wait 0.1\n");
        Assert.True(jump.isPlaying);

        Animation animation = body.GetComponent<Animation>();
        animation.clip = new AnimationClip { name = "Dance", length = 1 };
        // A tap on the model plays its body's Dance clip; losing the page frees it at the root
        // with FourDExperienceModelControl.
        s.RunAll("tap 540 960\nlost 0\n");
        Assert.True(animation.isPlaying);
        Assert.Null(model.transform.parent);
        Assert.NotNull(model.GetComponent<FourDExperienceModelControl>());

        // The model must still exist after 5.5 s and be gone a second later, and
        // MsgSetCurMarkerIndex(-1) must be the last output line.
        s.RunAll("wait 5.5\n");
        Assert.True(model != null);
        s.RunAll("wait 1\n");
        Assert.True(model == null);
        Assert.EndsWith("  MsgSetCurMarkerIndex(-1)", Host.Output.ToString().TrimEnd());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData("MsgChangeToLandScape", true, false)]
    [InlineData("MsgGetOfflineOritation Landscape", true, true)]
    [InlineData("MsgGetOfflineOritation Portrait", false, false)]
    [InlineData("MsgChangeToLandScape\nsend GameControl MsgChangeToPortrait", false, false)]
    public void TheHostsOrientationLaysTheTipUIOutAndRestartsTheModelsUI(string message, bool landscape, bool resumedLandscape)
    {
        Session s = Host.Play("screen 720 1280\n" + Show4D);
        Transform ui = FourD.GetComponentInChildren<UIController>().transform;
        // The model's UI is scaled to 5 first, so its reset can be seen.
        ui.localScale = Vector3.one * 5;

        s.RunAll("send GameControl " + message + "\n");
        Assert.Equal(landscape, Screen.width > Screen.height);
        Assert.Equal(landscape, Camera.main.GetComponent<GyroGameUpdate>().isAlreadyLandScape);
        // 720 x 1280 over 640 x 960: 1.125 across, 1.333 along; landscape scales by 1.125 x 1.5.
        Assert.Equal(landscape ? 480 * 1.125f * 1.5f : 480 * 1.125f, GameObject.Find("TipUI").transform.localScale.x, 2);
        // In either orientation the model's UI is reset to 720/1080 of one.
        AssertNear(Vector3.one * (720 / 1080f), ui.localScale);

        // resumeOritation goes back to what the host's offline orientation asked for.
        s.RunAll("send GameControl resumeOritation\n");
        Assert.Equal(resumedLandscape, Screen.width > Screen.height);
    }

    [Fact]
    public void TheFrontCameraMirrorsTheImageAndACameraThatIsOffShowsTheNoCameraView()
    {
        // The front camera switch makes one tracker switch, mirrors the image and sets the camera
        // material's _YAxis to 1.
        Session s = Host.Play("send GameControl MsgFrontCameraSwitch\n");
        Assert.Equal(1, TrackerHost.CameraSwitchCount);
        Assert.Equal(1, TELLALORFunctionS.mirroring);
        Assert.True(GameObject.Find("SDK").GetComponent<TrackerOptions>().trackOptions.MIRROR);
        Assert.Equal(1f, GameGlobal.m_gamecontrol.cameraShowMat.GetFloat("_YAxis"));

        // Wake, close background and close recognition cause no further camera switch; they hide
        // the background and stop frame tracking.
        s.RunAll("send GameControl MsgWake_Book\nsend GameControl MsgCloseCamBg\nsend GameControl MsgCloseRecFunc\n");
        Assert.Equal(1, TrackerHost.CameraSwitchCount);
        Assert.False(GameObject.Find("CameraBg").GetComponent<Renderer>().enabled);
        Assert.False(Globals.TrackMgr.RunFrameTrack);

        s.RunAll("send GameControl MsgOpenCamBg\nsend GameControl MsgOpenRecFunc\n");
        Assert.True(Globals.TrackMgr.RunFrameTrack);
        Assert.True(GameObject.Find("CameraBg").GetComponent<Renderer>().enabled);
        // JudgetCameraisOpen and showNoCameraLog hide the background again and ask the host for
        // the no-camera dialog.
        s.RunAll("send GameControl JudgetCameraisOpen\nsend GameControl showNoCameraLog\n");
        Assert.False(GameObject.Find("CameraBg").GetComponent<Renderer>().enabled);
        Assert.Contains("  MsgShowNoCameraDialog()", Host.Output.ToString());
    }
}
