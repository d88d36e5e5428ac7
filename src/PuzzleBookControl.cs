using UnityEngine;

/// <summary>
/// Runs puzzle and card books: a tracked page shows its model (the model of its model button),
/// whose pieces answer touches; back first drops the model, then leaves the book.
/// </summary>
public abstract class PuzzleBookControl : PageModelControl
{
    private int markerIndex = -1;

    /// <summary>
    /// A new page shows its model; the same page found again shows it again; a lost page hides it.
    /// </summary>
    protected override void OnMarker(int index, bool found)
    {
        GameInteraction.MsgSetCurMarkerIndex(found ? index : -1);
        if (found && (index != markerIndex || PageModel == null))
        {
            markerIndex = index;
            ShowPage(index, true);
        }
        else
        {
            GameGlobal.m_mxrsdkfunction.ButtonsAndModelsShowControl(found ? 1 : 3);
        }
    }

    public void PuzzleTouchModelEvent(string colliderName)
    {
        if (IsActive)
        {
            TouchPage(colliderName);
        }
    }

    /// <summary>
    /// Back: a shown model is dropped and the page can be scanned again; with none the host leaves
    /// the book.
    /// </summary>
    public void PuzzleResetParameterWhenBack()
    {
        if (PageModel == null)
        {
            GameInteraction.MsgClickBackBtnWhenCustomBooksMode();
            return;
        }
        markerIndex = -1;
        buttonGroup = null;
        GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
        GameGlobal.m_gamecontrol.SetIsShowModel = false;
        GameInteraction.MsgIsShowModel(false);
    }
}
