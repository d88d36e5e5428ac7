using UnityEngine;

/// <summary>
/// Runs magic mirror books, which show content without page tracking: a card held up to the
/// camera is recognised and its page's model shown; back first drops it, then leaves the book.
/// </summary>
public class MagicMirrorBookControl : MonoBehaviour
{
    private string bookName = string.Empty;
    private int cardIndex = -1;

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

    void OnEnable()
    {
        TrackerEvents.WhenReadRecognitionEvent += ShowCard;
    }

    void OnDisable()
    {
        TrackerEvents.WhenReadRecognitionEvent -= ShowCard;
    }

    void ShowCard(int id)
    {
        if (GameGlobal.m_gamecontrol.dreamBookMode == DreamBookModes.MagicMirrorMode && id != cardIndex)
        {
            cardIndex = id;
            GameInteraction.MsgSetCurMarkerIndex(id);
            BookTypeControl.ShowPage(id, true);
        }
    }

    public void MagicMirrorBookBack()
    {
        if (cardIndex < 0)
        {
            GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
            return;
        }
        cardIndex = -1;
        GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
        GameGlobal.m_gamecontrol.SetIsShowModel = false;
        GameInteraction.MsgSetCurMarkerIndex(-1);
    }

    /// <summary>
    /// Leaving the book: the card shown and the book are forgotten.
    /// </summary>
    public void MagicMirrorBookResetParameter()
    {
        cardIndex = -1;
        bookName = string.Empty;
    }
}
