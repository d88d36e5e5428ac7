using UnityEngine;

/// <summary>
/// The guide overlay of recognition books, shown while enabled; prompt type "1" switches it to its
/// other texts.
/// </summary>
public class UITipRecWordControl : ShownWhileEnabled
{
    public Texture otherTips;

    public void ChangeRecWordUITips()
    {
        GetComponent<Renderer>().material.mainTexture = otherTips;
    }
}
