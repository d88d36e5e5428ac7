/*
 * Exercises the panorama feature through scripted host sessions. Each test passes Play or Start a
 * newline-separated script of host messages, screen taps and waits, then checks the scene, the
 * camera, the host output and the engine's recorded exceptions. Open loads the "pano" book so its
 * sphere and buttons exist, and Points asks the host for Button1's points directly. Tests that go
 * on after Play keep the returned Session and call RunAll, so later steps see the state the
 * earlier script left.
 */
using Example;
using UnityEngine;
using Xunit;
using static Host;

public class PanoramaTests
{
    /// <summary>
    /// Other commands are appended to this text, so it must end in a newline or the next command
    /// would join its last line.
    /// </summary>
    const string Open = "send GameControl LoadBookMarker {\"book_id\":\"pano\"}\nwait 0.2\n";
    /// <summary>
    /// The argument is the book id and button name, separated by a comma, the same pair later
    /// passed to PointControl.ReadInfoData.
    /// </summary>
    const string Points = "send GameControl ShowPanoramaEvent pano,Button1\nwait 0.2\n";

    [Fact]
    public void APanoramaBookBuildsItsSphereAndLockedButtonAndBackResetsIt()
    {
        Session s = Play(Open + "tap 540 296\nwait 0.2");
        Transform button = Find("PanoSphere/Button2");
        // Opening the book lifts the camera to the sphere's height of 25, and back returns it to
        // the origin.
        Assert.Equal(new Vector3(0, 25, 0), Camera.main.transform.position);
        Assert.Equal(4, Find("PanoSphere").GetComponent<Renderer>().material.mainTexture.width);
        // Button2 starts locked with its collider disabled, so Image1 is still present after the
        // tap.
        Assert.False(button.GetComponent<Collider>().enabled);
        Assert.NotNull(Find("PanoSphere/Image1"));
        // closeAllBtn hides the buttons by deactivating them, and openAllBtn brings them back.
        GameGlobal.m_panoramaControl.closeAllBtn();
        Assert.False(button.gameObject.activeSelf);
        GameGlobal.m_panoramaControl.openAllBtn();
        Assert.True(button.gameObject.activeSelf);

        s.RunAll("send GameControl ResetParameterWhenBack");
        Assert.Null(Find("PanoSphere"));
        Assert.Null(Find("Image1"));
        Assert.Equal(Vector3.zero, Camera.main.transform.position);
        Assert.False(GameGlobal.isPanoMode);
        // Exceptions gathers errors from the whole session, so checking it last covers every step
        // above.
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AButtonTheHostUnlockedOpensItsPanoramaWhenTapped()
    {
        // Listing Safety1 as unlocked before Open lets the same tap replace Image1 with Image2.
        Play("send GameControl MsgGetSecurityBookLockedBtn {\"unlocked\":[\"Safety1\"]}\n" + Open + "tap 540 296\nwait 0.2");
        Assert.NotNull(Find("PanoSphere/Image2"));
        Assert.Null(Find("Image1"));
    }

    [Fact]
    public void PlayingTheSafetyModelUnlocksItsButton()
    {
        // Loading the safety model and tapping it again to quit unlocks the button without any
        // host message.
        Play(Open + "tap 540 1625\nwait 1\ntap 540 1625\nwait 0.5\ntap 540 296\nwait 0.2");
        Assert.NotNull(Find("PanoSphere/Image2"));
    }

    [Fact]
    public void TheHostsShowPanoramaEventCreatesTheButtonsPointsAtTheirPositions()
    {
        Play(Points);
        // The points sit five units in front of the camera at height 25: the image in the centre,
        // audio 1.2 to the right, video 1.2 to the left, and the safety point 2 units higher.
        Assert.Equal(new Vector3(0, 25, 5), Find("Image1").position);
        Assert.Equal(new Vector3(1.2f, 25, 5), Find("Audio1").position);
        Assert.Equal(new Vector3(-1.2f, 25, 5), Find("Video1").position);
        Assert.Equal(new Vector3(0, 27, 5), Find("Safety1").position);
        Assert.Equal("Game1", PointControl.ReadInfoData("pano", "Button1").gameOutDatas[0].gameOutDataName);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheHostsPointsStayAroundTheCentreAndTappableAfterAModelPointQuits()
    {
        // After the model quits, the centre tap still reaches the image point.
        Play(Points + "tap 540 1625\nwait 1\ntap 540 1625\nwait 0.5\ntap 540 960\nwait 0.5");
        Assert.Equal(new Vector3(1, 0.5f, 1), Find("Image1/Show").localScale);
    }

    [Fact]
    public void AButtonWithoutDataReplacesThePointsWithNone()
    {
        // A button with no data removes Button1's points and creates none, without raising.
        Play(Points + "send GameControl ShowPanoramaEvent pano,Nothing\nwait 0.2");
        Assert.Null(Find("Image1"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AnImagePointShowsItsImageAtItsAspectUntilTappedAgain()
    {
        Session s = Play(Points + "tap 540 960\nwait 0.5");
        Transform show = Find("Image1/Show");
        // A scale of 1 by 0.5 is the image's aspect, half as tall as it is wide. Hiding it scales
        // it to zero and turns off its renderer.
        Assert.Equal(new Vector3(1, 0.5f, 1), show.localScale);
        Assert.True(show.GetComponent<Renderer>().enabled);
        s.RunAll("tap 540 960\nwait 0.5");
        Assert.Equal(Vector3.zero, show.localScale);
        Assert.False(show.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void AnAudioPointPlaysItsClipAndStopsByItselfAtTheEnd()
    {
        Session s = Play(Points + "tap 940 960");
        AudioSource audio = Find("Audio1").GetComponent<AudioSource>();
        Assert.True(audio.isPlaying);
        // Half a second outlasts the clip, so it has stopped by itself and Biao's renderer is back
        // on.
        s.RunAll("wait 0.5");
        Assert.False(audio.isPlaying);
        Assert.True(Find("Audio1/Biao").GetComponent<Renderer>().enabled);
        s.RunAll("tap 940 960");
        Assert.True(audio.isPlaying);

        // A point without an AudioSource stops at once.
        GameObject bare = new GameObject("Audio2");
        // The point shows Biao when it stops, so it needs a child of that name with a renderer.
        new GameObject("Biao", typeof(MeshRenderer)).transform.SetParent(bare.transform);
        AudioPoint point = bare.AddComponent<AudioPoint>();
        point.Play();
        s.RunAll("wait 0.1");
        Assert.False(point.isScriptBool);
        Assert.True(bare.transform.Find("Biao").GetComponent<Renderer>().enabled);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AVideoPointPlaysThroughMoviePlayControlUntilTappedAgain()
    {
        Session s = Play(Points + "tap 140 960");
        MoviePlayer player = Find("Video1").GetComponent<MoviePlayer>();
        Assert.True(player.isPlaying);
        // The clip is looked up under the book id's folder.
        Assert.EndsWith("/pano/video.mp4", player.CurrentFile);
        s.RunAll("tap 140 960");
        Assert.False(player.isPlaying);
    }

    [Fact]
    public void AModelPointLoadsItsModelAndSafetyUIThenQuitsWhenTappedAgain()
    {
        Session s = Play(Points + "tap 540 1625\nwait 1");
        SecuritySystem_v1 security = Find("SecuritySystem").GetComponent<SecuritySystem_v1>();
        Assert.NotNull(Find("safety(Clone)"));
        Assert.All(security.FinalUI.ChangeTextureList, Assert.NotNull);
        Assert.All(security.ChooseUIs, ui => Assert.NotNull(ui.MeshRenderer.material.mainTexture));
        Assert.Equal(SecurityStep.ShowChooseUI, security.SecurityStep);
        // Loading the safety point reports its button name to the host.
        Assert.Contains("  MsgWirteSecurityBookLockBtnName(Safety1)", Host.Output.ToString());

        s.RunAll("tap 540 1625\nwait 0.5");
        Assert.Null(Find("safety(Clone)"));
        Assert.Equal(new Vector3(0, 25, 0), Camera.main.transform.position);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AModelPointLoadsItsModelWithoutTheSafetySystem()
    {
        Session s = Start();
        // Turning SecuritySystem off before the script runs covers the load path without it, where
        // the host is still told to remove its loading view.
        Find("SecuritySystem").gameObject.SetActive(false);
        s.RunAll(Points + "tap 540 1625\nwait 1");
        Assert.NotNull(Find("safety(Clone)"));
        Assert.Contains("  MsgRemoveModelLoadingView()", Host.Output.ToString());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void BackWhileAModelPlaysClearsThePointsAndTheModel()
    {
        Play(Open + "tap 540 1625\nwait 1\nsend GameControl ResetParameterWhenBack");
        Assert.Null(Find("safety(Clone)"));
        Assert.Null(Find("Image1"));
    }
}
