/*
 * Runs one scripted session per kind of book and checks what each script leaves behind: the host
 * calls, the scene objects and the recognition switch. Each test opens a book with the line built
 * by Open. It then feeds recognitions, taps, waits and messages as newline-separated script lines
 * through Play and then RunAll. Assertions read state that carries across steps
 * (AndroidHost.Calls, Host.Output, Globals.TrackMgr.RunRecognition and the GameGlobal
 * controllers), so the order of the RunAll steps matters. Most tests end by checking that
 * EngineHost.Exceptions is empty.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;
using static Host;

public class BookTypesTests
{
    /// <summary>
    /// Builds the script line that sends LoadBookMarker with a JSON body naming the book. The
    /// trailing newline lets more script lines be appended directly. For example, Open("baike")
    /// gives send GameControl LoadBookMarker {"book_id":"baike"} followed by a newline.
    /// </summary>
    static string Open(string book)
    {
        return "send GameControl LoadBookMarker {\"book_id\":\"" + book + "\"}\n";
    }

    /// <summary>
    /// Returns the names of the direct children at path, in order, leaving out any child tagged
    /// OnLineButton. An empty array means nothing else is under that object.
    /// </summary>
    static string[] Children(string path)
    {
        return Find(path).Cast<Transform>().Where(t => !t.CompareTag("OnLineButton")).Select(t => t.name).ToArray();
    }

    [Fact]
    public void AnEncyclopediaPageIsReportedAndShownAsTheHostSaysWithItsGroupsAndAudio()
    {
        // Marker 0 is recognized twice, yet the Single assertion below requires exactly one
        // MsgSetCurMarkerIndex(0) call to the host.
        Session s = Play(Open("baike") + "recognize 0\nrecognize 0\nsend GameControl BaiKeBookModelMarkerChanged 0\nwait 0.2");
        Assert.Single(AndroidHost.Calls, c => c.ToString() == "MsgSetCurMarkerIndex(0)");
        Assert.Equal(new[] { "owl5x_android(Clone)" }, Children("LoadModel"));
        Assert.NotNull(GameGlobal.m_baikebookcontrol.getModel);

        GameControlForProduct product = GameGlobal.m_gamecontrol.GetComponent<GameControlForProduct>();
        // Calls the click handler directly with the Wings object, not through a tap, before the
        // scripted taps and messages that follow.
        product.ModelButtonClickEvent(Find("LoadModel/owl5x_android(Clone)/Wings").gameObject);
        s.RunAll("tap 540 960\nsend GameControl ModelButtonColliderController AudioPlayUI\ntap 540 960\nsend GameControl ModelLeaveButtonClickEvent");
        Assert.Contains("  MsgModelColliderTouchEvent(wing, WingCollider)\n", Host.Output.ToString());
        Assert.Contains("  MsgPlayBaiKeAudio(0)\n", Host.Output.ToString());
        Assert.True(Find("LoadModel/owl5x_android(Clone)/AudioPlayUI").GetComponent<Collider>().enabled);
        // After ResetBaikeIndex the same marker is reported again, so the count of
        // MsgSetCurMarkerIndex(0) calls grows from one to two.
        s.RunAll("tap 100 100\nsend GameControl ResetBaikeIndex\nrecognize 0");
        Assert.NotNull(Find("ModelUITip"));
        Assert.Equal(2, AndroidHost.Calls.Count(c => c.ToString() == "MsgSetCurMarkerIndex(0)"));

        // ResetParameterWhenBack_New followed by a short wait must empty LoadModel and clear
        // isShowModel.
        s.RunAll("send GameControl ResetParameterWhenBack_New\nwait 0.2");
        Assert.Empty(Children("LoadModel"));
        Assert.False(GameGlobal.m_baikebookcontrol.isShowModel);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AnotherPageShowsItsButtonsWhoseVideoPausesRecognitionTillTheHostEndsIt()
    {
        // The tap at 673, 960 lands on a video button. The expected host message carries x as
        // 673.0215, not the raw tap value.
        Session s = Play(Open("baike") + "send GameControl BaiKeBookOtherMarkerChanged 1\nwait 0.2\ntap 673 960");
        Assert.Contains("  MsgBtnClick(0, film, https://example.com/river.mp4, 673.0215, 960)\n", Host.Output.ToString());
        // Starting the video switches recognition off until the host sends
        // ReEnableRecognitionTrackedForVideo.
        Assert.False(Globals.TrackMgr.RunRecognition);

        s.RunAll("send GameControl ReEnableRecognitionTrackedForVideo\nwait 0.1\nrecognize 1\nrecognize 0");
        // Only marker 0 has been reported, so recognize 1 straight after re-enabling adds no
        // MsgSetCurMarkerIndex(1) call.
        Assert.Equal(new[] { "MsgSetCurMarkerIndex(0)" }, AndroidHost.Calls.Select(c => c.ToString()).Where(c => c.StartsWith("MsgSetCurMarkerIndex")));

        // resetBaikeScan empties LoadModel and leaves recognition off, so recognize 1 has no
        // effect at once. After a further 1.1 wait, recognize 1 reports marker 1 as the last host
        // call.
        s.RunAll("send GameControl resetBaikeScan\nrecognize 1");
        Assert.Empty(Children("LoadModel"));
        Assert.False(Globals.TrackMgr.RunRecognition);
        s.RunAll("wait 1.1\nrecognize 1");
        Assert.Equal("MsgSetCurMarkerIndex(1)", AndroidHost.Calls.Last().ToString());
    }

    [Fact]
    public void ALockedSchedulePageGoesToTheActivationViewUntilTheHostActivatesTheBook()
    {
        Session s = Play(Open("schedule"));
        // Marks page 1 as locked by writing the controller's setLockIndex directly, before page 1
        // is recognized.
        GameGlobal.m_classschedulecontrol.setLockIndex = 1;
        s.RunAll("recognize 1");
        Assert.Equal("MsgGoToActiveView()", AndroidHost.Calls.Last().ToString());
        Assert.False(Globals.TrackMgr.RunRecognition);

        // unlockCollBack alone does not unlock the book; recognizing page 1 again still goes to
        // the activation view.
        s.RunAll("send GameControl unlockCollBack\nrecognize 1");
        Assert.Equal("MsgGoToActiveView()", AndroidHost.Calls.Last().ToString());

        // Once the test sets the host's answer to MsgIfActiveThisBook to 1, unlockCollBack
        // activates the book. Pages 1 and then 0 are recognized, and marker 0's model is the one
        // shown.
        AndroidHost.SetLockAnswerForTest("MsgIfActiveThisBook", 1);
        s.RunAll("send GameControl unlockCollBack\nrecognize 1\nsend GameControl BaiKeBookModelMarkerChanged 1\nrecognize 0\nsend GameControl BaiKeBookModelMarkerChanged 0\nwait 0.2");
        Assert.Contains("  MsgSetCurMarkerIndex(1)\n", Host.Output.ToString());
        Assert.Equal(new[] { "clock5x_android(Clone)" }, Children("LoadModel"));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AWordCardShowsItsModelThenScanningComesBack()
    {
        // Recognizing a word card loads its model, switches recognition off and records marker 0
        // as currentMarkerIdTemp.
        Session s = Play(Open("wordcards") + "recognize 0\nwait 0.2");
        Assert.Equal("panda5x_android(Clone)", GameGlobal.m_fourdexperiencecontrol.getFourDModelGameObject.name);
        Assert.False(Globals.TrackMgr.RunRecognition);
        Assert.Equal(0, GameGlobal.m_wordrecognitioncontrol.currentMarkerIdTemp);

        // The scan-only reset is checked after a 0.6 wait: the model is gone and both recognition
        // and the line mover are back on.
        s.RunAll("send GameControl MsgResetModelWhenOnlyScanMode\nwait 0.6");
        Assert.True(GameGlobal.m_fourdexperiencecontrol.getFourDModelGameObject == null);
        Assert.True(Globals.TrackMgr.RunRecognition);
        Assert.True(GameGlobal.m_linemove.enabled);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AButtonListCardGoesBackOneLevelAtATime()
    {
        // The tap at 540, 1160 must not reach the host as MsgClickScreenEvent. Of the three
        // WordUIBtn children, the first is hidden while the model shows.
        Session s = Play(Open("wordlist") + "recognize 0\nwait 0.2\ntap 540 1160\nwait 0.2");
        Assert.DoesNotContain("MsgClickScreenEvent()", Host.Output.ToString());
        Assert.Equal(3, Find("WordUIBtn").childCount);
        Assert.False(Find("WordUIBtn").GetChild(0).gameObject.activeSelf);
        Assert.NotNull(GameGlobal.m_fourdexperiencecontrol.getFourDModelGameObject);

        // Back works one level per message. The first restores the first button. The second, with
        // a 0.6 wait, removes the buttons and restarts recognition. The third leaves the book
        // through MsgClickBackBtnWhenCustomBooksMode.
        s.RunAll("send GameControl ResetParameterWhenBack");
        Assert.True(Find("WordUIBtn").GetChild(0).gameObject.activeSelf);
        s.RunAll("send GameControl ResetParameterWhenBack\nwait 0.6");
        Assert.Equal(0, Find("WordUIBtn").childCount);
        Assert.True(Globals.TrackMgr.RunRecognition);
        s.RunAll("send GameControl ResetParameterWhenBack");
        Assert.Equal("MsgClickBackBtnWhenCustomBooksMode()", AndroidHost.Calls.Last().ToString());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData("puzzle", "Fins", "fin, FinCollider")]
    [InlineData("cards", "Paws", "paw, PawCollider")]
    public void APuzzlePageShowsItsModelWhosePieceGroupsAnswerTouches(string book, string group, string touched)
    {
        // The marker line shows page 0 and the group message picks which piece group answers the
        // tap. touched is the text the resulting host message must carry.
        Session s = Play(Open(book) + "marker 0\nwait 0.2\nsend GameControl ModelButtonColliderController " + group + "\ntap 540 960\nsend GameControl ModelLeaveButtonClickEvent");
        Assert.Contains("  MsgModelColliderTouchEvent(" + touched + ")\n", Host.Output.ToString());
        Assert.All(Find("LoadModel").GetComponentsInChildren<Collider>(), c => Assert.True(c.enabled));

        // The first back, with a short wait, empties LoadModel; the second leaves the book.
        s.RunAll("send GameControl ResetParameterWhenBack\nwait 0.1");
        Assert.Empty(Children("LoadModel"));
        s.RunAll("send GameControl ResetParameterWhenBack");
        Assert.Equal("MsgClickBackBtnWhenCustomBooksMode()", AndroidHost.Calls.Last().ToString());
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AMagicMirrorCardShowsItsModelAndTapsOnlyTellTheHost()
    {
        // The mirror card is opened with LoadMagicGlass rather than LoadBookMarker. A tap on it
        // ends with MsgClickScreenEvent as the last host call.
        Session s = Play("send GameControl LoadMagicGlass {\"book_id\":\"mirror\"}\nrecognize 0\nwait 0.2\ntap 540 960");
        Assert.Equal(new[] { "crown5x_android(Clone)" }, Children("LoadModel"));
        Assert.Equal("MsgClickScreenEvent()", AndroidHost.Calls.Last().ToString());

        s.RunAll("send GameControl ResetParameterWhenBack\nwait 0.1");
        Assert.Empty(Children("LoadModel"));
        s.RunAll("send GameControl ResetParameterWhenBack");
        Assert.Equal("MsgClickBackBtnWhenCustomBooksMode()", AndroidHost.Calls.Last().ToString());
    }

    [Fact]
    public void TheHomeScanSendsARecognisedCoverOnlyInCoverMode()
    {
        // answer sets what the host returns for MsgGetBookCoverFloder, so markers come from
        // $DATA/covers. They are checked in order (baike.png, wordcards.png), and recognizing
        // index 1 sends the second name, wordcards.
        Session s = Play("answer MsgGetBookCoverFloder $DATA/covers\nsend GameControl LoadBookCoverMarker\nwait 0.1\nrecognize 1");
        Assert.Equal(new[] { "baike.png", "wordcards.png" }, TrackerHost.Markers.Select(System.IO.Path.GetFileName));
        Assert.Equal("MsgSendScanningData(wordcards)", AndroidHost.Calls.Last().ToString());
        Assert.False(Globals.TrackMgr.RunRecognition);

        // In cover mode OpenHomeScan and CloseHomeScan switch recognition on and off; once a book
        // is opened, OpenHomeScan leaves it off.
        s.RunAll("send GameControl OpenHomeScan");
        Assert.True(Globals.TrackMgr.RunRecognition);
        s.RunAll("send GameControl CloseHomeScan");
        Assert.False(Globals.TrackMgr.RunRecognition);

        s.RunAll(Open("puzzle") + "send GameControl OpenHomeScan");
        Assert.False(Globals.TrackMgr.RunRecognition);
    }

    [Fact]
    public void StarCountsShowTheStarOrGoToTheShakeBookWhileAShakeGameIsPending()
    {
        // A star count of 2 shows the star scaled above 1.4 in x.
        Session s = Play(Open("wordcards") + "send NftStarValue nftUpdateStarNum 2");
        Transform star = Find("NftStarValue/Star");
        Assert.True(star.gameObject.activeSelf);
        Assert.True(star.localScale.x > 1.4f);

        // After a word card has been shown and reset, recognizing marker 1 and sending a count of
        // 3 hides the star. YaoYaoBook then shows 3 in numText, holds the clone named 3 under
        // Avatar, and the BaiEgg3 pref is 1.
        s.RunAll("recognize 0\nwait 0.2\nsend GameControl MsgResetModelWhenOnlyScanMode\nwait 0.6\nrecognize 1\nsend NftStarValue nftUpdateStarNum 3");
        Assert.False(star.gameObject.activeSelf);
        Assert.Equal("3", GameGlobal.m_gamecontrol.GetComponent<YaoYaoBookControl>().numText.text);
        Assert.Equal(new[] { "3(Clone)" }, Children("YaoYaoBook/Avatar"));
        Assert.Equal(1, PlayerPrefs.GetInt("BaiEgg3"));

        // resetYaoyiyao clears the pending game, so a count of 1 shows the star again.
        s.RunAll("send GameControl resetYaoyiyao\nsend NftStarValue nftUpdateStarNum 1");
        Assert.True(star.gameObject.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }
}
