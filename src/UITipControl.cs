using UnityEngine;

/// <summary>
/// The finger hints for rotating and scaling a model.
/// </summary>
public class UITipControl : MonoBehaviour
{
    void Awake()
    {
        HideAllUITip();
    }

    void OnDisable()
    {
        HideAllUITip();
    }

    /// <summary>
    /// Shows the rotate and/or scale hint for the model of that book.
    /// </summary>
    public void ShowUITip2(string bookName, bool isShowRotateUI, bool isShowScaleUI)
    {
        Debug.Log("==ShowUITip2==" + bookName);
        enabled = true;
        Show("RotateTip", isShowRotateUI);
        Show("ScaleTip", isShowScaleUI);
    }

    public void HideAllUITip()
    {
        Show("RotateTip", false);
        Show("ScaleTip", false);
    }

    void Show(string tip, bool isShow)
    {
        Transform t = transform.Find(tip);
        if (t != null)
        {
            t.GetComponent<Renderer>().enabled = isShow;
        }
    }
}
