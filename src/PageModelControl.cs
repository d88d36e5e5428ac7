using UnityEngine;

/// <summary>
/// Book types that show a page's model (puzzle and card books, encyclopedia and class-schedule
/// books): touches on the page, and the model's button groups, whose colliders alone answer while
/// the group is open.
/// </summary>
public abstract class PageModelControl : BookTypeControl
{
    private string bookName = string.Empty;

    /// <summary>
    /// The button group of the shown model last clicked; null while none is open.
    /// </summary>
    protected Transform buttonGroup;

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

    /// <summary>
    /// The page model shown (MXRSDKFunction loads it as GameControl's book model), or null.
    /// </summary>
    protected static GameObject PageModel
    {
        get
        {
            return GameGlobal.m_gamecontrol.customBookModelGameObject;
        }
    }

    /// <summary>
    /// A touch on the shown page: a page button opens what it links (true); any other collider is
    /// a touch on the model, sent to the host with its collider id and played by the model.
    /// </summary>
    protected bool TouchPage(string colliderName)
    {
        if (ClickPageButton(PageButton(name => name == colliderName)))
        {
            return true;
        }
        GameGlobal.m_vxmlparse.TouchModelColliderEvent(colliderName);
        GameGlobal.m_gamecontrol.TouchModelColliderEventMHS(colliderName);
        return false;
    }

    /// <summary>
    /// Only the colliders of the model under the object named <paramref name="buttonGroup"/>
    /// answer touches; an empty name turns them all on.
    /// </summary>
    public void ModelButtonColliderController(string buttonGroup)
    {
        if (IsActive && PageModel != null)
        {
            ModelControl.modelCollidersSetGroup(PageModel, buttonGroup);
        }
    }

    /// <summary>
    /// Leaves the open button group: every collider of the model answers again.
    /// </summary>
    public void ModelLeaveButtonClickEvent()
    {
        if (IsActive)
        {
            buttonGroup = null;
            ModelButtonColliderController(string.Empty);
        }
    }
}
