using UnityEngine;
using System.Collections;

/// <summary>
/// Runs class-schedule books (template 17) as RecognitionBookControl runs recognition books.
/// </summary>
public class ClassScheduleControl : RecognitionBookControl
{
    protected override DreamBookModes Mode
    {
        get
        {
            return DreamBookModes.ClassScheduleMode;
        }
    }

    /// <summary>
    /// kind 0 is a model page, 1 another page.
    /// </summary>
    public void ClassScheduleMarkerChangedEvent(int kind, int index)
    {
        MarkerChanged(kind, index);
    }

    public IEnumerator ClassScheduleResetParameter()
    {
        ResetPage();
        yield break;
    }

    public IEnumerator ClassScheduleResetParameterWhenReTrack()
    {
        ResetPageWhenReTrack();
        yield break;
    }

    public void ClassScheduleTouchModelEvent(string colliderName)
    {
        TouchModelEvent(colliderName);
    }

    /// <summary>
    /// Called after the host unlocked the book: recognition runs again, and the locked page is
    /// asked about again when it is found.
    /// </summary>
    public void openRec()
    {
        recognitionIndex = -1;
        Globals.TrackMgr.RunRecognition = true;
    }
}
