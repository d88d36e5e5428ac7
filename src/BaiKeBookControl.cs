using UnityEngine;
using System.Collections;

/// <summary>
/// Runs encyclopedia books: page recognition, the model of the recognised page, its buttons and
/// touches, the page audio and the resets on back and re-tracking.
/// </summary>
public class BaiKeBookControl : MonoBehaviour
{
    public DreamBookModes dreamBookMode;
    public bool isShowModel;

    private string bookName = string.Empty;
    private int lockIndex = -1;
    private int recognitionIndex = -1;
    private GameObject modelGameObject;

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

    public GameObject getModel
    {
        get
        {
            return modelGameObject;
        }
    }

    public IEnumerator LoadRunRecognitionFile(string bookName)
    {
        yield break;
    }

    /// <summary>
    /// kind 0 is a model page, 1 another page.
    /// </summary>
    public void BaiKeBookMarkerChangedEvent(int kind, int index)
    {
    }

    public IEnumerator BaiKeBookResetParameter()
    {
        yield break;
    }

    public IEnumerator BaiKeBookResetParameterWhenReTrack()
    {
        yield break;
    }

    public IEnumerator ReEnableRecognitionTracked()
    {
        yield break;
    }

    public IEnumerator ReEnableRecognitionTrackedForVideo()
    {
        yield break;
    }

    public IEnumerator resetModel()
    {
        yield break;
    }

    public void BaiKeBookTouchModelEvent(string colliderName)
    {
    }

    public void ModelBtnLeftClickEvent(GameObject buttonGroupRoot)
    {
    }

    public void ModelBtnRightClickEvent(string buttonName)
    {
    }

    public void ModelButtonColliderController(string buttonGroup)
    {
    }

    public void ModelLeaveButtonClickEvent()
    {
    }

    public void PlayMarkerAudio()
    {
    }

    public void resetCurrentIndex()
    {
    }
}
