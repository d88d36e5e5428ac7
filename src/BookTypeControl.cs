using UnityEngine;
using System;

/// <summary>
/// What the book-type controllers share: their copy of the book mode, the tracker events they
/// answer while the book of their mode is open, and showing a page through GameControl and
/// VXMLParse (its buttons under LoadModel, or what one of them opens).
/// </summary>
public abstract class BookTypeControl : MonoBehaviour
{
    public DreamBookModes dreamBookMode;

    /// <summary>
    /// The book mode this controller runs.
    /// </summary>
    protected abstract DreamBookModes Mode { get; }

    /// <summary>
    /// Both this controller and GameControl are in <see cref="Mode"/>.
    /// </summary>
    protected bool IsActive
    {
        get
        {
            return dreamBookMode == Mode && GameGlobal.m_gamecontrol.dreamBookMode == Mode;
        }
    }

    void OnEnable()
    {
        TrackerEvents.WhenMarkerAppear += MarkerAppear;
        TrackerEvents.WhenMarkerDisappear += MarkerDisappear;
        TrackerEvents.WhenReadRecognitionEvent += Recognition;
    }

    void OnDisable()
    {
        TrackerEvents.WhenMarkerAppear -= MarkerAppear;
        TrackerEvents.WhenMarkerDisappear -= MarkerDisappear;
        TrackerEvents.WhenReadRecognitionEvent -= Recognition;
    }

    void MarkerAppear(TrackerMarker marker)
    {
        if (IsActive)
        {
            OnMarker(marker.Index, true);
        }
    }

    void MarkerDisappear(TrackerMarker marker)
    {
        if (IsActive)
        {
            OnMarker(marker.Index, false);
        }
    }

    void Recognition(int id)
    {
        if (IsActive)
        {
            OnRecognized(id);
        }
    }

    /// <summary>
    /// A page of the open book was found (found true) or lost.
    /// </summary>
    protected virtual void OnMarker(int index, bool found)
    {
    }

    /// <summary>
    /// A card (page image) of the open book was recognised.
    /// </summary>
    protected virtual void OnRecognized(int id)
    {
    }

    /// <summary>
    /// Shows page <paramref name="index"/> in place of what was shown: its buttons under LoadModel
    /// and, with <paramref name="withModel"/>, the model of its model button instead.
    /// </summary>
    internal static void ShowPage(int index, bool withModel)
    {
        GameGlobal.m_gamecontrol.resetModelID();
        GameGlobal.m_gamecontrol.InstantiateTrackButtons(index);
        if (withModel)
        {
            ClickPageButton(PageButton(name => name.StartsWith("model")));
        }
    }

    /// <summary>
    /// The first button of the page last built (OnlineButtonController's list) whose name (type
    /// prefix + address) matches, or null.
    /// </summary>
    internal static OnlineButton PageButton(Predicate<string> match)
    {
        return OnlineButtonController.onlineButtonList.Find(b => b.GetButton().CompareTag("OnLineButton") && match(b.GetButton().name));
    }

    /// <summary>
    /// Opens what a page button links, as a tap on it does; its id becomes VXMLParse.currentModelID
    /// (read by ReadModeo and NewTouchEvent). False when there is no button.
    /// </summary>
    internal static bool ClickPageButton(OnlineButton button)
    {
        if (button == null)
        {
            return false;
        }
        Transform t = button.GetButton().transform;
        GameGlobal.m_vxmlparse.currentModelID = button.ButtonID;
        GameGlobal.m_vxmlparse.ReadButtonURL(-1, t.name.Substring(5), t.position, false);
        return true;
    }
}
