using UnityEngine;

/// <summary>
/// Runs puzzle books: touches on the puzzle model, its button colliders, leaving a model and the
/// back button.
/// </summary>
public class PuzzleControl : MonoBehaviour
{
    public DreamBookModes dreamBookMode;

    private string bookName = string.Empty;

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

    public void PuzzleTouchModelEvent(string colliderName)
    {
    }

    public void ModelButtonColliderController(string buttonGroup)
    {
    }

    public void ModelLeaveButtonClickEvent()
    {
    }

    public void PuzzleResetParameterWhenBack()
    {
    }
}
