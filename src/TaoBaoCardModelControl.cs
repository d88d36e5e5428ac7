using UnityEngine;

/// <summary>
/// Runs card puzzle books the same way PuzzleControl runs puzzle books.
/// </summary>
public class TaoBaoCardModelControl : MonoBehaviour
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
