using UnityEngine;

/// <summary>
/// The guide overlay of recognition books; prompt type "1" switches it to its other texts.
/// </summary>
public class UITipRecWordControl : MonoBehaviour
{
    public void ChangeRecWordUITips()
    {
    }
}
