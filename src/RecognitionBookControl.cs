using UnityEngine;
using System.Collections;

/// <summary>
/// Runs encyclopedia and class-schedule books: a recognised page is reported to the host, which
/// answers which page to show and how (its model, or its buttons); a locked page goes to the
/// host's activation view instead.
/// </summary>
public abstract class RecognitionBookControl : PageModelControl
{
    /// <summary>
    /// Pages at or above it are locked while the host answers MsgIfActiveThisBook with 0; -1 locks
    /// none.
    /// </summary>
    private int lockIndex = -1;

    /// <summary>
    /// The page reported or shown; -1 lets any page, the same one too, be reported next.
    /// </summary>
    protected int recognitionIndex = -1;

    public int setLockIndex
    {
        set
        {
            lockIndex = value;
        }
    }

    public int setRecognitionIndex
    {
        set
        {
            recognitionIndex = value;
        }
    }

    /// <summary>
    /// Opening the book: the reader has handed its page images to the tracker, so recognition
    /// runs; the guide shows once the book is open, a frame later.
    /// </summary>
    public IEnumerator LoadRunRecognitionFile(string bookName)
    {
        Debug.Log("==LoadRunRecognitionFile==" + bookName);
        recognitionIndex = -1;
        Globals.TrackMgr.RunRecognition = true;
        yield return null;
        GameGlobal.m_gamecontrol.ShowGuideUITip();
    }

    protected override void OnRecognized(int id)
    {
        if (id == recognitionIndex)
        {
            return;
        }
        if (lockIndex > -1 && id >= lockIndex && GameInteraction.MsgIfActiveThisBook() == 0)
        {
            // Recognition waits for the host's activation view (unlockCollBack or the re-enable
            // messages turn it back on).
            Globals.TrackMgr.RunRecognition = false;
            GameInteraction.MsgGoToActiveView();
            return;
        }
        recognitionIndex = id;
        GameInteraction.MsgSetCurMarkerIndex(id);
    }

    /// <summary>
    /// The host shows page <paramref name="index"/>: kind 0 its model, 1 its buttons.
    /// </summary>
    protected void MarkerChanged(int kind, int index)
    {
        recognitionIndex = index;
        buttonGroup = null;
        GameGlobal.m_gamecontrol.StopAllSoundTip();
        ShowPage(index, kind == 0);
    }

    /// <summary>
    /// Back to scanning: the page shown in this book is dropped and any page may be reported next.
    /// </summary>
    protected void ResetPage()
    {
        if (IsActive)
        {
            GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
            GameInteraction.MsgSetCurMarkerIndex(-1);
        }
        recognitionIndex = -1;
        buttonGroup = null;
    }

    /// <summary>
    /// Back from 4D viewing: the page shown is dropped and the guide shows while recognition
    /// starts again.
    /// </summary>
    protected void ResetPageWhenReTrack()
    {
        ResetPage();
        GameGlobal.m_gamecontrol.ShowGuideUITip();
    }

    /// <summary>
    /// Puts the shown model back where and as large as it was shown.
    /// </summary>
    public IEnumerator resetModel()
    {
        if (PageModel != null)
        {
            PageModel.transform.localPosition = Vector3.zero;
            PageModel.transform.localEulerAngles = Vector3.zero;
            PageModel.transform.localScale = Vector3.one;
        }
        yield break;
    }

    /// <summary>
    /// A page button tapped opens its content in the host, which turns recognition back on.
    /// </summary>
    protected void TouchModelEvent(string colliderName)
    {
        if (IsActive && TouchPage(colliderName))
        {
            Globals.TrackMgr.RunRecognition = false;
        }
    }

    /// <summary>
    /// A group clicked again changes nothing; another one becomes the open group.
    /// </summary>
    public void ModelBtnLeftClickEvent(GameObject buttonGroupRoot)
    {
        if (IsActive && buttonGroup != buttonGroupRoot.transform)
        {
            buttonGroup = buttonGroupRoot.transform;
            ModelButtonColliderController(buttonGroupRoot.name);
        }
    }
}
