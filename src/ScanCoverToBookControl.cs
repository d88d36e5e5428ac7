using UnityEngine;
using System.Collections;

/// <summary>
/// Recognises book covers on the home scan to open the book.
/// </summary>
public class ScanCoverToBookControl : MonoBehaviour
{
    public DreamBookModes dreamBookMode;

    public IEnumerator LoadRunRecognitionFile(string bookName, string path)
    {
        yield break;
    }

    public void loadMarkerRec()
    {
    }

    public void ScanCoverOpenOrClose(bool isOpen)
    {
    }

    public void ScanCoverResetParameter()
    {
    }
}
