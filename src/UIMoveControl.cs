using UnityEngine;

/// <summary>
/// On the courseware's knowledge panel: opens it (its button list shows) or puts it back (only
/// the open button with the current point's picture stays), and has the host hide or show its
/// operation view in step.
/// </summary>
public class UIMoveControl : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key set once the panel's first-time tip has been shown.
    /// </summary>
    private const string TipShownKey = "CourseWareTipShown";

    /// <summary>
    /// Whether the panel has been put back.
    /// </summary>
    public static bool isBack;

    /// <summary>
    /// Whether the host shows its landscape operation view for this panel.
    /// </summary>
    public bool isShowOperatinViewLand;

    /// <summary>
    /// Puts the panel back unless it already is.
    /// </summary>
    public void HideUI()
    {
        if (!isBack)
        {
            SetOpen(false);
        }
    }

    public void OpenButtonDefault()
    {
        SetOpen(true);
    }

    /// <summary>
    /// Shows the panel's tip ("Tip") the first time only; putting the panel back hides it.
    /// </summary>
    public void ShowTipFirst()
    {
        Transform tip = transform.Find("Tip");
        if (tip != null && PlayerPrefs.GetInt(TipShownKey) == 0)
        {
            tip.gameObject.SetActive(true);
            PlayerPrefs.SetInt(TipShownKey, 1);
        }
    }

    /// <summary>
    /// The button list ("Grid", in landscape "Scroll") shows when open; the host's operation
    /// view shows while the panel is back.
    /// </summary>
    private void SetOpen(bool isOpen)
    {
        isBack = !isOpen;
        Transform list = transform.Find("Grid") ?? transform.Find("Scroll");
        list.gameObject.SetActive(isOpen);
        if (!isOpen && transform.Find("Tip") != null)
        {
            transform.Find("Tip").gameObject.SetActive(false);
        }
        if (HomePageControl.isHeng)
        {
            isShowOperatinViewLand = !isOpen;
            GameInteraction.MsgShowOperatinViewLand(!isOpen);
        }
        else
        {
            GameInteraction.MsgShowOperatinView(!isOpen);
        }
    }
}
