using UnityEngine;

/// <summary>
/// The finger hints for rotating and scaling a model.
/// </summary>
public class UITipControl : MonoBehaviour
{
    public void ShowUITip2(string bookName, bool isShowRotateUI, bool isShowScaleUI)
    {
    }

    public void HideAllUITip()
    {
    }
}
