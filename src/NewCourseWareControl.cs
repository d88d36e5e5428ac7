using UnityEngine;
using System.Collections;

/// <summary>
/// Loads and runs the new 4D coursewares, templates and previews; it hands the loaded data to
/// GameManager.InitAllAssets and Init_Model.
/// </summary>
public class NewCourseWareControl : MonoBehaviour
{
    public NewCourseWareModes courseWareMode;
    public string BookName = string.Empty;

    public void GetBookName(string bookName)
    {
    }

    public IEnumerator LoadNewCourseWareModel(string tempPath, string commonPath)
    {
        yield break;
    }

    public IEnumerator LoadPreviewModel(string path)
    {
        yield break;
    }

    public IEnumerator NewCourseWareBookResetParameter()
    {
        yield break;
    }

    public void OpenOrClosemaoboli(bool isOpen)
    {
    }

    public void SetModelRotateState()
    {
    }

    public void ShowOrCloseTiku(string isShow)
    {
    }

    public void StartGame()
    {
    }
}
