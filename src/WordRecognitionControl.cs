using UnityEngine;
using System.Collections;

/// <summary>
/// Runs word-recognition books: loads the recognition file and turns recognition back on after a
/// page's content.
/// </summary>
public class WordRecognitionControl : MonoBehaviour
{
    public DreamBookModes dreamBookMode;
    public int currentMarkerIdTemp;

    public IEnumerator LoadRunRecognitionFile(string bookName)
    {
        yield break;
    }

    public void EnableWordRecognition()
    {
    }

    public void ResetWhenOnlyScan()
    {
    }

    public void WordRecognitionResetParameter()
    {
    }
}
