using UnityEngine;
using System.Collections;

/// <summary>
/// Runs courseware books: loads a courseware model from a button, handles its touches and resets.
/// </summary>
public class CourseWareControl : MonoBehaviour
{
    private string bookName = string.Empty;
    private bool isShowModel;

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

    public bool SetIsShowModel
    {
        get
        {
            return isShowModel;
        }
        set
        {
            isShowModel = value;
        }
    }

    public IEnumerator CourseWareResetParameter()
    {
        yield break;
    }

    public IEnumerator LoadCourseWareModelByClick(string path)
    {
        yield break;
    }

    public IEnumerator resetModel()
    {
        yield break;
    }

    public void TouchModelColliderEventMHS(string colliderName)
    {
    }
}
