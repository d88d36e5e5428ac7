using UnityEngine;
using System;
using System.Collections;
using System.IO;

/// <summary>
/// Recognises book covers on the home scan to open the book: the cover images (named by book id)
/// come from the host's cover folder; a recognised cover's book id goes to the host.
/// </summary>
public class ScanCoverToBookControl : BookTypeControl
{
    /// <summary>
    /// Book ids of the covers handed to the tracker, by recognition id.
    /// </summary>
    private string[] covers = new string[0];

    protected override DreamBookModes Mode
    {
        get
        {
            return DreamBookModes.BookCoverMode;
        }
    }

    /// <summary>
    /// Loads the covers (<paramref name="bookName"/>'s only, or all when null) from
    /// <paramref name="path"/> (the host's cover folder when empty) and opens the scan once the
    /// tracker has them, a frame later.
    /// </summary>
    public IEnumerator LoadRunRecognitionFile(string bookName, string path)
    {
        LoadCovers(bookName, path);
        yield return null;
        ScanCoverOpenOrClose(true);
    }

    /// <summary>
    /// Loads every cover of the host's cover folder without opening the scan.
    /// </summary>
    public void loadMarkerRec()
    {
        LoadCovers(null, string.Empty);
    }

    void LoadCovers(string bookName, string path)
    {
        string folder = string.IsNullOrEmpty(path) ? GameInteraction.MsgGetBookCoverFloder() : path;
        string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, (bookName ?? "*") + ".png") : new string[0];
        Array.Sort(files, StringComparer.Ordinal);
        covers = Array.ConvertAll(files, Path.GetFileNameWithoutExtension);
        GameGlobal.m_mxrsdkfunction.OnLineTrack(files, false);
    }

    /// <summary>
    /// In cover mode the home scan recognises covers (with the scan line) while open and covers are
    /// loaded.
    /// </summary>
    public void ScanCoverOpenOrClose(bool isOpen)
    {
        if (IsActive)
        {
            Globals.TrackMgr.RunRecognition = isOpen && covers.Length > 0;
            GameGlobal.m_linemove.enabled = Globals.TrackMgr.RunRecognition;
        }
    }

    protected override void OnRecognized(int id)
    {
        if (id < covers.Length)
        {
            ScanCoverOpenOrClose(false);
            GameInteraction.MsgSendScanningData(covers[id]);
        }
    }

    /// <summary>
    /// Leaves cover mode and forgets the covers.
    /// </summary>
    public void ScanCoverResetParameter()
    {
        covers = new string[0];
        dreamBookMode = DreamBookModes.CustomBooksMode;
    }
}
