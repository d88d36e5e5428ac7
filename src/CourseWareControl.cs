using UnityEngine;
using System.Collections;
using System.IO;
using KeJian.Manager;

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

    /// <summary>
    /// No model is shown any more and the courseware shown is cleared.
    /// </summary>
    public IEnumerator CourseWareResetParameter()
    {
        isShowModel = false;
        yield return StartCoroutine(GameGlobal.m_NewCourseWareControl.NewCourseWareBookResetParameter());
    }

    /// <summary>
    /// Shows the courseware of a page button (its folder, or its bundle file) in place of what
    /// is shown, under the book's name. A courseware not on disk yet is the pending download
    /// that LoadResSuc loads.
    /// </summary>
    public IEnumerator LoadCourseWareModelByClick(string path)
    {
        yield return StartCoroutine(CourseWareResetParameter());
        if (!Directory.Exists(path) && !File.Exists(path))
        {
            GameGlobal.allPath = path;
            GameGlobal.commonPath = GameInteraction.MsgGetCommonPath();
            GameGlobal.isModelType = true;
            GameGlobal.isNormalModel = false;
            GameInteraction.MsgShowDownloadingTips();
            yield break;
        }
        isShowModel = true;
        GameGlobal.m_NewCourseWareControl.GetBookName(bookName);
        yield return StartCoroutine(GameGlobal.m_NewCourseWareControl.LoadNewCourseWareModel(path, string.Empty));
    }

    /// <summary>
    /// Puts the courseware's actor back to its pose and scale, else the page model as custom
    /// books do.
    /// </summary>
    public IEnumerator resetModel()
    {
        if (GameManager._Instance.Actor != null)
        {
            yield return StartCoroutine(GameManager._Instance.SetModelTransformPos());
        }
        else
        {
            yield return StartCoroutine(GameGlobal.m_gamecontrol.resetModel());
        }
    }

    /// <summary>
    /// A touched part of the shown page model goes to its touch handlers, as in custom books.
    /// </summary>
    public void TouchModelColliderEventMHS(string colliderName)
    {
        GameGlobal.m_gamecontrol.TouchModelColliderEventMHS(colliderName);
    }
}
