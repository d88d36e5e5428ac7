using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs word-recognition books: a recognised card stops recognition and opens what its buttons
/// link (its model first), or, in button-list books, lists its buttons under WordUIBtn; going
/// back to scanning clears the card and turns recognition on again.
/// </summary>
public abstract class WordCardControl : BookTypeControl
{
    /// <summary>
    /// The card recognised last (LoadResSuc loads a download for it); -1 before any.
    /// </summary>
    public int currentMarkerIdTemp = -1;

    /// <summary>
    /// Opening the book: the reader has handed the cards' images to the tracker; scanning starts.
    /// </summary>
    public IEnumerator LoadRunRecognitionFile(string bookName)
    {
        Debug.Log("==LoadRunRecognitionFile==" + bookName);
        currentMarkerIdTemp = -1;
        EnableWordRecognition();
        yield break;
    }

    protected override void OnRecognized(int id)
    {
        currentMarkerIdTemp = id;
        Globals.TrackMgr.RunRecognition = false;
        GameGlobal.m_linemove.enabled = false;
        RenZhiKaAimAtControl.instance.SetAimAtUITex(-1);
        GameInteraction.MsgSetCurMarkerIndex(id);
        ShowPage(id, false);
        List<OnlineButton> buttons = OnlineButtonController.onlineButtonList.FindAll(b => b.GetButton().CompareTag("OnLineButton"));
        if (Mode == DreamBookModes.WordRecognitionModeForBtnList && buttons.Count > 1)
        {
            ShowButtonList(buttons);
        }
        else
        {
            ClickPageButton(PageButton(name => name.StartsWith("model")) ?? PageButton(name => true));
        }
    }

    /// <summary>
    /// The card's buttons move into a column under WordUIBtn, upper ones on the card above (they no
    /// longer jump); the host shows its reset button.
    /// </summary>
    void ShowButtonList(List<OnlineButton> buttons)
    {
        GameGlobal.m_onlineButtonController.Clear();
        Transform list = GameObject.Find("WordUIBtn").transform;
        for (int i = 0; i < buttons.Count; i++)
        {
            Transform button = buttons[i].GetButton().transform;
            button.SetParent(list, false);
            button.localPosition = new Vector3(0f, i * 0.6f - (buttons.Count - 1) * 0.3f, 0f);
            button.localRotation = Quaternion.identity;
        }
        GameGlobal.m_gamecontrol.isShowBtnList = true;
        GameGlobal.m_gamecontrol.isMoreBtn = true;
        GameInteraction.MsgActiveResetButton();
    }

    /// <summary>
    /// Scanning goes on: recognition, the scan line and the aim frame.
    /// </summary>
    public void EnableWordRecognition()
    {
        Globals.TrackMgr.RunRecognition = true;
        GameGlobal.m_linemove.enabled = true;
        RenZhiKaAimAtControl.instance.SetAimAtUITex(0);
    }

    /// <summary>
    /// Back to scanning only: the card's buttons and list go and scanning goes on.
    /// </summary>
    public void ResetWhenOnlyScan()
    {
        GameGlobal.m_mxrsdkfunction.DestroyUIAndModel();
        WordRecognitionResetParameter();
        GameInteraction.MsgSetCurMarkerIndex(-1);
        EnableWordRecognition();
    }

    /// <summary>
    /// Forgets the card and its button list.
    /// </summary>
    public void WordRecognitionResetParameter()
    {
        currentMarkerIdTemp = -1;
        GameGlobal.m_gamecontrol.DestroyWordRecBtn();
        GameGlobal.m_gamecontrol.isShowBtnList = false;
        GameGlobal.m_gamecontrol.isMoreBtn = false;
    }
}
