using UnityEngine;
using System.Collections;

/// <summary>
/// Runs word-recognition books that show a list of buttons for the recognised word.
/// </summary>
public class WordRecognitionControlForBtnList : MonoBehaviour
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
