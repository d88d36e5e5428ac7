using UnityEngine;
using System.Collections;

/// <summary>
/// Runs class-schedule books: page recognition, the page's model, its buttons and touches, and the
/// resets on back and re-tracking.
/// </summary>
public class ClassScheduleControl : MonoBehaviour
{
    public DreamBookModes dreamBookMode;

    private string bookName = string.Empty;
    private int lockIndex = -1;
    private int recognitionIndex = -1;

    public string setBookName
    {
        get
        {
            return bookName;
        }
        set
        {
            bookName = value;
        }
    }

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

    public IEnumerator LoadRunRecognitionFile(string bookName)
    {
        yield break;
    }

    /// <summary>
    /// kind 0 is a model page, 1 another page.
    /// </summary>
    public void ClassScheduleMarkerChangedEvent(int kind, int index)
    {
    }

    public IEnumerator ClassScheduleResetParameter()
    {
        yield break;
    }

    public IEnumerator ClassScheduleResetParameterWhenReTrack()
    {
        yield break;
    }

    public IEnumerator resetModel()
    {
        yield break;
    }

    public void ClassScheduleTouchModelEvent(string colliderName)
    {
    }

    public void ModelBtnLeftClickEvent(GameObject buttonGroupRoot)
    {
    }

    public void ModelLeaveButtonClickEvent()
    {
    }

    /// <summary>
    /// Called after the host unlocked the book.
    /// </summary>
    public void openRec()
    {
    }
}
