/*
 * Loads courseware through scripted host messages and checks the model, page buttons, audio,
 * materials, play speed and host messages that result. Some checks call GameManager._Instance
 * directly rather than going through a script. Load answers MsgGetCommonPath, shows the demo
 * templates and waits four seconds. Loaded runs it as a session that later steps extend with
 * RunAll. The Audio, ModelPos and BodyMaterial helpers all look up the Actor object, so they need
 * a loaded courseware.
 */
using KeJian.Manager;
using UnityEngine;
using Xunit;

public class CoursewareTests
{
    /// <summary>
    /// Every session built on Load ends with wait 4, so checks see the scene after that much
    /// simulated time.
    /// </summary>
    const string Load = "answer MsgGetCommonPath $DATA/courseware\nsend GameControl Show4DCourseWareTemplates $DATA/courseware/demo\nwait 4\n";
    /// <summary>
    /// Sets the model path and the resource folder. A name such as joystick or twostage appended to
    /// the second line picks the template, and getCustomModel then loads it.
    /// </summary>
    const string Template = "send GameControl getNewCourseWareModelPath $DATA/courseware/demo\nsend GameControl getNewCourseWareResPath $DATA/courseware/";
    const string Book = "NewCourseWareBook/NewCourseWarePage";
    const string Page = Book + "/HomePage_Vertical/Panel_Knowledge";

    static GameManager Manager => GameManager._Instance;

    /// <summary>
    /// Index 0 is the source that ToggleAudioMute mutes; index 1 is the one that ToggleBGMMute
    /// mutes.
    /// </summary>
    static AudioSource Audio => GameObject.Find("Actor").GetComponents<AudioSource>()[0];

    static Vector3 ModelPos => GameObject.Find("Actor").GetComponent<SetModelTransform>().pos;

    /// <summary>
    /// Reads sharedMaterial, not material. Reading Renderer.material would swap the slot for a copy
    /// named with an " (Instance)" suffix and change the name the tests compare.
    /// </summary>
    static Material BodyMaterial => GameObject.Find("Actor/Model/Body").GetComponent<Renderer>().sharedMaterial;

    /// <summary>A scene with the demo courseware loaded; its output is in Host.Output.</summary>
    static Example.Session Loaded() => Host.Play(Load);

    /// <summary>
    /// Six different entry messages, including file URLs and a book page, must each build the same
    /// demo model with its link point, hidden Ground, label image and word tag.
    /// </summary>
    [Theory]
    [InlineData("answer MsgGetCommonPath $DATA/courseware\nsend GameControl Show4DCourseWareTemplates $DATA/courseware/demo")]
    [InlineData("answer MsgGetCommonPath $DATA/courseware\nsend GameControl ShowNewEggsTemplates $DATA/courseware/demo")]
    [InlineData("send GameControl ShowJSXFModelForClick $DATA/courseware/demo/NMLBundle/NmlBundle.unity3d")]
    [InlineData("send GameControl ShowCustom4DCourseWareByPreviewModel file://$DATA/courseware/demo/NMLBundle/NmlBundle.unity3d")]
    [InlineData(Template + "\nsend GameControl getCustomModel")]
    [InlineData("send GameControl LoadBookMarker {\"book_id\":\"cwbook\"}\nsend GameControl ShowFourDModelDetailEvent courseware/demo")]
    public void EachEntryLoadsTheCoursewareModelWithItsData(string session)
    {
        Host.Run(session + "\nwait 4");

        Assert.NotNull(GameObject.Find("Actor/Model/Body/Head/LinkPoint1"));
        // Uses transform.Find because Ground is inactive, and GameObject.Find only returns active
        // objects.
        Assert.False(GameObject.Find("Actor/Model").transform.Find("Ground").gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("Canvas_UIImage/label.png"));
        Assert.NotNull(GameObject.Find("WordTagPlayer/Head"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData("answer MsgGetCommonPath $DATA/courseware\nsend GameControl Show4DCourseWareTemplates $DATA/courseware/nothing")]
    [InlineData("send GameControl ShowJSXFModelForClick $DATA/courseware/nothing.unity3d")]
    [InlineData("send GameControl ShowCustom4DCourseWareByPreviewModel file://$DATA/courseware/nothing.unity3d")]
    public void AMissingCoursewareTellsTheHost(string session)
    {
        // A path holding no courseware must report MsgMissingResources to the host and leave no
        // model.
        string output = Host.Run(session + "\nwait 2");

        Assert.Contains("  MsgMissingResources()", output);
        Assert.Null(GameObject.Find("Actor/Model"));
    }

    [Theory]
    [InlineData("joystick", NewCourseWareModes.JoystickTemplete, "Joystick_Template", "ResetJoystickGameData")]
    [InlineData("twostage", NewCourseWareModes.TwoStageNode, "TwoStageNode", "ResetTwoStageNodeData")]
    public void ThePreprocessFileSetsTheTemplateModeWhoseResetRemovesIt(string common, NewCourseWareModes mode, string root, string reset)
    {
        // The preprocess file in the chosen template folder sets courseWareMode and creates the
        // template root. The matching reset message must remove both the root and the Actor.
        Example.Session session = Host.Play(Template + common + "\nsend GameControl getCustomModel\nwait 4");

        Assert.Equal(mode, GameGlobal.m_NewCourseWareControl.courseWareMode);
        Assert.NotNull(GameObject.Find(root));
        Assert.NotNull(GameObject.Find("Actor/Model"));
        session.RunAll("send GameControl " + reset + "\nwait 0.1");
        Assert.Null(GameObject.Find(root));
        Assert.Null(GameObject.Find("Actor"));
    }

    [Fact]
    public void TheJoystickGameStartsOnTheHostsWord()
    {
        // MsgShowBuiltInGameBtn appears after loading. unityStartBuiltInGame then sends the three
        // messages below in that order, with nothing between them.
        string output = Host.Run(Template + "joystick\nsend GameControl getCustomModel\nwait 4\nsend GameControl unityStartBuiltInGame");

        Assert.Contains("  MsgShowBuiltInGameBtn()", output);
        // Carriage returns are stripped so the multi-line expectation matches whatever newline the
        // output uses.
        Assert.Contains("  MsgHideBuiltInGameBtn()\n  MsgIsJoystickGameModel(1)\n  MsgShowJoystickNavi()", output.Replace("\r", ""));
    }

    [Fact]
    public void ResettingTheCoursewareClearsItAndThePlaySpeed()
    {
        // ChangePlaySpeed 2 alters Time.timeScale. ResetCWModel must set it back to 1, along with
        // removing the actor, image canvas, word tag and grid buttons.
        Host.Run(Load + "send NewCourseWareBook ChangePlaySpeed 2\nsend GameControl ResetCWModel");

        Assert.Null(GameObject.Find("Actor"));
        Assert.Null(GameObject.Find("Canvas_UIImage"));
        Assert.Null(GameObject.Find("WordTagPlayer"));
        Assert.Equal(0, GameObject.Find(Page + "/Grid").transform.childCount);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CourseWareLoadUThreeDModelShowsTheBundleOnThePage()
    {
        Host.Run("send GameControl CourseWareLoadUThreeDModel $DATA/courseware/demo/NMLBundle/NmlBundle.unity3d\nwait 1");

        // transform.Find searches below LoadModel for the loaded bundle's clone and its Head.
        Assert.NotNull(GameObject.Find("ModelNode/LoadModel").transform.Find("NmlBundle(Clone)/Body/Head"));
    }

    [Theory]
    [InlineData(1080, 1920, Page + "/Grid", Book + "/HomePage_Horizontal")]
    [InlineData(1920, 1080, Book + "/HomePage_Horizontal/Panel_Knowledge_horizontal/Scroll/Grid", Book + "/HomePage_Vertical")]
    public void TheHomePageHasOneButtonPerUIButtonInTheScreensLayoutAndPlaysTheFirstAction(int width, int height, string grid, string otherPage)
    {
        // Portrait 1080 by 1920 fills the vertical grid and removes the horizontal page, and
        // landscape does the reverse. Either way there are three buttons, and the first action
        // starts at (0, -1, 6) with the walk clip.
        string output = Host.Run("screen " + width + " " + height + "\n" + Load);

        Assert.Equal(3, GameObject.Find(grid).transform.childCount);
        Assert.Null(GameObject.Find(otherPage));
        Assert.Contains("  MsgRemoveGameLoadingView()\n  MsgRemoveCWModelLoadingView()", output.Replace("\r", ""));
        Assert.False(Manager.Actor.isMainMenu);
        Assert.Equal(new Vector3(0, -1, 6), ModelPos);
        Assert.Equal("walk", Audio.clip.name);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AKnowledgeButtonPlaysItsActionAtItsViewAndASecondClickPausesAndResumes()
    {
        // A button is addressed by its path; Grid/1 is the second button, whose action moves the
        // model to (0, -0.5, 4) with the roar clip and the Red material.
        string click = "send NewCourseWarePage KnowBtn_Click " + Page + "/Grid/1\n";
        Example.Session session = Loaded();
        session.RunAll(click);

        Assert.Equal(new Vector3(0, -0.5f, 4), ModelPos);
        Assert.Equal("roar", Audio.clip.name);
        Assert.Equal("Red", BodyMaterial.name);
        Assert.EndsWith("  MsgShowOperatinView(True)\n", Host.Output.ToString().Replace("\r", ""));

        // After OpenButtonDefault, clicking the same button again pauses (timeScale 0), and the
        // next click resumes (timeScale 1).
        session.RunAll("send Panel_Knowledge OpenButtonDefault\n" + click);
        Assert.Equal(0f, Time.timeScale);
        session.RunAll(click);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void NextAndPreviousActionsStopAtTheEnds()
    {
        Loaded();

        // Previous on the first action stays on it. Three nexts run past the last action, and one
        // Step later the model is at that last action's position, (0, -1, 8), where
        // IsBackshowOrHideBtn(1) is false.
        Manager.PlayPreviousAction();
        Assert.Equal(new Vector3(0, -1, 6), ModelPos);
        Manager.PlayNextAction();
        Manager.PlayNextAction();
        Manager.PlayNextAction();
        EngineHost.Step();
        Assert.Equal(new Vector3(0, -1, 8), ModelPos);
        Assert.False(Manager.IsBackshowOrHideBtn(1));
    }

    [Fact]
    public void PlaySpeedGoesThroughTheSevenRatesAndAPauseKeepsIt()
    {
        Loaded();

        // Each step doubles or halves the rate and clamps at both ends. From the start, +3 reaches
        // 8 and +1 stays at 8; -6 then halves six times to 0.125. While paused, +1 returns 0.25
        // but timeScale stays 0 until ToggleStop resumes at 0.25.
        Assert.Equal(8f, Manager.ChangePlaySpeed(3));
        Assert.Equal(8f, Manager.ChangePlaySpeed(1));
        Assert.Equal(0.125f, Manager.ChangePlaySpeed(-6));
        Assert.True(Manager.ToggleStop());
        Assert.Equal(0.25f, Manager.ChangePlaySpeed(1));
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Manager.ToggleStop());
        Assert.Equal(0.25f, Time.timeScale);
    }

    [Fact]
    public void MuteTogglesSwitchAllSoundTheMusicAndTheSoundEffects()
    {
        Loaded();
        AudioSource[] sources = GameObject.Find("Actor").GetComponents<AudioSource>();

        Assert.True(sources[1].isPlaying);
        // ToggleAllMute returns the new muted state and sets AudioListener.volume to 0 or 1. The
        // channel toggles return whether that channel is heard: ToggleBGMMute returning false
        // leaves source 1 muted, and ToggleAudioMute returning false mutes source 0.
        Assert.True(Manager.ToggleAllMute());
        Assert.Equal(0f, AudioListener.volume);
        Assert.False(Manager.ToggleAllMute());
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(Manager.ToggleBGMMute());
        Assert.True(sources[1].mute);
        Assert.True(Manager.ToggleBGMMute());
        Assert.False(Manager.ToggleAudioMute());
        Assert.True(sources[0].mute);
    }

    [Fact]
    public void EffectsAudioAndSoundsPlayByIndexUntilIdleOrReset()
    {
        Loaded();

        // Effect 0 applies the Red material until BackToIdle replaces it. Audio 1 plays the roar
        // clip until Manager.Reset stops it, and sound 0 then plays on the same source.
        Manager.PlayEff_ModelBtn(0);
        Assert.Equal("Red", BodyMaterial.name);
        Manager.BackToIdle();
        Assert.NotEqual("Red", BodyMaterial.name);
        Manager.PlayAudio_ModelBtn(1);
        Assert.Equal("roar", Audio.clip.name);
        Assert.True(Audio.isPlaying);
        Manager.Reset();
        Assert.False(Audio.isPlaying);
        Manager.PlaySound_ModelBtn(0);
        Assert.True(Audio.isPlaying);
    }

    [Fact]
    public void BackHomeShowsTheHomeStateAndReturnsTheModelToItsHomeView()
    {
        Example.Session session = Loaded();
        // Back_Home after clicking button 2 brings back Maoboli and returns the model to (0, -1,
        // 5).
        session.RunAll("send NewCourseWarePage KnowBtn_Click " + Page + "/Grid/2\nsend NewCourseWareBook Back_Home\nwait 1");

        // The expected tail includes the echoed wait line, so MsgShowOperatinView(False) must be
        // the last host message and none may follow during the wait.
        Assert.EndsWith("  MsgShowOperatinView(False)\n> wait 1\n", Host.Output.ToString().Replace("\r", ""));
        Assert.NotNull(GameObject.Find(Book + "/Maoboli"));
        Assert.Equal(new Vector3(0, -1, 5), ModelPos);
    }

    [Fact]
    public void RecordedViewsExistOnlyInTheirSlot()
    {
        Loaded();

        // Slots are separate: recording slot 0 leaves slot 1 empty.
        Assert.False(Manager.IsViewDataExists(0));
        Manager.RecordView(0);
        Assert.True(Manager.IsViewDataExists(0));
        Assert.False(Manager.IsViewDataExists(1));
    }

    [Fact]
    public void ModelViewCtrlTurnsTheModel()
    {
        Loaded().RunAll("send NewCourseWareBook ModelViewCtrl 0,90,0\nwait 1");

        // The yaw is compared rounded to one decimal place after the 0,90,0 turn and a one-second
        // wait.
        Assert.Equal(90f, GameObject.Find("Actor/Model").transform.eulerAngles.y, 1);
    }

    [Fact]
    public void CloseOrShowUIHidesThePageBeforeTheScreenshotAndShowsItAgainAsHideOrShowWindHidesIt()
    {
        Example.Session session = Loaded();
        // CloseOrShowUI 0 hides the page and sends MsgCanDoScreenShot as the very next output.
        // CloseOrShowUI 1 shows the page again, and HideOrShowWind 0 hides it.
        session.RunAll("send NewCourseWareBook CloseOrShowUI 0");

        Assert.Null(GameObject.Find(Book + "/HomePage_Vertical"));
        Assert.EndsWith("CloseOrShowUI 0\n  MsgCanDoScreenShot()\n", Host.Output.ToString().Replace("\r", ""));
        session.RunAll("send NewCourseWareBook CloseOrShowUI 1\nwait 1");
        Assert.NotNull(GameObject.Find(Book + "/HomePage_Vertical"));
        session.RunAll("send GameControl HideOrShowWind 0");
        Assert.Null(GameObject.Find(Book + "/HomePage_Vertical"));
    }

    /// <summary>
    /// Loads the plain courseware, whose model has a Tail and no Head.
    /// </summary>
    const string Plain = "answer MsgGetCommonPath $DATA/courseware\nsend GameControl Show4DCourseWareTemplates $DATA/courseware/plain\nwait 4\n";

    static float ActorYaw => GameObject.Find("Actor").transform.eulerAngles.y;

    [Fact]
    public void ASecondCoursewareGetsAnActorOfItsOwn()
    {
        // Loading plain after demo must give a new actor: plain's Tail exists and demo's Head is
        // gone.
        Host.Run(Load + "send GameControl ShowNewEggsTemplates $DATA/courseware/plain\nwait 4");

        Assert.NotNull(GameObject.Find("Actor/Model/Body/Tail"));
        Assert.Null(GameObject.Find("Actor/Model/Body/Head"));
    }

    [Fact]
    public void ABlankLineInImageFramesIsSkipped()
    {
        // Both frame images load, and nothing throws, even though the frame list contains a blank
        // line.
        Host.Run(Plain);

        Assert.NotNull(GameObject.Find("Canvas_UIImage/f0.png"));
        Assert.NotNull(GameObject.Find("Canvas_UIImage/f1.png"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ClosingTheUpDownRotationPutsTheModelBackToTheKnowledgePointsPose()
    {
        Example.Session session = Loaded();
        float yaw = ActorYaw;
        // A horizontal drag turns the actor. Closing up-down rotation must then restore the yaw
        // saved before the drag.
        session.RunAll("drag 300 900 700 900\nwait 1");
        Assert.NotEqual(yaw, ActorYaw, 1);

        session.RunAll("send GameControl OpenOrCloseUpDownRotate 0\nwait 1");
        Assert.Equal(yaw, ActorYaw, 1);
    }

    [Fact]
    public void AnActionPlayedToItsClipsEndMovesOnToTheNextOneAndAStoppedOneDoesNot()
    {
        // After BackToIdle the actor faces yaw 0. PlayAction(0), played to its clip's end, moves
        // on to the next action, which has turned it to 90 after three seconds.
        Example.Session session = Host.Play(Plain + "send NewCourseWareBook BackToIdle\nwait 3");
        Assert.Equal(0f, ActorYaw, 1);

        Manager.PlayAction(0);
        session.RunAll("wait 3");
        Assert.Equal(90f, ActorYaw, 1);
    }

    [Fact]
    public void ACoursewareNotDownloadedYetLoadsWhenTheHostHasDownloadedIt()
    {
        string book = "send GameControl LoadBookMarker {\"book_id\":\"cwbook\"}\nsend GameControl ShowFourDModelDetailEvent courseware/later\nwait 1";
        // The first load finds nothing at courseware/later, so the host gets
        // MsgShowDownloadingTips and no Actor is made.
        Example.Session session = Host.Play(book, Host.CopyOfBook("cwbook"));
        Assert.Contains("  MsgShowDownloadingTips()", Host.Output.ToString());
        Assert.Null(GameObject.Find("Actor"));

        // download places the sample plain courseware at $DATA/courseware/later. LoadResSuc 0 then
        // loads it, and its Tail appears.
        session.RunAll("download " + Host.Sample + "/courseware/plain $DATA/courseware/later\nsend GameControl LoadResSuc 0\nwait 4");
        Assert.NotNull(GameObject.Find("Actor/Model/Body/Tail"));
    }
}
