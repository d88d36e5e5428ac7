using UnityEngine;

/// <summary>
/// Runs magic mirror books, which show content without page tracking.
/// </summary>
public class MagicMirrorBookControl : MonoBehaviour
{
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

    public void MagicMirrorBookBack()
    {
    }

    public void MagicMirrorBookResetParameter()
    {
    }
}
