using UnityEngine;
using System.Collections;

/// <summary>
/// Runs encyclopedia books (see RecognitionBookControl): the model of the recognised page, its
/// buttons and touches, the page audio and the resets on back and re-tracking.
/// </summary>
public class BaiKeBookControl : RecognitionBookControl
{
    public bool isShowModel;

    protected override DreamBookModes Mode
    {
        get
        {
            return DreamBookModes.BaiKeBookMode;
        }
    }

    /// <summary>
    /// The model shown, or null.
    /// </summary>
    public GameObject getModel
    {
        get
        {
            return isShowModel ? PageModel : null;
        }
    }

    /// <summary>
    /// kind 0 is a model page, 1 another page.
    /// </summary>
    public void BaiKeBookMarkerChangedEvent(int kind, int index)
    {
        isShowModel = kind == 0;
        MarkerChanged(kind, index);
    }

    public IEnumerator BaiKeBookResetParameter()
    {
        isShowModel = false;
        ResetPage();
        yield break;
    }

    public IEnumerator BaiKeBookResetParameterWhenReTrack()
    {
        isShowModel = false;
        ResetPageWhenReTrack();
        yield break;
    }

    /// <summary>
    /// Back to scanning (the host's resetBaikeScan): the page shown is dropped and recognition
    /// starts again a second later, so the page just left is not found straight away.
    /// </summary>
    public IEnumerator ReEnableRecognitionTracked()
    {
        isShowModel = false;
        ResetPage();
        return GameGlobal.m_gamecontrol.BaikeDelayScan();
    }

    /// <summary>
    /// The host's video of the shown page has ended: recognition runs again, and only another page
    /// changes what is shown.
    /// </summary>
    public IEnumerator ReEnableRecognitionTrackedForVideo()
    {
        yield return null;
        Globals.TrackMgr.RunRecognition = true;
    }

    public void BaiKeBookTouchModelEvent(string colliderName)
    {
        TouchModelEvent(colliderName);
    }

    /// <summary>
    /// The right button of a model button plays that button's own audio.
    /// </summary>
    public void ModelBtnRightClickEvent(string buttonName)
    {
        if (!IsActive || PageModel == null)
        {
            return;
        }
        foreach (PlayAudioControl audio in PageModel.GetComponentsInChildren<PlayAudioControl>())
        {
            if (audio.name == buttonName)
            {
                audio.PlayAudioEvent();
            }
        }
    }

    /// <summary>
    /// The page's audio UI tapped: the host plays the shown page's audio.
    /// </summary>
    public void PlayMarkerAudio()
    {
        if (IsActive && recognitionIndex >= 0)
        {
            GameInteraction.MsgPlayBaiKeAudio(recognitionIndex);
        }
    }

    /// <summary>
    /// The page shown may be shown again when it is recognised next.
    /// </summary>
    public void resetCurrentIndex()
    {
        recognitionIndex = -1;
    }
}
