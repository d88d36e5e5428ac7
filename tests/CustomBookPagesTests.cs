/*
 * Checks how books are opened and how a found page's buttons behave, by running session text
 * through Host. It then reads the children of LoadModel, the TrackerHost values and the host
 * output. Button picks a LoadModel child by name, and Shown lists the active buttons in child
 * order; buttons are named by their type followed by their address. Some tests write their own
 * book.xml under a temporary root, and the others use the demo sample book.
 */
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

public class CustomBookPagesTests
{
    const string Open = "send GameControl LoadBookMarker {\"book_id\":\"demo\"}\n";

    /// <summary>
    /// First throws when no direct child of LoadModel has the name.
    /// </summary>
    static GameObject Button(string name)
    {
        return GameObject.Find("LoadModel").transform.Cast<Transform>().First(t => t.name == name).gameObject;
    }

    /// <summary>
    /// Only direct children of LoadModel are listed, only those active themselves, and in hierarchy
    /// order.
    /// </summary>
    static string[] Shown()
    {
        return GameObject.Find("LoadModel").transform.Cast<Transform>()
            .Where(t => (t.CompareTag("OnLineButton") || t.CompareTag("CustomButton")) && t.gameObject.activeSelf)
            .Select(t => t.name).ToArray();
    }

    /// <summary>
    /// Each row gives the mode and template written to book.xml and the NFT size and colour-AR
    /// value the tracker should receive.
    /// </summary>
    [Theory]
    [InlineData("CustomBooksMode", 0, 60000, 0)]
    [InlineData("DrawBooksMode", 0, 190000, 1)]
    [InlineData("TaoBaoCardMode", 21, 20000, 0)]
    public void OpeningABookConfiguresTrackingForItsType(string mode, int template, int nftSize, int colorAR)
    {
        // One root per mode keeps rows apart; the book has a single page with one marker.
        string root = Path.Combine(Path.GetTempPath(), "pages-" + mode);
        Directory.CreateDirectory(Path.Combine(root, "books", "b"));
        File.WriteAllText(Path.Combine(root, "books", "b", "book.xml"),
            $"<book mode=\"{mode}\" template=\"{template}\"><page name=\"p\" marker=\"markers/p.png\"/></book>");

        // new_book 1 is passed in the load message and is expected to be kept on Book.instance().
        string output = Host.Run("send GameControl LoadBookMarker {\"book_id\":\"b\",\"new_book\":\"1\"}", root);

        Assert.Equal(mode, GameGlobal.m_gamecontrol.dreamBookMode.ToString());
        Assert.Equal(template, GameGlobal.m_gamecontrol.getTemplateModeValue);
        Assert.Equal(nftSize, TrackerHost.NftSize);
        Assert.Equal(colorAR, TrackerHost.ColorAR);
        // Markers are resolved to full paths, so the relative marker path from book.xml compares
        // with the expected path under the book folder.
        Assert.Equal(new[] { root + "/books/b/markers/p.png" }, TrackerHost.Markers.Select(Path.GetFullPath));
        Assert.Contains("  MsgSetHeadFooterVisibility(True)", output);
        Assert.Equal("1", Book.instance().new_book);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData("send GameControl MsgGetBookGUID demo\nsend GameControl ResetParameterIfAlreadyLoadBookMarker")]
    [InlineData("send GameControl LoadMagicGlass {\"book_id\":\"demo\"}")]
    [InlineData("send GameControl MsgIsNeedLoadMarker 0\n" + Open)]
    public void ReopeningABookHandsItsPagesToTheTrackerUnlessEnteredByAModel(string session)
    {
        Host.Run(session);

        // Entering with MsgIsNeedLoadMarker 0 hands no markers to the tracker; the other two ways
        // hand two.
        Assert.Equal(session.Contains("MsgIsNeedLoadMarker") ? 0 : 2, TrackerHost.Markers.Count);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ALockedPageStopsTrackingAndShowsNothingUntilTheHostResetsTheScan()
    {
        // Without unlocking, the found page stays locked, so no buttons are built and both frame
        // tracking and line movement stop.
        Host.Run(Open + "marker 0\nwait 0.2");
        Assert.Empty(Shown());
        Assert.False(Globals.TrackMgr.RunFrameTrack);
        Assert.False(GameGlobal.m_linemove.enabled);

        // In a new scene, MsgResetScanMarkerData after the locked page turns both back on.
        Host.Play(Open + "marker 0\nsend GameControl MsgResetScanMarkerData");
        Assert.True(Globals.TrackMgr.RunFrameTrack);
        Assert.True(GameGlobal.m_linemove.enabled);
    }

    [Fact]
    public void AnUnlockedPageShowsItsButtonsJumpingInTurnHidesThemWhenLostAndShowsThemAgain()
    {
        Session s = Host.Play(Open + "marker 0\nwait 0.2", unlocked: true);

        // The image button is tagged CustomButton and the others OnLineButton.
        Assert.Equal(new[] { "audiopage1/hello.wav", "modelpage1/lion5x_android.unity3d", "linkshttps://example.com/lion", "gamespage1/game5x_android.unity3d", "imagepage1/photo.png" }, Shown());
        Assert.Equal("CustomButton", Button("imagepage1/photo.png").tag);
        // onlineButtonList keeps the online buttons' IDs in its own order, which differs from
        // child order and leaves out the image button.
        Assert.Equal(new[] { "l1", "g1", "p1", "a1", "m1" }, OnlineButtonController.onlineButtonList.Select(b => b.ButtonID));
        Assert.Equal(new Vector3(0.4f, 0.2f, 1f), Button("linkshttps://example.com/lion").transform.GetChild(0).localScale);
        // The link button jumps at once, and the game button starts only after a further second,
        // so the buttons jump in turn.
        Assert.True(Button("linkshttps://example.com/lion").GetComponent<Animation>().isPlaying);
        Assert.False(Button("gamespage1/game5x_android.unity3d").GetComponent<Animation>().isPlaying);
        EngineHost.Run(1f);
        Assert.True(Button("gamespage1/game5x_android.unity3d").GetComponent<Animation>().isPlaying);

        // Losing the page hides every button; refinding it shows all five again and restarts the
        // jumping.
        s.RunAll("lost 0");
        Assert.Empty(Shown());
        s.RunAll("marker 0\nwait 0.2");
        Assert.Equal(5, Shown().Length);
        Assert.True(Button("linkshttps://example.com/lion").GetComponent<Animation>().isPlaying);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void APageWithoutDataTellsTheHostAndBuildsNothing()
    {
        Session s = Host.Start(unlocked: true);
        // The host answers true to MsgIsMarkerNotExist, so finding marker 1 only reports
        // MsgIsNoData.
        AndroidHost.SetAnswer("MsgIsMarkerNotExist", true);
        s.RunAll(Open + "marker 1\nwait 0.2");

        Assert.Contains("  MsgIsNoData()", Host.Output.ToString());
        Assert.Empty(Shown());
    }

    /// <summary>
    /// The reported position is not the tap point (tapping 374 reports 373.7), so the audio and
    /// game rows match only the start of the call.
    /// </summary>
    [Theory]
    [InlineData(374, 1093, "MsgBtnClick(1, a1, page1/hello.wav, 373.7")]
    [InlineData(706, 827, "MsgBtnClick(1, g1, page1/game5x_android.unity3d, 706.2")]
    [InlineData(540, 960, "MsgBtnClick(4, p1, page1/photo.png, 540, 960)")]
    public void TappingAButtonTellsTheHostItsTypeIdAddressAndScreenPosition(int x, int y, string call)
    {
        Host.Run(Open + $"marker 0\nwait 0.2\ntap {x} {y}\nwait 0.2", unlocked: true);

        Assert.Contains("  " + call, Host.Output.ToString());
        // Only the audio tap enables the UIAnimation under the audio button.
        Assert.Equal(call.StartsWith("MsgBtnClick(1, a1"), Button("audiopage1/hello.wav").GetComponentInChildren<UIAnimation>().enabled);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void TheHostStopsTheAudioRecordAndScalesTheButtons()
    {
        // After an audio tap, MsgStopUnityAnimation stops its animation; online buttons are shown
        // with 0 and shrink to zero scale, while custom buttons are shown with 1 and stay at scale
        // one.
        Host.Run(Open + "marker 0\nwait 0.2\ntap 374 1093\nwait 0.2\nsend GameControl MsgStopUnityAnimation\n" +
            "send GameControl ShowAndHideOnLineButtons 0\nsend GameControl ShowAndHideCustomButtons 1", unlocked: true);

        Assert.False(Button("audiopage1/hello.wav").GetComponentInChildren<UIAnimation>().enabled);
        Assert.Equal(Vector3.zero, Button("audiopage1/hello.wav").transform.localScale);
        Assert.Equal(Vector3.one, Button("imagepage1/photo.png").transform.localScale);
    }

    [Fact]
    public void HostSettingsAndQuestionsAnswerThroughTheHost()
    {
        // No book is opened. Mute zeroes the volume, tip type 0 turns the model tip off,
        // IsShowingModel answers 0 with no model shown, and TakePicture is forwarded to the host.
        string output = Host.Run("send GameControl MsgIsMuteMode 1\nsend GameControl IsDayAndNight 20\n" +
            "send GameControl MsgReturnShowTipType 0\nsend GameControl IsShowingModel\nsend GameControl TakePicture");

        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(20f, GameGlobal.m_gamecontrol.DayAndNight);
        Assert.False(GameGlobal.m_gamecontrol.isNeedShowModelTip);
        Assert.Contains("  MsgIsShowModel(0)", output);
        Assert.Contains("  MsgTakePicture()", output);
        Assert.Empty(EngineHost.Exceptions);
    }
}
