using UnityEngine;

/// <summary>
/// Slides the courseware's knowledge panel in and out.
/// </summary>
public class UIMoveControl : MonoBehaviour
{
    public static bool isBack;

    public bool isShowOperatinViewLand;

    public void HideUI()
    {
    }

    public void OpenButtonDefault()
    {
    }

    public void ShowTipFirst()
    {
    }
}
