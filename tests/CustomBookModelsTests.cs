/*
 * Drives the models sample book through scripted sessions and checks the resulting scene, the
 * shared GameGlobal controls and what the host was told in Host.Output. Each test opens the book,
 * has the page found with its lock opened, and then taps page buttons or sends GameControl
 * messages. Commands run in order, so each step sees the state the earlier ones left. Shown finds
 * active objects by name, ButtonsShown counts the online buttons still active, and Gyro reads
 * whether the camera's gyro update runs. Most tests end by checking that the engine recorded no
 * exceptions.
 */
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class CustomBookModelsTests
{
    /// <summary>
    /// Loads the models book; every page session starts with it so the book is open before marker 0
    /// is reported.
    /// </summary>
    const string Open = "send GameControl LoadBookMarker {\"book_id\":\"models\"}\n";
    // Screen positions of the page buttons of books/models (page (x, y) is 333 px a unit from the centre).
    const string Lion = "tap 340 1160\nwait 0.2\n", Link = "tap 540 960\nwait 0.2\n";

    /// <summary>The page of books/models found with its lock opened by the test (the program never opens it).</summary>
    static Session Page(string session, string dataRoot = null) => Host.Play(Open + "marker 0\nwait 0.2\n" + session, dataRoot, true);

    /// <summary>
    /// Returns null when no active object carries the name; when names repeat, the first active
    /// match found wins.
    /// </summary>
    static GameObject Shown(string name)
    {
        return Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    /// <summary>
    /// Unity finds only active objects by tag, so hidden or destroyed buttons are not counted;
    /// tests expect 0 once a model, game or video takes over.
    /// </summary>
    static int ButtonsShown()
    {
        return GameObject.FindGameObjectsWithTag("OnLineButton").Length;
    }

    /// <summary>
    /// Tests treat an enabled GyroGameUpdate on the main camera as the sign that the gyro view is
    /// on.
    /// </summary>
    static bool Gyro => Camera.main.GetComponent<GyroGameUpdate>().enabled;

    [Fact]
    public void AModelButtonShowsItsModelWhoseCollidersReachTheHostAndAfterBackTheSameButtonViewsItByGyro()
    {
        // Showing the lion removes the page buttons, so the second tap at 540 960 lands on the
        // model's collider and is reported as MsgModelColliderTouchEvent.
        Session s = Page(Lion + "tap 540 960\nwait 0.2\n");
        string output = Host.Output.ToString();
        GameObject lion = Shown("lion5x_android(Clone)");

        Assert.Contains("  MsgIsShowModel(1)", output);
        Assert.Equal("LoadModel", lion.transform.parent.name);
        Assert.Same(lion, GameGlobal.m_gamecontrol.customBookModelGameObject);
        Assert.NotNull(lion.GetComponent<GestureControlForARGyro>());
        Assert.True(MXRSDKFunction.isModelContainCollider);
        Assert.Equal(0, ButtonsShown());
        Assert.Contains("  MsgModelColliderTouchEvent(c1, LionCollider)", output);
        Assert.False(Gyro);

        // Back, then losing and refinding the page and tapping the same button, reuses the lion
        // already loaded (Assert.Same), and this time it is viewed with the gyro on.
        s.RunAll("send GameControl ResetParameterWhenBack\nlost 0\nmarker 0\nwait 0.2\n" + Lion);
        Assert.True(Gyro);
        Assert.Same(lion, Shown("lion5x_android(Clone)"));
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// Each row gives a tap position, the clone name, the expected parent (null for the scene
    /// root), whether the model gets gestures and gyro view, and its main texture width (0 for
    /// none).
    /// </summary>
    [Theory]
    [InlineData(540, 1160, "fox_cutout5x_android(Clone)", "LoadModel", true, false, 4)]
    [InlineData(740, 1160, "pond_plane5x_android(Clone)", "LoadModel", false, false, 0)]
    [InlineData(340, 760, "sky_sphere5x_android(Clone)", null, false, true, 0)]
    [InlineData(540, 760, "race_dzcbs5x_android(Clone)", null, false, true, 0)]
    public void EachKindOfModelButtonPlacesItsModelItsOwnWay(int x, int y, string model, string parent, bool gestures, bool gyro, int pageImageWidth)
    {
        Page($"tap {x} {y}\nwait 0.2");
        GameObject shown = Shown(model);
        // The first child renderer's material is read, so a model with no texture gives width 0;
        // the fox cutout expects a 4 px wide texture.
        Texture texture = shown.GetComponentInChildren<Renderer>().material.mainTexture;

        // Parent names are compared, so a model at the scene root compares as null.
        Assert.Equal(parent, shown.transform.parent == null ? null : shown.transform.parent.name);
        Assert.Equal(gestures, shown.GetComponent<GestureControlForARGyro>() != null);
        Assert.Equal(gyro, Gyro);
        Assert.Equal(pageImageWidth, texture == null ? 0 : texture.width);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// Back and ScanNow keep the model object but hide it; MsgResetModelWhenOnlyScanMode drops it
    /// and turns recognition back on.
    /// </summary>
    [Theory]
    [InlineData("ResetParameterWhenBack", true)]
    [InlineData("ScanNow", true)]
    [InlineData("MsgResetModelWhenOnlyScanMode", false)]
    public void BackFromAModelHidesItOrInScanOnlyModeDropsItAndRestartsRecognition(string message, bool kept)
    {
        Page(Lion + $"send GameControl {message}\nwait 0.6");
        GameObject lion = GameGlobal.m_gamecontrol.customBookModelGameObject;

        Assert.Contains("  MsgIsShowModel(0)", Host.Output.ToString());
        Assert.False(GameGlobal.m_gamecontrol.SetIsShowModel);
        // A kept row expects the model still referenced but not shown, and the scan-only row
        // expects the reference cleared.
        Assert.Equal(kept, lion != null);
        Assert.Null(Shown("lion5x_android(Clone)"));
        Assert.Equal(0, ButtonsShown());
        // Recognition is expected to run only in the row that drops the model.
        Assert.Equal(!kept, Globals.TrackMgr.RunRecognition);
        Assert.False(Gyro);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void LeavingAModelsAnimatedGroupJumpsItsButtonAndPutsThePageBack()
    {
        Session s = Page(Lion);
        GameObject lion = Shown("lion5x_android(Clone)");
        // The Body gets an Animator and PlayAudioControl and the model gets an Animation clip
        // named Jump, which is the setup under which leaving the group plays the jump.
        GameObject body = lion.transform.Find("Body").gameObject;
        body.AddComponent<Animator>();
        body.AddComponent<PlayAudioControl>();
        Animation jump = lion.AddComponent<Animation>();
        jump.clip = new AnimationClip { name = "Jump", length = 1 };

        // Clicking the body records it as the model button; the leave message then plays the clip
        // and clears both ReviewSingleBtnGameObj and modelButtonId.
        GameGlobal.m_gamecontrol.GetComponent<GameControlForProduct>().ModelButtonClickEvent(body);
        s.RunAll("send GameControl ModelLeaveButtonClickEvent\nwait 0.1");
        Assert.True(jump.isPlaying);
        Assert.Null(GameGlobal.m_mxrsdkfunction.ReviewSingleBtnGameObj);
        Assert.Equal(string.Empty, GameGlobal.m_gamecontrol.modelButtonId);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void BackHidesALittleGameOfThePageAndAnotherModelFreesIt()
    {
        // Tap 540 760 loads the race little game, and back hides it within the same session text.
        Session s = Page("tap 540 760\nwait 0.2\nsend GameControl ResetParameterWhenBack\n");
        GameObject game = GameGlobal.m_fourdexperiencecontrol.getFourDModelGameObject;
        Assert.Null(Shown("race_dzcbs5x_android(Clone)"));

        // Unity's == is used because the held reference becomes equal to null once the object is
        // destroyed, which Assert.Null would not see.
        s.RunAll("lost 0\nmarker 0\nwait 0.2\n" + Lion);
        Assert.True(game == null);
        Assert.NotNull(Shown("lion5x_android(Clone)"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AVideoPlaysLoopingOnAPlaneOnThePageUntilBackParksIt()
    {
        // PlayVideo puts the shared videoTrackingPlane under LoadModel and starts the file.
        Session s = Page("send GameControl PlayVideo /videos/fox.mp4\nwait 0.2");
        GameObject plane = GameGlobal.videoTrackingPlane;
        MoviePlayer player = plane.GetComponent<MoviePlayer>();

        Assert.Equal("LoadModel", plane.transform.parent.name);
        Assert.True(plane.activeInHierarchy && plane.GetComponent<Renderer>().enabled);
        Assert.Equal("/videos/fox.mp4", player.CurrentFile);
        Assert.Equal(0, ButtonsShown());
        // The player is stopped and one frame is stepped; it playing again shows that the video
        // loops.
        player.Stop();
        EngineHost.Step();
        Assert.True(player.isPlaying);

        // Back parks the plane under the main camera with its renderer off and playback stopped,
        // and it is not destroyed.
        s.RunAll("send GameControl ResetParameterWhenBack");
        Assert.Same(Camera.main.transform, plane.transform.parent);
        Assert.False(plane.GetComponent<Renderer>().enabled);
        Assert.False(player.isPlaying);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AModelNotDownloadedYetLoadsWhenTheHostHasDownloadedItsPage()
    {
        // The test works on a copy of the book so files can be added. Tap 740 760 asks for
        // bear5x_android, which is absent, so the host is told to show downloading tips.
        string root = Host.CopyOfBook("models");
        Session s = Page("tap 740 760\nwait 0.2", root);
        Assert.Contains("  MsgShowDownloadingTips()", Host.Output.ToString());
        // Copying the lion bundle under the bear's name makes the file present as if downloaded.
        File.Copy(Path.Combine(root, "books/models/page1/lion5x_android.unity3d"), Path.Combine(root, "books/models/page1/bear5x_android.unity3d"));

        // LoadResSuc 1 loads nothing, and only LoadResSuc 0 loads the pending model.
        s.RunAll("send GameControl LoadResSuc 1\nwait 0.2");
        Assert.Null(GameGlobal.m_gamecontrol.customBookModelGameObject);
        s.RunAll("send GameControl LoadResSuc 0\nwait 0.2");
        Assert.NotNull(Shown("bear5x_android(Clone)"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AnotherDownloadReplaysTheStoredButtonClick()
    {
        // The link tap sends one MsgBtnClick, and LoadResSuc 0 replays the stored click.
        Page(Link + "send GameControl LoadResSuc 0");

        // Splitting on the call text gives one piece more than the number of occurrences, so two
        // calls give three pieces.
        Assert.Equal(2, Host.Output.ToString().Split("MsgBtnClick(3, l1, https://example.com/fox, 540, 960)").Length - 1);
    }

    [Theory]
    [InlineData("lion.mxrfbx", "lion5x_android(Clone)", "MsgShowHeadViews()")]
    [InlineData("quiz.cml", null, "MsgMissingResources()")]
    public void AGameShowsInGyroViewAndAfterItTheModelOrCoursewareItLinks(string link, string model, string call)
    {
        Session s = Page("send GameControl IsGameTypeModel");
        // LoadGame is called directly after IsGameTypeModel. The game then shows in gyro view with
        // no page buttons.
        GameGlobal.m_gamecontrol.LoadGame("models/page1/game5x_android.unity3d", false);
        s.RunAll("wait 0.2");
        Assert.NotNull(Shown("game5x_android(Clone)"));
        Assert.True(Gyro);
        Assert.Equal(0, ButtonsShown());

        // SetGameLinkModelID names what the game links to, and Gameshowmodel ends the game. An
        // .mxrfbx link loads its model and sends MsgShowHeadViews; a .cml link reports
        // MsgMissingResources.
        s.RunAll($"send GameControl SetGameLinkModelID {link}\nsend GameControl Gameshowmodel\nwait 2");
        Assert.Null(Shown("game5x_android(Clone)"));
        // For a null model the lookup uses "-", a name no object has, so both sides are null.
        Assert.Equal(model, Shown(model ?? "-")?.name);
        Assert.Contains("  " + call, Host.Output.ToString());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AGameNotDownloadedYetLoadsAsAGameOnceAndBackFromAJoystickGameDropsItsCameraControl()
    {
        string root = Host.CopyOfBook("models");
        Session s = Page("tap 740 760\nwait 0.2", root);
        // The gyro is switched off first, so the joystick game loaded later drives the camera with
        // CamCtrlForAnd.
        Camera.main.GetComponent<GyroGameUpdate>().gyroBool = false;
        // race5x is not in the copy yet. Copying game5x under that name and then sending
        // LoadResSuc 0 loads it as a game, and isGameCallBack stays false.
        GameGlobal.m_gamecontrol.LoadGame("models/page1/race5x_android.unity3d", false);
        File.Copy(Path.Combine(root, "books/models/page1/game5x_android.unity3d"), Path.Combine(root, "books/models/page1/race5x_android.unity3d"));
        s.RunAll("send GameControl LoadResSuc 0\nwait 0.2");
        Assert.False(GameGlobal.m_mxrsdkfunction.isGameCallBack);
        Assert.NotNull(Shown("race5x_android(Clone)"));

        s.RunAll("send GameControl IsABBtnGameTypeModel\nsend GameControl LoadABBtnGame models/page1/game5x_android.unity3d\nwait 0.2");
        Assert.NotNull(Camera.main.GetComponent<CamCtrlForAnd>());
        // Back removes the camera control, hides the game, leaves the gyro off and returns the
        // screen to portrait.
        s.RunAll("send GameControl ResetParameterWhenBack\nwait 0.1");
        Assert.Null(Camera.main.GetComponent<CamCtrlForAnd>());
        Assert.Null(Shown("game5x_android(Clone)"));
        Assert.False(Gyro);
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ThePickerStopsTheScanAndCapturesTheCameraImageAsVideoFramesAndAPicture()
    {
        // Each run gets a fresh root, and the picker writes its Capture folder into it.
        string root = Path.Combine(Path.GetTempPath(), "models-" + System.Guid.NewGuid());
        // Open is sent with no marker, so no page is found before the picker starts.
        Session s = Host.Play(Open + "send GameControl EnterPickerImageAndVideo\nsend GameControl StartPickerVideo\nwait 0.1\nsend GameControl StopPickerVideo\nwait 0.1", root);
        int frames = Directory.GetFiles(Path.Combine(root, "Capture"), "*_page.png").Length;
        Assert.False(Globals.TrackMgr.RunFrameTrack);
        // About 0.1 s of video capture is expected to save 3 to 6 *_page.png frames.
        Assert.InRange(frames, 3, 6);

        s.RunAll("send GameControl PickerImage\nsend GameControl LeavePickerImageAndVideo");
        // PickerImage saves a picture named after the frame count (4 frames give 4.png) plus one
        // more *_page.png, and leaving the picker resumes frame tracking.
        Assert.True(File.Exists(Path.Combine(root, "Capture", frames + ".png")));
        Assert.Equal(frames + 1, Directory.GetFiles(Path.Combine(root, "Capture"), "*_page.png").Length);
        Assert.True(Globals.TrackMgr.RunFrameTrack);
        Assert.Empty(EngineHost.Exceptions);
    }
}
